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

        internal static string IDToName(int nameID)
        {
            return nameID >= 0 && nameID < s_Names.Count ? s_Names[nameID] : null;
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

        public Color color
        {
            get { return GetColor("_Color"); }
            set { SetColor("_Color", value); }
        }

        public Texture mainTexture
        {
            get { return GetTexture("_MainTex"); }
            set { SetTexture("_MainTex", value); }
        }

        // -1 means the shader's own queue, which is Geometry (2000) for every stand-in shader.
        public int renderQueue
        {
            get { return _renderQueue < 0 ? 2000 : _renderQueue; }
            set { _renderQueue = value; }
        }

        public string[] shaderKeywords
        {
            get
            {
                var list = new List<string>(_keywords);
                list.Sort(StringComparer.Ordinal);
                return list.ToArray();
            }
            set { _keywords = new HashSet<string>(value ?? new string[0]); }
        }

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

        public bool HasProperty(string name)
        {
            return HasProperty(Shader.PropertyToID(name));
        }

        public bool HasProperty(int nameID)
        {
            return _floats.ContainsKey(nameID) || _ints.ContainsKey(nameID) || _vectors.ContainsKey(nameID)
                || _textures.ContainsKey(nameID);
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

        // As in Unity, SetInt/GetInt go through the float property; SetInteger/GetInteger are true ints.
        public void SetInt(string name, int value)
        {
            SetFloat(name, value);
        }

        public void SetInt(int nameID, int value)
        {
            SetFloat(nameID, value);
        }

        public int GetInt(string name)
        {
            return (int)GetFloat(name);
        }

        public int GetInt(int nameID)
        {
            return (int)GetFloat(nameID);
        }

        public void SetInteger(string name, int value)
        {
            SetInteger(Shader.PropertyToID(name), value);
        }

        public void SetInteger(int nameID, int value)
        {
            _ints[nameID] = value;
        }

        public int GetInteger(string name)
        {
            return GetInteger(Shader.PropertyToID(name));
        }

        public int GetInteger(int nameID)
        {
            int value;
            return _ints.TryGetValue(nameID, out value) ? value : 0;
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

        public void SetVector(string name, Vector4 value)
        {
            SetVector(Shader.PropertyToID(name), value);
        }

        public void SetVector(int nameID, Vector4 value)
        {
            _vectors[nameID] = value;
        }

        public Vector4 GetVector(string name)
        {
            return GetVector(Shader.PropertyToID(name));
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
