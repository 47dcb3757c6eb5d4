/*
 * A component whose only data is the string linkName.
 */
using NORDEVEX;
using UnityEngine;

namespace NORDEVEX {
    public class LiveLink : MonoBehaviour {
        public string linkName;
    }
}
