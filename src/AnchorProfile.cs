/*
 * Serializable asset data listing layers, each pairing a VectorStream3 curve with a height, a
 * scale, a look-at angle in radians and a minimum distance.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace NORDEVEX
{
    [CreateAssetMenu(menuName = "Database/AnchorProfile")]
    public class AnchorProfile : ScriptableObject
    {
        [Serializable]
        public class AnchorLayer
        {
            public VectorStream3 curve;
            public float layerHeight;
            public float scale = 1f;
            public float anchorLookAtAngleRadian = 1.309f;

            public float mininumDistance = 0.1f;
        }

        public List<AnchorLayer> layers;
    }
}
