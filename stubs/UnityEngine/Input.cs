// Stand-in for UnityEngine.Input (Unity engine), written for this build; not Unity's code.
// The host and the tests feed it through the stand-in's own setters (SetAxis, SetMousePosition).
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        private static readonly Dictionary<string, float> s_Axes = new Dictionary<string, float>();
        private static readonly Dictionary<string, float> s_RawAxes = new Dictionary<string, float>();
        private static Vector3 s_MousePosition;

        // Without smoothing, GetAxis gives the value set; GetAxisRaw gives -1, 0 or 1 unless SetAxisRaw set it.
        public static float GetAxis(string axisName)
        {
            float value;
            return s_Axes.TryGetValue(axisName, out value) ? value : 0f;
        }

        public static float GetAxisRaw(string axisName)
        {
            float value;
            if (s_RawAxes.TryGetValue(axisName, out value))
            {
                return value;
            }

            value = GetAxis(axisName);
            return value > 0f ? 1f : (value < 0f ? -1f : 0f);
        }

        // True while a key is held: any axis away from zero.
        public static bool anyKey
        {
            get
            {
                foreach (var value in s_Axes.Values)
                {
                    if (value != 0f)
                    {
                        return true;
                    }
                }

                foreach (var value in s_RawAxes.Values)
                {
                    if (value != 0f)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        public static Vector3 mousePosition
        {
            get { return s_MousePosition; }
        }

        public static void SetAxis(string axisName, float value)
        {
            s_Axes[axisName] = value;
            s_RawAxes.Remove(axisName);
        }

        public static void SetAxisRaw(string axisName, float value)
        {
            s_RawAxes[axisName] = value;
        }

        public static void SetMousePosition(Vector3 position)
        {
            s_MousePosition = position;
        }

        internal static void Reset()
        {
            s_Axes.Clear();
            s_RawAxes.Clear();
            s_MousePosition = Vector3.zero;
        }
    }
}
