/*
 * Asset holding a float3 sequence, sampled with a normalized position and linear interpolation
 * between neighbours.
 */
using UnityEngine;
using Unity.Mathematics;

namespace NORDEVEX
{
	public class VectorStream3 : ScriptableObject
	{
		public float3[] stream;
		public float3 Sample(float t)
		{
			int count = stream.Length;

			// Here t runs from 0 to 1 over the whole stream. For example, with five points t of
			// 0.5 gives index 2, which is exactly stream[2].
			float val = t * (count - 1);

			int first = math.max(0, (int)math.floor(val));
			int second = math.min(count - 1, first + 1);

			float lerp = first == second ? 0f : math.unlerp(first, second, val);

			return math.lerp(stream[first], stream[second], lerp);
		}
	}
}
