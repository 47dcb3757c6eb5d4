// Stand-in for UnityEngine.Rigidbody (Unity engine), written for this build; not Unity's code.
// There is no physics simulation: the body keeps the values set on it.
namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public bool isKinematic { get; set; }
    }
}
