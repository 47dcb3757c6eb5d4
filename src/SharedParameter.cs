/*
 * Generic ScriptableObject base that stores one serialized value of type T with a note.
 */
using UnityEngine;

namespace NORDEVEX
{
	public abstract class SharedParameter<T> : SharedParameterBase
	{
		public string developerNote;
		public T value;
	}

	public class SharedParameterBase : ScriptableObject { }
}
