// Stand-in for UnityEngine.Camera and Screen (Unity engine), written for this build; not Unity's code.
using System;

namespace UnityEngine
{
    // The screen the stand-in renders to: 1920x1080.
    public static class Screen
    {
        public static int width { get; } = 1920;
        public static int height { get; } = 1080;
    }

    // A pinhole camera at its transform, looking along its forward (+z), covering the whole screen.
    // Screen points are in pixels from the bottom-left; their z is the distance along forward.
    public sealed class Camera : Behaviour
    {
        public float fieldOfView { get; } = 60f;
        public float nearClipPlane { get; } = 0.3f;

        // The first camera, on an active object, tagged "MainCamera".
        public static Camera main
        {
            get
            {
                foreach (var camera in FindObjectsOfType<Camera>())
                {
                    if (camera.CompareTag("MainCamera"))
                    {
                        return camera;
                    }
                }

                return null;
            }
        }

        // Half extents of the view at distance 1.
        private Vector2 HalfExtents()
        {
            float halfHeight = (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            return new Vector2(halfHeight * ((float)Screen.width / Screen.height), halfHeight);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            var local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            var half = HalfExtents();
            float nx = local.x / (half.x * local.z);
            float ny = local.y / (half.y * local.z);
            return new Vector3((nx + 1f) * 0.5f * Screen.width, (ny + 1f) * 0.5f * Screen.height, local.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            var half = HalfExtents();
            float nx = position.x / Screen.width * 2f - 1f;
            float ny = position.y / Screen.height * 2f - 1f;
            var local = new Vector3(nx * half.x * position.z, ny * half.y * position.z, position.z);
            return transform.position + transform.rotation * local;
        }

        // Starts on the near plane and goes through the screen point.
        public Ray ScreenPointToRay(Vector3 pos)
        {
            var origin = ScreenToWorldPoint(new Vector3(pos.x, pos.y, nearClipPlane));
            return new Ray(origin, (origin - transform.position).normalized);
        }
    }
}
