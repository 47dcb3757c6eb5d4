/*
 * Builds a flat disc mesh made of hexagonal vertex rings with the static Generate method. As a
 * component, it also draws an axis-aligned plane gizmo and splits the attached MeshFilter's shared
 * mesh along that plane. DrawPlane both stores the plane and draws it, so CutWithPlane calls it
 * first. CutWithPlane then passes the plane and mesh to SliceableMesh and keeps the two halves in
 * PositiveMesh and NegativeMesh.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace NORDEVEX {
    public class MeshCircleUtilities : MonoBehaviour {
        [Range(1, 20)] public int resolution = 4;
        [Range(1f, 10f)] public float radius = 1;
        public Color planeColor = Color.red;
        /// <summary>
        /// Starts as the default struct value and is only set inside DrawPlane.
        /// </summary>
        Plane plane;
        public Vector3 pointOnPlane = Vector3.zero;
        public NormalPlane normalPlane;
        public enum NormalPlane {
            Right = 0,            
            Left,            
            Up,            
            Down,            
        }
        /// <summary>
        /// Ring c holds 6(c+1) vertices, and all rings before it hold 3c(c+1), so with the centre
        /// at index 0 a ring starts at 3c(c+1)+1. Because x wraps around its ring, j+1 on a ring's
        /// last vertex returns to the ring's first vertex. A negative c means the centre. For
        /// example, c=1 and x=12 wraps to 0 and gives index 7, which is the first vertex after ring
        /// 0's indices 1 to 6.
        /// </summary>
        private static int GetPointIndex(int c, int x) {            
            if (c < 0) {
                return 0;
            }

            x %= (c + 1) * 6;

            return 3 * c * (c + 1) + x + 1;        
        }
        
        /// <summary>
        /// All vertices lie in the XY plane with z=0. Ring i sits at distance unitRad*(i+1). For
        /// example, radius 2 and resolution 4 give rings spaced 0.5 apart, and the outer ring lands
        /// at 2.
        /// </summary>
        public static Mesh Generate(float radius, float resolution) {        
            float unitRad = radius / resolution;
            List<Vector3> vertices = new List<Vector3>();
            vertices.Add(Vector3.zero);

            List<int> triangles = new List<int>();

            List<Vector2> uvs;
            //outer
            for (int i = 0; i < resolution; i++) {
                // Angle step for ring i: ring 0 has 6 vertices 60 degrees apart, ring 1 has 12
                // vertices 30 degrees apart, and so on.
                float currentRad = 2 * Mathf.PI / ((i + 1) * 6);
                for (int j = 0; j < (i + 1) * 6; j++) {
                    vertices.Add(new Vector3(Mathf.Cos(currentRad * j), Mathf.Sin(currentRad * j)) * unitRad * (i + 1));
                }
            }

            //triangles
            for (int i = 0; i < resolution; i++) {

                // Every (i+1)-th vertex is a hexagon corner and gets one triangle to inner vertex
                // loop. Each other vertex gets two triangles, forming a quad between inner edge
                // loop..loop+1 and outer edge j..j+1, and then loop advances. Ring i therefore
                // adds 6+12i triangles; two rings give 6+18=24. On ring 0 every vertex is a
                // corner, and index -1 maps to the centre, so ring 0 becomes a fan.
                for (int j = 0, loop = 0; j < (i + 1) * 6; j++) {
                    if (j % (i + 1) != 0) {
                        triangles.Add(GetPointIndex(i - 1, loop + 1));
                        triangles.Add(GetPointIndex(i - 1, loop));
                        triangles.Add(GetPointIndex(i, j));

                        triangles.Add(GetPointIndex(i, j));
                        triangles.Add(GetPointIndex(i, j + 1));
                        triangles.Add(GetPointIndex(i - 1, loop + 1));

                        loop++;
                    }
                    else {
                        triangles.Add(GetPointIndex(i, j));
                        triangles.Add(GetPointIndex(i, j + 1));
                        triangles.Add(GetPointIndex(i - 1, loop));
                    }
                }             
                
            }
            
            uvs = new List<Vector2>();

            // One UV per vertex keeps the UV count equal to the vertex count; every UV is (0,0).
            for (int i = 0; i < vertices.Count; i++) {
                uvs.Add(Vector2.zero);
            }

            var generatedMesh = new Mesh();
            generatedMesh.SetVertices(vertices);
            generatedMesh.SetTriangles(triangles, 0);
            generatedMesh.SetUVs(0, uvs);
            generatedMesh.RecalculateNormals();
            return generatedMesh;
        }
        /// <summary>
        /// Both halves stay null until CutWithPlane runs.
        /// </summary>
        public Mesh PositiveMesh { get; private set; }
        public Mesh NegativeMesh { get; private set; }

        private void OnDrawGizmos() {
            //drawing the plane on which the cutting will occour
            //isso serve pra eu conseguir ver o angulo que estou cortando o mesh

            DrawPlane();
        }

        private void DrawPlane() {


            // Maps the enum to a world axis; anything other than Right, Left or Up falls through
            // to down.
            Vector3 direction = normalPlane == NormalPlane.Right ? Vector3.right
                : normalPlane == NormalPlane.Left ? Vector3.left
                : normalPlane == NormalPlane.Up ? Vector3.up
                : Vector3.down;



            // Also stores the plane that CutWithPlane uses.
            plane.SetNormalAndPosition(direction, pointOnPlane);
            Gizmos.color = planeColor;

            // Draws a thin 2x2 slab at pointOnPlane, perpendicular to the chosen normal, as the
            // visible cutting plane.
            if (normalPlane == NormalPlane.Right || normalPlane == NormalPlane.Left) {
                Gizmos.DrawCube(pointOnPlane, new Vector3(0.001f, 2, 2));
            } else {
                Gizmos.DrawCube(pointOnPlane, new Vector3(2, 0.001f, 2));
            }
        }
        public void CutWithPlane() {
            // Requires a MeshFilter on this GameObject, and it cuts the shared mesh asset rather
            // than an instance copy.
            Mesh mesh = this.GetComponent<MeshFilter>().sharedMesh;
            DrawPlane();
            var sliceableMesh = new SliceableMesh(plane, mesh);

            sliceableMesh.ComputeNewMeshes();

            this.PositiveMesh = sliceableMesh.PositiveSideMesh;
            NegativeMesh = sliceableMesh.NegativeSideMesh;
        }
    }
}
