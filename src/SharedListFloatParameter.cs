/*
 * Asset type holding a shared list of floats, made from the asset menu.
 */
using System.Collections.Generic;
using UnityEngine;

namespace NORDEVEX
{
	[CreateAssetMenu(menuName = "SharedParameter/ListFloatParameter")]
	public class SharedListFloatParameter : SharedParameter<List<float>>
	{

	}
}
