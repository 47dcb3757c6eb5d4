/*
 * Serializable layout for a selection entry: position, scale and rotation for the icon and again
 * for the image, grouped in the Inspector by the Header attributes.
 */
using System;
using UnityEngine;

namespace NORDEVEX
{
    [Serializable]
    public struct StartingSelectionItemConfig
    {
        [Header("Icon")]
        public Vector2 iconPos;
        public Vector3 iconScale;
        public Vector3 iconRotation;
      
        [Header("image")]
        public Vector2 imagePos;
        public Vector3 imageScale;
        public Vector3 imageRotation;
    }
}
