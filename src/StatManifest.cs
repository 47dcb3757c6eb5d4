/*
 * Stat database asset. It holds grouped stat lists and one flat list. Each entry links a key and a
 * display name to a power-up stat id, plus a one-description flag. The constructor leaves that
 * flag false.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace NORDEVEX
{
	[CreateAssetMenu(menuName = "Database/Stat")]
	public class StatManifest : ScriptableObject
	{
		public List<ListStat> list;
		public List<StructStatValue> allStat;
	}

	[Serializable]
	public struct StructStatValue
	{
		public string key;

		public string name;

		public bool haveOneDescription;

		public PowerUpStatID statID;

		public StructStatValue( string _key, string _name, PowerUpStatID powerUpStatID)
		{
			key = _key;
			name = _name;
			statID = powerUpStatID;
			haveOneDescription = false;
		}
	}

	[Serializable]
	public class ListStat
	{
		public List<StructStatValue> listStat;
	}
}
