// Stand-in for UnityEngine.Renderer family and UnityEngine.Rendering (Unity engine), written for this build; not Unity's code.
using System.Collections.Generic;

namespace UnityEngine.Rendering
{
    /// <summary>
    /// This enum declares no members, unlike Unity's ShadowCastingMode, which has Off, On, TwoSided
    /// and ShadowsOnly.
    /// </summary>
    public enum ShadowCastingMode
    {
    }

    public readonly struct LocalKeyword
    {
        public LocalKeyword(Shader shader, string name)
        {
            this.name = name;
        }

        public string name { get; }
    }
}

namespace UnityEngine
{
    // sharedMaterial(s) are the assigned materials; material(s) first replace every material this renderer
    // did not make itself with a copy named "<name> (Instance)" and hand those out, as Unity does.
    public class Renderer : Component
    {
        private Material[] _materials = new Material[0];
        private Material[] _instances = new Material[0];

        public Material sharedMaterial
        {
            // With no materials this getter throws IndexOutOfRangeException, where Unity's
            // sharedMaterial returns null.
            get { return _materials[0]; }
            set
            {
                var copy = _materials.Length > 0 ? (Material[])_materials.Clone() : new Material[1];
                copy[0] = value;
                _materials = copy;
            }
        }

        public Material[] sharedMaterials
        {
            get { return (Material[])_materials.Clone(); }
            set { _materials = (Material[])value.Clone(); }
        }

        public Material material
        {
            get
            {
                MakeInstance(0);
                return _materials[0];
            }
        }

        public Material[] materials
        {
            get
            {
                for (int i = 0; i < _materials.Length; i++)
                {
                    MakeInstance(i);
                }

                return (Material[])_materials.Clone();
            }
        }

        private void MakeInstance(int slot)
        {
            var source = _materials[slot];
            foreach (var owned in _instances)
            {
                if (ReferenceEquals(owned, source))
                {
                    return;
                }
            }

            var instance = new Material(source) { name = source.name + " (Instance)" };
            var materials = (Material[])_materials.Clone();
            materials[slot] = instance;
            _materials = materials;
            var instances = new List<Material>(_instances);
            instances.Add(instance);
            _instances = instances.ToArray();
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SkinnedMeshRenderer : Renderer
    {
    }
}
