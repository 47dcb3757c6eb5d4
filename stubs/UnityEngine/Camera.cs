// Stand-in for UnityEngine.Camera and Screen (Unity engine), written for this build; not Unity's code.
using System;

namespace UnityEngine
{
    // The screen the stand-in renders to: 1920x1080.
    public static class Screen
    {
        public static int width { get; private set; } = 1920;
        public static int height { get; private set; } = 1080;
    }

    // A pinhole camera at its transform, looking along its forward (+z), covering the whole screen.
    // Screen points are in pixels from the bottom-left; their z is the distance along forward.
    public sealed class Camera : Behaviour
    {
        public float fieldOfView { get; set; } = 60f;
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5f;
        public float nearClipPlane { get; set; } = 0.3f;

        public int pixelWidth
        {
            get { return Screen.width; }
        }

        public int pixelHeight
        {
            get { return Screen.height; }
        }

        public float aspect
        {
            get { return pixelHeight == 0 ? 1f : (float)pixelWidth / pixelHeight; }
        }

        // The first enabled camera, on an active object, tagged "MainCamera".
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

        // Half extents of the view at distance 1 (perspective) or in world units (orthographic).
        private Vector2 HalfExtents()
        {
            float halfHeight = orthographic ? orthographicSize : (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            return new Vector2(halfHeight * aspect, halfHeight);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            var local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            var half = HalfExtents();
            float scale = orthographic ? 1f : local.z;
            float nx = local.x / (half.x * scale);
            float ny = local.y / (half.y * scale);
            return new Vector3((nx + 1f) * 0.5f * pixelWidth, (ny + 1f) * 0.5f * pixelHeight, local.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            var half = HalfExtents();
            float nx = position.x / pixelWidth * 2f - 1f;
            float ny = position.y / pixelHeight * 2f - 1f;
            float scale = orthographic ? 1f : position.z;
            var local = new Vector3(nx * half.x * scale, ny * half.y * scale, position.z);
            return transform.position + transform.rotation * local;
        }

        // Starts on the near plane and goes through the screen point.
        public Ray ScreenPointToRay(Vector3 pos)
        {
            var origin = ScreenToWorldPoint(new Vector3(pos.x, pos.y, nearClipPlane));
            if (orthographic)
            {
                return new Ray(origin, transform.rotation * Vector3.forward);
            }

            return new Ray(origin, (origin - transform.position).normalized);
        }
    }
}
