// Stand-in for UnityEngine.Serialization (Unity engine), written for this build; not Unity's code.
// src/ only imports the namespace; one of its attributes is declared, empty, so that the namespace exists.
using System;

namespace UnityEngine.Serialization
{
    public class FormerlySerializedAsAttribute : Attribute
    {
    }
}
