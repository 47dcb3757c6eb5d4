/*
 * Target pairs a world position with an entity, and Target.Null uses the zero position and
 * Entity.Null. CachedTargetComparer sorts cached targets by ascending priority. Equal priorities
 * return 0, so their order after a sort depends on the sort algorithm.
 */
using System.Collections.Generic;
using Unity.Entities;
using Unity.Mathematics;

namespace NORDEVEX
{
	public struct Target
	{
		public float3 position;
		public Entity entity ;

		public Target(float3 position, Entity entity)
		{
			this.position = position;
			this.entity = entity;
		}

		public static Target Null => new Target(float3.zero, Entity.Null);
	}

    public struct CachedTargetComparer : IComparer<CachedTarget>
    {
        public int Compare(CachedTarget a, CachedTarget b)
        {
            if (a.priority > b.priority)
            {
                return 1;
            }

            if (a.priority < b.priority)
            {
                return -1;
            }

            return 0;
        }
    }
}
