/*
 * Serializable start choices. A selection counts as empty whenever characterID is
 * CharacterID.None, whatever the other fields hold.
 */
using System;

namespace NORDEVEX
{
	[Serializable]
	public struct StarterSelectionData
	{
		public CharacterID characterID;
		public ItemID weaponID;
		public ItemID itemID;
		public DifficultyID difficultyID;

		public bool IsNull() => characterID == CharacterID.None;
	}
}
