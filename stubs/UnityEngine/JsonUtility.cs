// Stand-in for UnityEngine.JsonUtility (Unity engine), written for this build; not Unity's code.
// Hands on to System.Text.Json with fields included.
using System.Text.Json;

namespace UnityEngine
{
    public static class JsonUtility
    {
        public static string ToJson(object obj)
        {
            return JsonSerializer.Serialize(obj, new JsonSerializerOptions { IncludeFields = true });
        }
    }
}
