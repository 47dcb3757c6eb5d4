// Stand-in for Unity Atoms actions (UnityAtoms.AtomAction<T>, BaseAtoms.FloatAction), written for this build; not Unity Atoms' code.
using UnityEngine;

namespace UnityAtoms
{
    public abstract class AtomAction<T1> : ScriptableObject
    {
        public abstract void Do(T1 arg1);
    }
}

namespace UnityAtoms.BaseAtoms
{
    public abstract class FloatAction : AtomAction<float>
    {
    }
}
