/*
 * An empty MonoBehaviour with no fields and no behaviour of its own.
 */
using NORDEVEX;
using UnityEngine;

namespace NORDEVEX {
    public class BreakableLink : MonoBehaviour {
    }
}
