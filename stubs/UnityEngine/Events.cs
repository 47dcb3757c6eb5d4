// Stand-in for UnityEngine.Events (Unity engine), written for this build; not Unity's code.
namespace UnityEngine.Events
{
    public delegate void UnityAction<T0>(T0 arg0);
}
