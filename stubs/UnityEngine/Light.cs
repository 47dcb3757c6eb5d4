// Stand-in for UnityEngine.Light (Unity engine), written for this build; not Unity's code.
namespace UnityEngine
{
    public class Light : Behaviour
    {
        public float intensity { get; set; } = 1f;
    }
}
