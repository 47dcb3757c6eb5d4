/*
 * Camera profile asset: a profile type and name, camera rotation, vertical field of view, follow
 * offset, and a flag for real-time updating.
 */
using UnityEngine;

namespace NORDEVEX
{
    [CreateAssetMenu(menuName = "Database/VirtualCameraProfile")]
    public class VirtualCameraProfile : ScriptableObject
    {
        public VirtualCameraProfileType profileType;

        public string profileName;

        public Vector3 cameraRotation;
        public float verticalFOV;

        public Vector3 followOffset;

        [Header("Update real time")]
        public bool isUpdateRealTime;
    }
}
