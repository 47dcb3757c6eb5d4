/*
 * Pairs a Transform and a Vector3 position with an item GameObject.
 */
using System;
using UnityEngine;

namespace NORDEVEX
{
    [Serializable]
    public struct PositionShop3DData
    {
        public Transform transform;
        public Vector3 position;
        public GameObject item;
    }
}
