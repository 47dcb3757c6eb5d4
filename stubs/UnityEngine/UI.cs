// Stand-in for the UnityEngine.UI namespace (Unity engine), written for this build; not Unity's code.
// src/ only imports the namespace; its base UI graphic class is declared, empty, so that the namespace exists.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class Graphic : UIBehaviour
    {
    }
}
