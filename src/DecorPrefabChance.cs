/*
 * Pairs a decor prefab with an integer chance and a flag for using an instance material.
 */
using System;
using UnityEngine;

namespace NORDEVEX
{
    [Serializable]
    public struct DecorPrefabChance
    {
        public GameObject prefab;
        public int chance;
        public bool useInstanceMaterial;
    }
}
