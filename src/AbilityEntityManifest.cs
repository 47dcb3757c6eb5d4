/*
 * Holds a serialized list of UnitAbilityItem entries in one asset created from the Database menu,
 * for other code to read.
 */
using UnityEngine;
using System.Collections.Generic;

namespace NORDEVEX
{
    [CreateAssetMenu(menuName = "Database/AbilityEntityManifest")]
    public class AbilityEntityManifest : ScriptableObject
    {
        public List<UnitAbilityItem> list;

        private void FixParticleSystemDestroy() 
        {
        }

        private void FindMissingMaterial()
        {
        }
    }
}
