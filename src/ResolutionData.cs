/*
 * Stores resolution definitions and returns the first one whose type matches the requested mode,
 * or the type's default value when none match.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Serialization;

namespace NORDEVEX
{
	[CreateAssetMenu( menuName = "Database/ResolutionData" )]
    public class ResolutionData : ScriptableObject
    {
		public List<ResolutionDefinition> _resolutionDefinitions;

		public ResolutionDefinition GetResolutionData(ResolutionMode _type)
		{
			return _resolutionDefinitions.Find(r => r.type == _type);
		}
    }
}
