/*
 * Maps a StatusEffectID to its indicator prefab, a low-quality variant and an additional prefab.
 */
using System;
using UnityEngine;

namespace NORDEVEX
{
    [Serializable]
    public struct StatusIndicatorEntityInfo
    {
        public StatusEffectID statusID;
        public GameObject indicatorPrefab;
        public GameObject indicatorPrefabLowQuality;
        public GameObject indicatorPrefabAdditional;
    }
}
