/*
 * Groups character data assets under one archetype ID and name, with each aspect being a
 * CharacterData asset.
 */
using System.Collections.Generic;
using UnityEngine;

namespace NORDEVEX
{
    [CreateAssetMenu(menuName = "Database/CharacterArchetypeData")]
    public class CharacterArchetypeData : ScriptableObject
    {
        public CharacterArchetypeID archetypeID;
        public string archetypeName;
        public List<CharacterData> aspects;
    }
}
