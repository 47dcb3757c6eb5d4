/*
 * Serializable poison cloud tuning: a DynamicPowerUpResolver, a base damage, and floats for
 * lifetime, chance, slow, two durations, height and cloud merge distance.
 */
using System;

namespace NORDEVEX
{
	[Serializable]
	public struct PoisonCloudData
	{
		public DynamicPowerUpResolver dynamicPowerUpResolver;
		public float damageBase;

		public float lifeTime;
		public float chance;
		public float slowValue;
		public float duration;
		public float procDuration;
		public float yPosition;
		public float maxDistanceMergeCloud;
	}
}
