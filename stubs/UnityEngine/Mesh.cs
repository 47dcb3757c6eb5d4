// Stand-in for UnityEngine.Mesh and MeshFilter (Unity engine), written for this build; not Unity's code.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    // Keeps its vertex arrays and per-submesh index lists; getters hand out copies as Unity does.
    // Bad index lists are refused with an error log and leave the mesh as it was, as in Unity.
    public sealed class Mesh : Object
    {
        private Vector3[] _vertices = new Vector3[0];
        private Vector3[] _normals = new Vector3[0];
        private Vector2[][] _uvs = new Vector2[8][];
        private List<int[]> _subMeshes = new List<int[]> { new int[0] };

        public Mesh()
        {
            name = "";
            for (int i = 0; i < _uvs.Length; i++)
            {
                _uvs[i] = new Vector2[0];
            }
        }

        public Bounds bounds { get; set; }

        public int vertexCount
        {
            get { return _vertices.Length; }
        }

        public Vector3[] vertices
        {
            get { return (Vector3[])_vertices.Clone(); }
            set { _vertices = value == null ? new Vector3[0] : (Vector3[])value.Clone(); }
        }

        public Vector3[] normals
        {
            get { return (Vector3[])_normals.Clone(); }
            set { _normals = value == null ? new Vector3[0] : (Vector3[])value.Clone(); }
        }

        public Vector2[] uv
        {
            get { return (Vector2[])_uvs[0].Clone(); }
            set { _uvs[0] = value == null ? new Vector2[0] : (Vector2[])value.Clone(); }
        }

        // All submeshes one after another; setting replaces them with a single submesh.
        public int[] triangles
        {
            get
            {
                var all = new List<int>();
                foreach (var sub in _subMeshes)
                {
                    all.AddRange(sub);
                }

                return all.ToArray();
            }
            set
            {
                var indices = CheckedIndices(value, 0);
                if (indices != null)
                {
                    _subMeshes = new List<int[]> { indices };
                    RecalculateBounds();
                }
            }
        }

        public void SetVertices(List<Vector3> inVertices)
        {
            _vertices = inVertices == null ? new Vector3[0] : inVertices.ToArray();
        }

        public void SetNormals(List<Vector3> inNormals)
        {
            _normals = inNormals == null ? new Vector3[0] : inNormals.ToArray();
        }

        public void SetUVs(int channel, List<Vector2> uvs)
        {
            if (channel < 0 || channel >= _uvs.Length)
            {
                throw new ArgumentOutOfRangeException(nameof(channel));
            }

            _uvs[channel] = uvs == null ? new Vector2[0] : uvs.ToArray();
        }

        public void SetTriangles(List<int> triangles, int submesh, bool calculateBounds = true, int baseVertex = 0)
        {
            SetTriangles(triangles == null ? null : triangles.ToArray(), submesh, calculateBounds, baseVertex);
        }

        public void SetTriangles(int[] triangles, int submesh, bool calculateBounds = true, int baseVertex = 0)
        {
            if (submesh < 0 || submesh >= _subMeshes.Count)
            {
                Debug.LogError("Failed setting triangles. Submesh index is out of bounds.");
                return;
            }

            var indices = new int[triangles == null ? 0 : triangles.Length];
            for (int i = 0; i < indices.Length; i++)
            {
                indices[i] = triangles[i] + baseVertex;
            }

            indices = CheckedIndices(indices, submesh);
            if (indices == null)
            {
                return;
            }

            _subMeshes[submesh] = indices;
            if (calculateBounds)
            {
                RecalculateBounds();
            }
        }

        private int[] CheckedIndices(int[] indices, int submesh)
        {
            indices = indices == null ? new int[0] : (int[])indices.Clone();
            if (indices.Length % 3 != 0)
            {
                Debug.LogError("Failed setting triangles. The number of supplied triangle indices must be a multiple of 3.");
                return null;
            }

            foreach (var index in indices)
            {
                if (index < 0 || index >= _vertices.Length)
                {
                    Debug.LogError("Failed setting triangles. Some indices are referencing out of bounds vertices. IndexCount: "
                        + indices.Length + ", VertexCount: " + _vertices.Length + ", Submesh: " + submesh);
                    return null;
                }
            }

            return indices;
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
            foreach (var sub in _subMeshes)
            {
                for (int i = 0; i + 2 < sub.Length; i += 3)
                {
                    int a = sub[i], b = sub[i + 1], c = sub[i + 2];
                    var face = Vector3.Cross(_vertices[b] - _vertices[a], _vertices[c] - _vertices[a]);
                    sums[a] += face;
                    sums[b] += face;
                    sums[c] += face;
                }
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

        internal Mesh Copy(string copyName)
        {
            var copy = (Mesh)CloneObject();
            copy.name = copyName;
            return copy;
        }

        // Arrays are replaced, never changed in place, so only the containers need copying.
        internal override Object CloneObject()
        {
            var copy = (Mesh)base.CloneObject();
            copy._uvs = (Vector2[][])_uvs.Clone();
            copy._subMeshes = new List<int[]>(_subMeshes);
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
                if (_sharedMesh == null)
                {
                    return null;
                }

                if (!ReferenceEquals(_sharedMesh, _instance))
                {
                    _instance = _sharedMesh.Copy(_sharedMesh.name + " Instance");
                    _sharedMesh = _instance;
                }

                return _instance;
            }
            set
            {
                _sharedMesh = value;
                _instance = value;
            }
        }

        // A copied filter shares the mesh but does not own it, so its first mesh read makes its own copy.
        internal override Object CloneObject()
        {
            var copy = (MeshFilter)base.CloneObject();
            copy._instance = null;
            return copy;
        }
    }
}
