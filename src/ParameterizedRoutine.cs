/*
 * Pairs a NodeRoutine with one float value, serializable so it can be stored as a field.
 */
using System;

namespace NORDEVEX
{
	[Serializable]
	public struct ParameterizedRoutine
	{
		public float value;
		public NodeRoutine routine;
	}
}
