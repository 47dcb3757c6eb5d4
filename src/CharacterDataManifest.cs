/*
 * Keeps character data both as a flat list and grouped into archetypes that each hold aspect
 * entries, and looks a character up in either place. The two rebuild methods clear a target list
 * and refill it from every archetype aspect, leaving out any entry also found in
 * CharacterDataDemos.
 */
using System.Collections.Generic;
using UnityEngine;

namespace NORDEVEX
{
    [CreateAssetMenu(menuName = "Database/CharacterDataManifest")]
    public class CharacterDataManifest : ScriptableObject
    {
        public List<CharacterArchetypeData> archetypes;

        public List<CharacterData> list;

        public List<CharacterData> preunlockedCharacters;
        public List<CharacterData> CharacterDataDemos;


        /// <summary>
        /// Searches the flat list first and then each archetype's aspects in order, returning the
        /// first match, or null when neither holds the ID.
        /// </summary>
        public CharacterData Find(CharacterID charID)
        {
            var rst = list.Find(x => x.characterID == charID);
            if (rst != null)
            {
                return rst;
            }
            foreach (var archetype in archetypes)
            {
                var aspect = archetype.aspects.Find(x => x.characterID == charID );
                if (aspect != null)
                {
                    return aspect;
                }
            }
            
            return null;
        }

        /// <summary>
        /// Returns the archetype whose aspects contain the ID; the flat list is not consulted, so a
        /// character found only there yields null.
        /// </summary>
        public CharacterArchetypeData FindArchetype(CharacterID charID)
        {
            foreach (var archetype in archetypes)
            {
                var aspect = archetype.aspects.Find(x => x.characterID == charID);
                if (aspect != null)
                {
                    return archetype;
                }
            }

            return null;
        }

        /// <summary>
        /// Replaces preunlockedCharacters with every non-demo archetype aspect in archetype order;
        /// any entries set by other means are lost at the Clear.
        /// </summary>
        public void TestUnlockCharacter()
        {
            preunlockedCharacters.Clear();
            
            foreach(var archetype in archetypes)
            {
                foreach(var data in archetype.aspects)
                {
                    if(!CharacterDataDemos.Contains(data))
                        preunlockedCharacters.Add(data);
                }
            }
        }
        /// <summary>
        /// Rebuilds list the same way, so after this call Find answers from the refilled list
        /// before it reaches the archetypes.
        /// </summary>
        public void UpdateListCharacter()
        {
            list.Clear();
            
            foreach(var archetype in archetypes)
            {
                foreach(var data in archetype.aspects)
                {
                    if(!CharacterDataDemos.Contains(data))
                        list.Add(data);
                }
            }
        }

    }
}
