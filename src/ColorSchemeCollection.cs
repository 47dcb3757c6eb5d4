/*
 * Unity asset that keeps three rarity-to-color tables, one each for grid cells, text and 3D item
 * effects, all edited in the inspector.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace NORDEVEX
{
    #region TierScheme

    [Serializable]
    public class TierScheme
    {
        /// <summary>
        /// One entry gives the primary and background colors for a single ItemRarity.
        /// </summary>
        [Serializable]
        public class TierColor
        {
            public ItemRarity tier;
            public Color colorPrimary;
            public Color colorBackground;
        }

        /// <summary>
        /// Entries are not keyed, so a lookup has to search the list for the matching tier.
        /// </summary>
        public List<TierColor> colors;
    }
    #endregion

    #region ColorSchemeCollection

    /// <summary>
    /// Adds a "Database/ColorSchemeCollection" entry to Unity's asset creation menu.
    /// </summary>
    [CreateAssetMenu(menuName = "Database/ColorSchemeCollection")]
    public class ColorSchemeCollection : ScriptableObject
    {
        public TierScheme cellSchemes;
        public TierScheme textSchemes;
        public TierScheme vfxItem3DSchemes;
    }
    #endregion
}
