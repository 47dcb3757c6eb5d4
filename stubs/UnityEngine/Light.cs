// Stand-in for UnityEngine.Light (Unity engine), written for this build; not Unity's code.
namespace UnityEngine
{
    public class Light : Behaviour
    {
        public float intensity { get; set; } = 1f;
        public Color color { get; set; } = new Color(1f, 1f, 1f, 1f);
        public float range { get; set; } = 10f;
    }
}
