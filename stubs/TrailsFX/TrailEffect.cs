// Stand-in for TrailsFX.TrailEffect (TrailsFX asset), written for this build; not its code. src/ only holds references to it.
using UnityEngine;

namespace TrailsFX
{
    public class TrailEffect : MonoBehaviour
    {
    }
}
