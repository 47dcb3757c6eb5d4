// Stand-in for UnityEngine.Material and Shader (Unity engine), written for this build; not Unity's code.
using System;
using System.Collections.Generic;
using UnityEngine.Rendering;

namespace UnityEngine
{
    public sealed class Shader : Object
    {
        private static readonly Dictionary<string, Shader> s_Shaders = new Dictionary<string, Shader>();
        private static readonly Dictionary<string, int> s_Ids = new Dictionary<string, int>();
        private static readonly List<string> s_Names = new List<string>();

        private Shader()
        {
        }

        // Every name finds a shader; the same name gives the same shader.
        public static Shader Find(string name)
        {
            Shader shader;
            if (!s_Shaders.TryGetValue(name, out shader) || shader == null)
            {
                shader = new Shader { name = name };
                s_Shaders[name] = shader;
            }

            return shader;
        }

        public static int PropertyToID(string name)
        {
            int id;
            if (!s_Ids.TryGetValue(name, out id))
            {
                id = s_Names.Count;
                s_Names.Add(name);
                s_Ids[name] = id;
            }

            return id;
        }
    }

    // Keeps its properties by property id (Shader.PropertyToID), so names and ids reach the same value.
    public class Material : Object
    {
        private Dictionary<int, float> _floats = new Dictionary<int, float>();
        private Dictionary<int, int> _ints = new Dictionary<int, int>();
        private Dictionary<int, Vector4> _vectors = new Dictionary<int, Vector4>();
        private Dictionary<int, Texture> _textures = new Dictionary<int, Texture>();
        private HashSet<string> _keywords = new HashSet<string>();
        private int _renderQueue = -1;

        public Material(Shader shader)
        {
            this.shader = shader;
            name = "";
        }

        public Material(Material source)
        {
            if (source == null)
            {
                throw new ArgumentNullException(nameof(source));
            }

            name = source.name;
            shader = source.shader;
            CopyFrom(source);
        }

        public Shader shader { get; set; }

        private void CopyFrom(Material source)
        {
            _floats = new Dictionary<int, float>(source._floats);
            _ints = new Dictionary<int, int>(source._ints);
            _vectors = new Dictionary<int, Vector4>(source._vectors);
            _textures = new Dictionary<int, Texture>(source._textures);
            _keywords = new HashSet<string>(source._keywords);
            _renderQueue = source._renderQueue;
        }

        internal override Object CloneObject()
        {
            var copy = (Material)base.CloneObject();
            copy.CopyFrom(this);
            return copy;
        }

        public void CopyPropertiesFromMaterial(Material mat)
        {
            if (mat == null)
            {
                throw new ArgumentNullException(nameof(mat));
            }

            CopyFrom(mat);
        }

        public void SetFloat(string name, float value)
        {
            SetFloat(Shader.PropertyToID(name), value);
        }

        public void SetFloat(int nameID, float value)
        {
            _floats[nameID] = value;
        }

        public float GetFloat(string name)
        {
            return GetFloat(Shader.PropertyToID(name));
        }

        public float GetFloat(int nameID)
        {
            float value;
            return _floats.TryGetValue(nameID, out value) ? value : 0f;
        }

        // Colours and vectors share one slot, so SetColor can be read back with GetVector.
        public void SetColor(string name, Color value)
        {
            SetColor(Shader.PropertyToID(name), value);
        }

        public void SetColor(int nameID, Color value)
        {
            _vectors[nameID] = new Vector4(value.r, value.g, value.b, value.a);
        }

        public Color GetColor(string name)
        {
            return GetColor(Shader.PropertyToID(name));
        }

        public Color GetColor(int nameID)
        {
            var v = GetVector(nameID);
            return new Color(v.x, v.y, v.z, v.w);
        }

        public Vector4 GetVector(int nameID)
        {
            Vector4 value;
            return _vectors.TryGetValue(nameID, out value) ? value : new Vector4(0f, 0f, 0f, 0f);
        }

        public void SetTexture(string name, Texture value)
        {
            SetTexture(Shader.PropertyToID(name), value);
        }

        public void SetTexture(int nameID, Texture value)
        {
            _textures[nameID] = value;
        }

        public Texture GetTexture(string name)
        {
            return GetTexture(Shader.PropertyToID(name));
        }

        public Texture GetTexture(int nameID)
        {
            Texture value;
            return _textures.TryGetValue(nameID, out value) ? value : null;
        }

        public void EnableKeyword(string keyword)
        {
            _keywords.Add(keyword);
        }

        public void DisableKeyword(string keyword)
        {
            _keywords.Remove(keyword);
        }

        public bool IsKeywordEnabled(string keyword)
        {
            return _keywords.Contains(keyword);
        }

        public void SetKeyword(in LocalKeyword keyword, bool value)
        {
            if (value)
            {
                EnableKeyword(keyword.name);
            }
            else
            {
                DisableKeyword(keyword.name);
            }
        }
    }
}
