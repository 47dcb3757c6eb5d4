/*
 * Asset holding a float sequence, sampled by a fractional index with linear interpolation between
 * neighbouring entries.
 */
using UnityEngine;
using Unity.Mathematics;

namespace NORDEVEX
{
	public class VectorStream : ScriptableObject
	{
		public float[] stream;
		public float Sample(float t)
		{
			int count = stream.Length;

			// The index is clamped to the array bounds. For example, t of 2.25 blends stream[2] a
			// quarter of the way toward stream[3].
			float val = math.clamp(t, 0, count - 1);

			int first = math.max(0, (int)math.floor(val));
			int second = math.min(count - 1, first + 1);

			float lerp = first == second ? 0f : math.unlerp(first, second, val);

			return math.lerp(stream[first], stream[second], lerp);
		}
	}
}
