/*
 * Pairs an integer id with a Transform; IAnchorProvider hands these out and takes them back.
 */
using UnityEngine;

namespace NORDEVEX
{
    public struct AnchorHandle
    {
        public int id;
        public Transform transform;
    }
}
