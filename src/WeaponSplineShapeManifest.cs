/*
 * Defines serializable spline settings grouped into shapes keyed by SplineShapeID. These are
 * stored in a manifest asset that returns a shape's data by ID. RuntimeSplineData pairs one
 * SplineData with its own curve and look-at GameObjects.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace NORDEVEX {
    [Serializable]
    public class SplineData {
        public SplineAnchorMode anchorMode;
        public int anchorNodeIndex;
        public int anchorPointIndex;
        /// <summary>
        /// New entries start with 0.5 as their anchor value.
        /// </summary>
        public float anchorValue = 0.5f;
        public float speed;
        public Vector3 offsetEulerAngle;
        public Vector2 rotationRandomRange;
        public float handleAdjustmentDistance;

        public GameObject splineCurve;
        public GameObject splineLookAt;
    }

    /// <summary>
    /// Not marked Serializable, so Unity does not save or show it in the Inspector.
    /// </summary>
    public class RuntimeSplineData {
        public SplineData splineData;
        public GameObject splineCurve;
        public GameObject splineLookAt;
    }

    [System.Serializable]
    public class SplineShapeData {
        public SplineShapeID shapeID;
        public List<SplineData> splines;
    }

    [CreateAssetMenu(menuName = "Database/WeaponSplineShape")]
    public class WeaponSplineShapeManifest : ScriptableObject {
        public List<SplineShapeData> splineShapeDatas; 

        /// <summary>
        /// Returns the first shape whose shapeID matches, or null when none does.
        /// </summary>
        public SplineShapeData GetSplineShapeData(SplineShapeID shapeID) {
            return splineShapeDatas.Find(x => x.shapeID == shapeID);
        }
    }
}
