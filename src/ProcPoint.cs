using Unity.Entities;
using Unity.Mathematics;

namespace NORDEVEX
{
	/// <summary>
	/// Everything a status proc needs: hit location, attacker and the proccing object.
	/// </summary>
	public struct ProcPoint
	{
		/// <summary>
		/// Identifies the proc source across frames.
		/// </summary>
		public int instanceID;
		public bool isCrit;

		/// <summary>
		/// position is the hit point; entityPosition is where the hit entity stood.
		/// </summary>
		public float3 position;
		public float3 entityPosition;
		public float3 direction;

		// For if the object procing has an entity
		public Entity enProc; // Entity of the object that procced
		public Entity atkEn; // Entity that initiated the attack
		public int atkID; // ID of the attack

		//Set this bool to true so that the entity who procced will not be able to create main event proc handler in status effect system
		public bool cantDoMainProcEventHandler;
		/// <summary>
		/// Names the item behind an on-hit gift, if any.
		/// </summary>
		public ItemGivingOnHitID itemGivingOnHitID;
		public bool pierce;
	}
}
