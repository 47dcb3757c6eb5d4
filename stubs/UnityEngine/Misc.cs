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

    // Editor-only drawing: keeps the state it is given and draws nothing.
    public static class Gizmos
    {
        public static Color color { get; set; } = new Color(1f, 1f, 1f, 1f);
        public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;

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
        MouseDown = 0,
        Used = 12
    }

    // The immediate-mode GUI event; as in Unity, there is none (null) unless one is being handled,
    // which here means the host set Event.current.
    public sealed class Event
    {
        public static Event current { get; set; }

        public EventType type { get; set; }
        public Vector2 mousePosition { get; set; }

        public void Use()
        {
            type = EventType.Used;
        }
    }

    public static class GUI
    {
        public static bool changed { get; set; }
    }
}
