// Stand-in for UnityEngine.Mesh and MeshFilter (Unity engine), written for this build; not Unity's code.
using System.Collections.Generic;

namespace UnityEngine
{
    // Keeps its vertex, normal, uv and index arrays; getters hand out copies as Unity does.
    public sealed class Mesh : Object
    {
        private Vector3[] _vertices = new Vector3[0];
        private Vector3[] _normals = new Vector3[0];
        private Vector2[] _uv = new Vector2[0];
        private int[] _triangles = new int[0];

        public Bounds bounds { get; private set; }

        public int vertexCount
        {
            get { return _vertices.Length; }
        }

        public Vector3[] vertices
        {
            get { return (Vector3[])_vertices.Clone(); }
            set { _vertices = (Vector3[])value.Clone(); }
        }

        public Vector3[] normals
        {
            get { return (Vector3[])_normals.Clone(); }
        }

        public Vector2[] uv
        {
            get { return (Vector2[])_uv.Clone(); }
            set { _uv = (Vector2[])value.Clone(); }
        }

        public int[] triangles
        {
            get { return (int[])_triangles.Clone(); }
            set
            {
                _triangles = (int[])value.Clone();
                RecalculateBounds();
            }
        }

        public void SetVertices(List<Vector3> inVertices)
        {
            _vertices = inVertices.ToArray();
        }

        public void SetNormals(List<Vector3> inNormals)
        {
            _normals = inNormals.ToArray();
        }

        // Only channel 0, the one uv reads, is kept.
        public void SetUVs(int channel, List<Vector2> uvs)
        {
            _uv = uvs.ToArray();
        }

        public void SetTriangles(List<int> triangles, int submesh, bool calculateBounds = true, int baseVertex = 0)
        {
            _triangles = triangles.ToArray();
            RecalculateBounds();
        }

        public void RecalculateBounds()
        {
            if (_vertices.Length == 0)
            {
                bounds = new Bounds(Vector3.zero, Vector3.zero);
                return;
            }

            var min = _vertices[0];
            var max = _vertices[0];
            foreach (var v in _vertices)
            {
                min = Vector3.Min(min, v);
                max = Vector3.Max(max, v);
            }

            bounds = new Bounds((min + max) * 0.5f, max - min);
        }

        // Each vertex gets the normalised sum of the area-weighted normals of the triangles using it.
        public void RecalculateNormals()
        {
            var sums = new Vector3[_vertices.Length];
            for (int i = 0; i + 2 < _triangles.Length; i += 3)
            {
                int a = _triangles[i], b = _triangles[i + 1], c = _triangles[i + 2];
                var face = Vector3.Cross(_vertices[b] - _vertices[a], _vertices[c] - _vertices[a]);
                sums[a] += face;
                sums[b] += face;
                sums[c] += face;
            }

            for (int i = 0; i < sums.Length; i++)
            {
                sums[i] = sums[i].normalized;
            }

            _normals = sums;
        }

        // Unity reorders vertices and indices for the GPU cache; leaving the order as it is
        // is one valid result.
        public void Optimize()
        {
        }

        // Arrays are replaced, never changed in place, so the copy can share them.
        internal Mesh Copy(string copyName)
        {
            var copy = (Mesh)CloneObject();
            copy.name = copyName;
            return copy;
        }
    }

    public sealed class MeshFilter : Component
    {
        private Mesh _sharedMesh;
        private Mesh _instance;

        public Mesh sharedMesh
        {
            get { return _sharedMesh; }
            set { _sharedMesh = value; }
        }

        // The first read copies the shared mesh into an instance owned by this filter, as Unity does.
        public Mesh mesh
        {
            get
            {
                if (!ReferenceEquals(_sharedMesh, _instance))
                {
                    _instance = _sharedMesh.Copy(_sharedMesh.name + " Instance");
                    _sharedMesh = _instance;
                }

                return _instance;
            }
        }
    }
}
