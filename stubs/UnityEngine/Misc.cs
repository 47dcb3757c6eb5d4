// Stand-in for UnityEngine.Application, Gizmos, GUI and Event (Unity engine), written for this build; not Unity's code.
namespace UnityEngine
{
    public static class Application
    {
        public static bool isPlaying
        {
            get { return true; }
        }
    }

    // Editor-only drawing: keeps nothing and draws nothing.
    public static class Gizmos
    {
        public static Color color { set { } }
        public static Matrix4x4 matrix { set { } }

        public static void DrawLine(Vector3 from, Vector3 to)
        {
        }

        public static void DrawRay(Vector3 from, Vector3 direction)
        {
        }

        public static void DrawCube(Vector3 center, Vector3 size)
        {
        }

        public static void DrawSphere(Vector3 center, float radius)
        {
        }
    }

    public enum EventType
    {
        MouseDown = 0
    }

    // The immediate-mode GUI event; as in Unity, there is none (null) unless one is being handled,
    // and here none ever is.
    public sealed class Event
    {
        public static Event current { get; }

        public EventType type { get; }
        public Vector2 mousePosition { get; }

        public void Use()
        {
        }
    }

    public static class GUI
    {
        public static bool changed { set { } }
    }
}
