// Stand-in for Odin Inspector / Odin Serializer types (Sirenix), written for this build; not Sirenix's code.
using System;
using UnityEngine;

namespace Sirenix.Serialization
{
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public class OdinSerializeAttribute : Attribute
    {
    }
}

namespace Sirenix.OdinInspector
{
    // Odin serializes fields Unity can't (e.g. bool[,]); here the fields simply live on the object.
    public abstract class SerializedScriptableObject : ScriptableObject
    {
    }
}
