/*
 * Per-mode layout: a ResolutionMode, the shop 3D positions, and inventory and shop scales that the
 * Range attribute limits to 0–1 in the Inspector.
 */
using System;
using UnityEngine;

namespace NORDEVEX
{
    [Serializable]
    public struct ResolutionDefinition
    {
        public ResolutionMode type;
        public ShopItem3DPositionDefinition shopItem3DPositions;
        [Range(0f,1f)] public float inventoryRatioScale;
        [Range(0f,1f)] public float shopRatioScale;
    }
}
