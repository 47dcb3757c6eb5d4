/*
 * Asset type holding a shared list of Info entries, made from the asset menu.
 */
using System.Collections.Generic;
using UnityEngine;

namespace NORDEVEX
{
	[CreateAssetMenu(menuName = "SharedParameter/ListInfoParameter")]
	public class SharedListParameter : SharedParameter<List<Info>>
	{

	}
}
