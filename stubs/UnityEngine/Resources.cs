// Stand-in for UnityEngine.Resources (Unity engine), written for this build; not Unity's code.
// Assets are served from what the host or a test registered with Resources.Register.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Resources
    {
        private static readonly Dictionary<string, Object> s_Assets = new Dictionary<string, Object>();

        public static void Register(string path, Object asset)
        {
            s_Assets[path] = asset;
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            Object asset;
            if (path != null && s_Assets.TryGetValue(path, out asset) && asset != null && systemTypeInstance.IsInstanceOfType(asset))
            {
                return asset;
            }

            return null;
        }

        public static T Load<T>(string path) where T : Object
        {
            return (T)Load(path, typeof(T));
        }

        internal static void Reset()
        {
            s_Assets.Clear();
        }
    }
}
