/*
 * Links a character ID to the highest difficulty tier recorded for that character.
 */
using System;

namespace NORDEVEX
{
    [Serializable]
    public struct DifficultyCharacterData
    {
        public CharacterID characterID;
        public DifficultyID maxDifficulty;
    }
}
