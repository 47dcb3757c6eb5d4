// Stand-in for UnityEngine.Material and Shader (Unity engine), written for this build; not Unity's code.
using System.Collections.Generic;
using UnityEngine.Rendering;

namespace UnityEngine
{
    public sealed class Shader : Object
    {
        private static readonly Dictionary<string, Shader> s_Shaders = new Dictionary<string, Shader>();

        private Shader()
        {
        }

        // Every name finds a shader; the same name gives the same shader.
        public static Shader Find(string name)
        {
            Shader shader;
            // Unity returns null for a name that matches no shader; here an unknown name gets a
            // new shader, kept for later calls.
            if (!s_Shaders.TryGetValue(name, out shader))
            {
                shader = new Shader { name = name };
                s_Shaders[name] = shader;
            }

            return shader;
        }
    }

    // Keeps its properties by name.
    public class Material : Object
    {
        private Dictionary<string, float> _floats = new Dictionary<string, float>();
        private Dictionary<string, Color> _colors = new Dictionary<string, Color>();
        private Dictionary<string, Texture> _textures = new Dictionary<string, Texture>();
        private HashSet<string> _keywords = new HashSet<string>();

        public Material(Shader shader)
        {
            this.shader = shader;
        }

        public Material(Material source)
        {
            name = source.name;
            shader = source.shader;
            CopyFrom(source);
        }

        public Shader shader { get; set; }

        private void CopyFrom(Material source)
        {
            _floats = new Dictionary<string, float>(source._floats);
            _colors = new Dictionary<string, Color>(source._colors);
            _textures = new Dictionary<string, Texture>(source._textures);
            _keywords = new HashSet<string>(source._keywords);
        }

        public void CopyPropertiesFromMaterial(Material mat)
        {
            CopyFrom(mat);
        }

        public void SetFloat(string name, float value)
        {
            _floats[name] = value;
        }

        public float GetFloat(string name)
        {
            return _floats.GetValueOrDefault(name);
        }

        public void SetColor(string name, Color value)
        {
            _colors[name] = value;
        }

        public Color GetColor(string name)
        {
            return _colors.GetValueOrDefault(name);
        }

        public void SetTexture(string name, Texture value)
        {
            _textures[name] = value;
        }

        public Texture GetTexture(string name)
        {
            return _textures.GetValueOrDefault(name);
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

        /// <summary>
        /// Only the keyword's name is used here, with no link to the material's shader as Unity's
        /// LocalKeyword has.
        /// </summary>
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
