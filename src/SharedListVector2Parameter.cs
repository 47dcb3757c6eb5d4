/*
 * Asset type holding a shared list of Vector2 values, made from the asset menu.
 */
using System.Collections.Generic;
using UnityEngine;

namespace NORDEVEX
{
	[CreateAssetMenu(menuName = "SharedParameter/ListVector2Parameter")]
	public class SharedListVector2Parameter : SharedParameter<List<Vector2>>
	{
		
	}
}
