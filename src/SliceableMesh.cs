/*
 * Splits a mesh by a plane into two new meshes. ComputeNewMeshes wraps each source vertex as a
 * Point with its signed distance to the plane. It then clips every triangle twice, once into a
 * Side that keeps the positive half and once into a Side that keeps the negative half. Both Sides
 * share one crossings dictionary, so an edge cut by the plane yields a single interpolated point.
 * Each Side welds points by key into its own vertex list and builds its own Mesh; the source mesh
 * is only read.
 */
using System.Collections.Generic;
using UnityEngine;

namespace NORDEVEX
{
    /// <summary>
    /// Cuts a mesh along a plane into the part on the normal's side (positive) and the part on the
    /// other side (negative). Triangles that cross the plane are split at the crossing; vertices
    /// on the plane belong to both sides. Normals and the first UV channel are interpolated.
    /// </summary>
    public class SliceableMesh
    {
        /// <summary>
        /// A distance within this of zero counts as on the plane: such a vertex is kept by both
        /// sides and never starts or ends a crossing.
        /// </summary>
        private const float Epsilon = 1e-5f;
        private readonly Plane _plane;
        private readonly Mesh _mesh;

        public SliceableMesh(Plane plane, Mesh mesh)
        {
            _plane = plane;
            _mesh = mesh;
        }

        public Mesh PositiveSideMesh { get; private set; }
        public Mesh NegativeSideMesh { get; private set; }

        public void ComputeNewMeshes()
        {
            var positive = new Side();
            var negative = new Side();
            var vertices = _mesh.vertices;
            var normals = _mesh.normals;
            var uvs = _mesh.uv;
            var points = new Point[vertices.Length];
            for (var i = 0; i < vertices.Length; i++)
            {
                // Key is the source vertex index (0 to n-1), while crossing points get keys of n
                // and up, so the two never collide in a Side's index map. A mesh without one
                // normal or UV per vertex gets zeros here.
                points[i] = new Point
                {
                    Key = i,
                    Position = vertices[i],
                    Normal = normals.Length == vertices.Length ? normals[i] : Vector3.zero,
                    UV = uvs.Length == vertices.Length ? uvs[i] : Vector2.zero,
                    Distance = _plane.GetDistanceToPoint(vertices[i]),
                };
            }

            var crossings = new Dictionary<long, Point>();
            var triangles = _mesh.triangles;
            for (var i = 0; i + 2 < triangles.Length; i += 3)
            {
                var triangle = new[] { points[triangles[i]], points[triangles[i + 1]], points[triangles[i + 2]] };
                // A triangle wholly on one side adds nothing to the other side, and one lying in
                // the plane (all distances within Epsilon) is added to both.
                positive.AddClipped(triangle, 1f, crossings, vertices.Length);
                negative.AddClipped(triangle, -1f, crossings, vertices.Length);
            }

            // Normals are copied only when the source had one per vertex; otherwise Build
            // recalculates them from the new triangles.
            PositiveSideMesh = positive.Build(normals.Length == vertices.Length);
            NegativeSideMesh = negative.Build(normals.Length == vertices.Length);
        }

        /// <summary>
        /// Distance is signed, positive on the plane normal's side; crossing points leave it at 0.
        /// </summary>
        private struct Point
        {
            public long Key;
            public Vector3 Position;
            public Vector3 Normal;
            public Vector2 UV;
            public float Distance;
        }

        private class Side
        {
            /// <summary>
            /// Maps Point.Key to this side's vertex index, so a vertex shared by several triangles
            /// is stored once per side.
            /// </summary>
            private readonly Dictionary<long, int> _indices = new Dictionary<long, int>();
            private readonly List<Vector3> _vertices = new List<Vector3>();
            private readonly List<Vector3> _normals = new List<Vector3>();
            private readonly List<Vector2> _uvs = new List<Vector2>();
            private readonly List<int> _triangles = new List<int>();

            // Keeps the part of the triangle where sign * distance >= 0 (Sutherland-Hodgman on one
            // plane), so the winding is kept, and fans the 3 or 4 corners left into triangles.
            public void AddClipped(Point[] triangle, float sign, Dictionary<long, Point> crossings, int vertexCount)
            {
                var polygon = new List<Point>(4);
                for (var i = 0; i < 3; i++)
                {
                    var a = triangle[i];
                    var b = triangle[(i + 1) % 3];
                    var da = sign * a.Distance;
                    var db = sign * b.Distance;
                    // Example: distances (2, -1, -1) with sign 1 give corners v0, the crossing on
                    // edge 0-1 and the crossing on edge 2-0, so one triangle; with sign -1 they
                    // give the crossing on edge 0-1, v1, v2 and the crossing on edge 2-0, so two
                    // triangles.
                    if (da >= -Epsilon) polygon.Add(a);
                    if ((da > Epsilon && db < -Epsilon) || (da < -Epsilon && db > Epsilon))
                        polygon.Add(Crossing(a, b, crossings, vertexCount));
                }

                // Fans from the first corner: 3 corners give one triangle and 4 give two. Fewer
                // than 3, as when the triangle only touches the plane from the other side, give
                // none.
                for (var i = 1; i + 1 < polygon.Count; i++)
                {
                    _triangles.Add(IndexOf(polygon[0]));
                    _triangles.Add(IndexOf(polygon[i]));
                    _triangles.Add(IndexOf(polygon[i + 1]));
                }
            }

            // One crossing point per edge, shared by both sides and both triangles along the edge.
            private static Point Crossing(Point a, Point b, Dictionary<long, Point> crossings, int vertexCount)
            {
                // Ordering the endpoints by Key gives edges a-b and b-a the same key and the same
                // interpolation direction. Both sides and the neighbouring triangle therefore get
                // identical points. Example with 10 vertices: edge 3-7 gets key 10 + 3*10 + 7 =
                // 47.
                var low = a.Key < b.Key ? a : b;
                var high = a.Key < b.Key ? b : a;
                var key = vertexCount + low.Key * vertexCount + high.Key;
                if (crossings.TryGetValue(key, out var point)) return point;
                // The endpoints lie beyond Epsilon on opposite sides, so the denominator is
                // nonzero and t falls strictly between 0 and 1. For example, distances 2 and -1
                // give t = 2/3.
                var t = low.Distance / (low.Distance - high.Distance);
                point = new Point
                {
                    Key = key,
                    Position = Vector3.Lerp(low.Position, high.Position, t),
                    Normal = Vector3.Lerp(low.Normal, high.Normal, t).normalized,
                    UV = Vector2.Lerp(low.UV, high.UV, t),
                };
                crossings[key] = point;
                return point;
            }

            private int IndexOf(Point point)
            {
                if (_indices.TryGetValue(point.Key, out var index)) return index;
                index = _vertices.Count;
                _indices[point.Key] = index;
                _vertices.Add(point.Position);
                _normals.Add(point.Normal);
                _uvs.Add(point.UV);
                return index;
            }

            public Mesh Build(bool keepNormals)
            {
                var mesh = new Mesh();
                mesh.SetVertices(_vertices);
                // All triangles go to submesh 0, so each result has a single submesh.
                mesh.SetTriangles(_triangles, 0);
                mesh.SetUVs(0, _uvs);
                if (keepNormals) mesh.SetNormals(_normals);
                else mesh.RecalculateNormals();
                return mesh;
            }
        }
    }
}
