// Stand-in for UnityEngine.Renderer family and UnityEngine.Rendering (Unity engine), written for this build; not Unity's code.
using System.Collections.Generic;

namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode
    {
        Off = 0
    }

    public readonly struct LocalKeyword
    {
        public LocalKeyword(Shader shader, string name)
        {
            this.name = name;
            isValid = shader != null && !string.IsNullOrEmpty(name);
        }

        public string name { get; }
        public bool isValid { get; }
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
            get { return _materials.Length > 0 ? _materials[0] : null; }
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
            set { _materials = value == null ? new Material[0] : (Material[])value.Clone(); }
        }

        public Material material
        {
            get
            {
                if (_materials.Length == 0)
                {
                    return null;
                }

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

        // A copied renderer shares the materials but owns none of them, so material(s) make its own copies.
        internal override Object CloneObject()
        {
            var copy = (Renderer)base.CloneObject();
            copy._instances = new Material[0];
            return copy;
        }

        private void MakeInstance(int slot)
        {
            var source = _materials[slot];
            if (source == null)
            {
                return;
            }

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
