// Stand-in for UnityEngine.Resources (Unity engine), written for this build; not Unity's code.
// Assets are served from what the host or a test registered with Resources.Register.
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

        public static T Load<T>(string path) where T : Object
        {
            Object asset;
            return s_Assets.TryGetValue(path, out asset) ? (T)asset : null;
        }

        internal static void Reset()
        {
            s_Assets.Clear();
        }
    }
}
