/*
 * Empty ScriptableObject base type with no members of its own.
 */
using UnityEngine;

namespace NORDEVEX
{
    public class UnlockableScriptableObject : ScriptableObject
    {
        
    }
}
