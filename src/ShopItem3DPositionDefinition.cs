/*
 * Shop layout data: two lists of Vector3 positions, X and Z min/max bounds, a Z-axis centre
 * offset, and a maximum distance from the middle.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace NORDEVEX
{
    [Serializable]
    public struct ShopItem3DPositionDefinition
    {
        public List<Vector3> listPositionContainItemShop3D;
        public List<Vector3> listPositionItemShop3D;
        public Vector2 minMaxAxisX;
        public Vector2 minMaxAxisZ;
        public float offsetCenterAxisZ;
        public float maxDistanceFromMiddle;
    }
}
