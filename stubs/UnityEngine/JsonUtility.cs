// Stand-in for UnityEngine.JsonUtility (Unity engine), written for this build; not Unity's code.
// Follows Unity's serialization rules: public or [SerializeField] instance fields; nested classes and
// structs only when [Serializable]; enums as numbers; Unity object references as {"instanceID":N};
// null strings as "" and null nested objects as their defaults; no dictionaries or properties.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
    public static class JsonUtility
    {
        private const int MaxDepth = 10;

        public static string ToJson(object obj)
        {
            return ToJson(obj, false);
        }

        public static string ToJson(object obj, bool prettyPrint)
        {
            if (obj == null)
            {
                return "";
            }

            var type = obj.GetType();
            if (type.IsPrimitive || type.IsEnum || obj is string || obj is IList)
            {
                throw new ArgumentException("JSON must represent an object type.");
            }

            var sb = new StringBuilder();
            WriteObject(sb, obj, type, prettyPrint, 0);
            return sb.ToString();
        }

        private static bool IsSerializedField(FieldInfo f)
        {
            if (f.IsStatic || f.IsLiteral || f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false))
            {
                return false;
            }

            return (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && IsSerializableType(f.FieldType);
        }

        private static bool IsSerializableType(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t))
            {
                return true;
            }

            if (t.IsArray)
            {
                return t.GetArrayRank() == 1 && IsElementType(t.GetElementType());
            }

            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                return IsElementType(t.GetGenericArguments()[0]);
            }

            return !t.IsAbstract && !t.IsInterface && !t.IsGenericType
                && (t.IsDefined(typeof(SerializableAttribute), false) || t.Namespace == "UnityEngine") && !typeof(Delegate).IsAssignableFrom(t);
        }

        private static bool IsElementType(Type t)
        {
            bool nestedCollection = t.IsArray || (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>));
            return !nestedCollection && IsSerializableType(t);
        }

        private static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            var chain = new List<Type>();
            for (var t = type; t != null && t != typeof(object) && t != typeof(ValueType)
                && t != typeof(Object) && t != typeof(ScriptableObject) && t != typeof(Component)
                && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                chain.Insert(0, t);
            }

            foreach (var t in chain)
            {
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (IsSerializedField(f))
                    {
                        yield return f;
                    }
                }
            }
        }

        private static void WriteObject(StringBuilder sb, object obj, Type type, bool pretty, int depth)
        {
            sb.Append('{');
            bool first = true;
            if (depth <= MaxDepth)
            {
                foreach (var f in SerializedFields(type))
                {
                    sb.Append(first ? "" : ",");
                    first = false;
                    NewLine(sb, pretty, depth + 1);
                    sb.Append('"').Append(f.Name).Append("\":");
                    if (pretty)
                    {
                        sb.Append(' ');
                    }

                    WriteValue(sb, f.GetValue(obj), f.FieldType, pretty, depth + 1);
                }
            }

            if (!first)
            {
                NewLine(sb, pretty, depth);
            }

            sb.Append('}');
        }

        private static void WriteValue(StringBuilder sb, object value, Type type, bool pretty, int depth)
        {
            if (typeof(Object).IsAssignableFrom(type))
            {
                var o = value as Object;
                sb.Append("{\"instanceID\":").Append(o == null ? 0 : o.GetInstanceID()).Append('}');
            }
            else if (type == typeof(string))
            {
                WriteString(sb, (string)value ?? "");
            }
            else if (type == typeof(bool))
            {
                sb.Append((bool)value ? "true" : "false");
            }
            else if (type == typeof(float))
            {
                sb.Append(((float)value).ToString("R", CultureInfo.InvariantCulture));
            }
            else if (type == typeof(double))
            {
                sb.Append(((double)value).ToString("R", CultureInfo.InvariantCulture));
            }
            else if (type == typeof(char))
            {
                sb.Append((int)(char)value);
            }
            else if (type.IsEnum)
            {
                sb.Append(Convert.ToInt64(value, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture));
            }
            else if (type.IsPrimitive)
            {
                sb.Append(Convert.ToString(value, CultureInfo.InvariantCulture));
            }
            else if (type.IsArray || type.IsGenericType)
            {
                var elementType = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                sb.Append('[');
                int i = 0;
                if (value != null)
                {
                    foreach (var item in (IEnumerable)value)
                    {
                        sb.Append(i++ == 0 ? "" : ",");
                        NewLine(sb, pretty, depth + 1);
                        WriteValue(sb, item, elementType, pretty, depth + 1);
                    }
                }

                if (i > 0)
                {
                    NewLine(sb, pretty, depth);
                }

                sb.Append(']');
            }
            else
            {
                if (value == null)
                {
                    value = type.GetConstructor(Type.EmptyTypes) != null
                        ? Activator.CreateInstance(type)
                        : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
                }

                WriteObject(sb, value, type, pretty, depth);
            }
        }

        private static void WriteString(StringBuilder sb, string s)
        {
            sb.Append('"');
            foreach (char c in s)
            {
                switch (c)
                {
                    case '"': sb.Append("\\\""); break;
                    case '\\': sb.Append("\\\\"); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\t': sb.Append("\\t"); break;
                    default:
                        if (c < ' ')
                        {
                            sb.Append("\\u").Append(((int)c).ToString("x4"));
                        }
                        else
                        {
                            sb.Append(c);
                        }

                        break;
                }
            }

            sb.Append('"');
        }

        private static void NewLine(StringBuilder sb, bool pretty, int depth)
        {
            if (pretty)
            {
                sb.Append('\n').Append(' ', depth * 4);
            }
        }
    }
}
