/*
 * Collects prop data used to build entities: the main prop list, ID lists for after-image and
 * lifetime-birth props, currency mappings, and breakable, post-process and animation-track
 * entries. It also holds status indicators and props that do not become entities. Lookups are
 * linear searches over these lists.
 */
using UnityEngine;
using System.Collections.Generic;

namespace NORDEVEX
{
    [CreateAssetMenu(menuName = "Database/EntityPropManifest")]
    public class EntityPropManifest : ScriptableObject
    {
        public List<EntityPropInfo> list;
        
        public List<EntityPropID> afterImageProps;
        public List<EntityPropID> lifetimeBirthProps;
        
        public List<CurrencyPropMapping> currenciesProps;

        public List<EntityPropInfo> breakProps;
        public List<BreakablePropPostProcess> postProcessProps;
        public List<EntityAnimationTrackInfo> propAnimationTracks;
        
        // For Breakable Loot entities
        public List<BreakablePropID> breakablePickupProps;
        
        public List<StatusIndicatorEntityInfo> statusIndicators;

        public List<EntityPropInfo> nonEntityProps;

        /// <summary>
        /// Takes the prefab of the first entry with propID, so list order decides which entry wins
        /// when an ID repeats.
        /// </summary>
        public GameObject GetPrefab(EntityPropID propID) =>
            list.Find(x => x.propID == propID).prefab;

        /// <summary>
        /// Linear search returning the first pickup entry of that type, or the default if none matches.
        /// </summary>
        public BreakablePropID GetBreakableEntityTypeData(BreakableEntityType breakableEntityType)
        {
            foreach (var p in breakablePickupProps)
            {
                if (p.entityType == breakableEntityType)
                {
                    return p;
                }
            }

            return default;
        }
    }
}
