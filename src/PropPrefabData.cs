/*
 * One prop prefab with its PropType, an entity flag, a radius, an int chance, and position and
 * rotation offsets.
 */
using System;
using UnityEngine;

namespace NORDEVEX
{
    [Serializable]
    public struct PropPrefabData
    {
        public GameObject propPrefab;
        public PropType propType;
        public bool instantiateEntity;
        public float radius;
        public int chance;
        public Vector3 offsetPosition;
        public Vector3 offsetRotation;
    }
}
