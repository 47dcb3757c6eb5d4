/*
 * Tests mesh tools: a ring-disc generator, a plane cutter that splits a mesh into positive and
 * negative halves, helpers that centre and move meshes, and a level layout that hands these meshes
 * to a particle system's shape and trims the fire mesh near level edges. Summed signed areas check
 * both the area covered and that every triangle stays counter-clockwise from +z after cutting.
 * Call reaches non-public instance methods by name through reflection.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Unity.Mathematics;
using UnityEngine;
using VContainer;
using Xunit;
using NP = NORDEVEX.MeshCircleUtilities.NormalPlane;

namespace NORDEVEX.Tests;

public class MeshTests : SceneTest
{
    // Signed area of each triangle seen from +z (the meshes here lie in the XY plane).
    private static IEnumerable<float> Areas(Mesh m)
    {
        var v = m.vertices;
        var t = m.triangles;
        for (var i = 0; i < t.Length; i += 3)
            yield return Vector3.Cross(v[t[i + 1]] - v[t[i]], v[t[i + 2]] - v[t[i]]).z / 2f;
    }

    /// <summary>
    /// The method must exist under that name and not be overloaded, or the lookup or invoke fails.
    /// </summary>
    private static void Call(object target, string method, params object[] args) =>
        target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);

    // No gizmo has been drawn, as in a player build: the cut sets its own plane.
    private static MeshCircleUtilities Cut(Mesh mesh, NP normal, Vector3 point)
    {
        var go = new GameObject("circle");
        go.AddComponent<MeshFilter>().sharedMesh = mesh;
        var cutter = go.AddComponent<MeshCircleUtilities>();
        cutter.normalPlane = normal;
        cutter.pointOnPlane = point;
        cutter.CutWithPlane();
        return cutter;
    }

    /// <summary>
    /// The unit square is two counter-clockwise triangles, with uvs equal to positions so that
    /// interpolated uvs at cut points can be checked against xy.
    /// </summary>
    private static Mesh Quad()
    {
        var mesh = new Mesh();
        mesh.vertices = new[] { new Vector3(0, 0), new Vector3(1, 0), new Vector3(1, 1), new Vector3(0, 1) };
        mesh.uv = new[] { new Vector2(0, 0), new Vector2(1, 0), new Vector2(1, 1), new Vector2(0, 1) };
        mesh.triangles = new[] { 0, 1, 2, 0, 2, 3 };
        return mesh;
    }

    [Fact]
    public void Generate_BuildsTheRingDisc()
    {
        var mesh = MeshCircleUtilities.Generate(2f, 2);
        var v = mesh.vertices;
        // That is one centre, 6 inner points at radius 1 and 12 outer points at radius 2.
        Assert.Equal(19, v.Length);
        Assert.Equal(24 * 3, mesh.triangles.Length);
        Assert.All(v.Skip(1), p => Assert.Equal(p.magnitude > 1.5f ? 2f : 1f, p.magnitude, 4));
        Assert.Equal(12, v.Count(p => p.magnitude > 1.5f));
        // All areas are positive, and their sum equals the outer 12-gon, so the triangles cover it
        // with no overlap.
        Assert.All(Areas(mesh), a => Assert.True(a > 0));
        // The outer ring is a regular 12-gon of radius 2: 12 * (1/2) * 2 * 2 * sin(30).
        Assert.Equal(12f, Areas(mesh).Sum(), 3);
    }

    [Fact]
    public void Slicer_SplitsTrianglesAtTheCrossing()
    {
        // The Right plane at x = 0.25 puts x > 0.25 on the positive side, with area 0.75.
        var right = Cut(Quad(), NP.Right, new Vector3(0.25f, 0, 0));
        Assert.Equal(0.75f, Areas(right.PositiveMesh).Sum(), 5);
        Assert.Equal(0.25f, Areas(right.NegativeMesh).Sum(), 5);
        Assert.All(Areas(right.PositiveMesh).Concat(Areas(right.NegativeMesh)), a => Assert.True(a > 0));
        var m = right.PositiveMesh;
        var onCut = Enumerable.Range(0, m.vertexCount).Where(i => Mathf.Abs(m.vertices[i].x - 0.25f) < 1e-5f).ToList();
        // New points appear where x = 0.25 crosses the bottom edge, the diagonal from (0,0) to
        // (1,1) at y = 0.25, and the top edge.
        Assert.Equal(new[] { 0f, 0.25f, 1f }, onCut.Select(i => m.vertices[i].y).OrderBy(y => y));
        Assert.All(onCut, i => Assert.Equal((Vector2)m.vertices[i], m.uv[i]));

        // Left puts the positive side on the smaller x; a plane missing the mesh leaves one side
        // whole and the other empty.
        var left = Cut(Quad(), NP.Left, new Vector3(0.25f, 0, 0));
        Assert.Equal(0.25f, Areas(left.PositiveMesh).Sum(), 5);
        Assert.All(left.PositiveMesh.vertices, p => Assert.True(p.x <= 0.25f + 1e-5f));
        var outside = Cut(Quad(), NP.Right, new Vector3(-1, 0, 0));
        Assert.Equal(1f, Areas(outside.PositiveMesh).Sum(), 5);
        Assert.Empty(outside.NegativeMesh.triangles);
    }

    [Fact]
    public void CentreAndTranslateMesh()
    {
        var mesh = new Mesh();
        mesh.vertices = new[] { new Vector3(2, 1, 4), new Vector3(4, 3, 8), new Vector3(3, 2, 5) };
        Assert.Equal(new Vector3(-3, 0, -6), RGUtility.MakeCenterizedMeshXZ(mesh, false));
        Assert.Equal(new[] { new Vector3(-1, 1, -2), new Vector3(1, 3, 2), new Vector3(0, 2, -1) }, mesh.vertices);
        Assert.Equal(new Vector3(0, -2, 0), RGUtility.MakeCenterizedMeshXZ(mesh, true));
        RGUtility.TranslateMesh(mesh, new Vector3(1, 1, 1));
        Assert.Equal(new Vector3(1, 1, 0), mesh.vertices[2]);
        Assert.Equal(new Vector3(1, 1, 1), mesh.bounds.center);
    }

    [Fact]
    public void LevelLayout_AssignsShapeMeshes_AndTrimsAtEdges()
    {
        // A unit disc cut through its centre gives two halves for the assign methods.
        var disc = MeshCircleUtilities.Generate(1f, 2);
        var cutter = Cut(disc, NP.Right, Vector3.zero);
        var layout = cutter.gameObject.AddComponent<TestingMeshCircleLevelLayout>();
        layout.ps = new GameObject("fire").AddComponent<ParticleSystem>();
        layout.AssignPositive();
        Assert.Same(cutter.PositiveMesh, layout.ps.shape.mesh);
        layout.AssignNegative();
        Assert.Same(cutter.NegativeMesh, layout.ps.shape.mesh);
        layout.AssignOriginMesh();
        Assert.Same(cutter.GetComponent<MeshFilter>().mesh, layout.ps.shape.mesh);

        var scope = new GameObject("scope");
        // The object stays inactive until all three components are attached, so none of their
        // Awake calls runs early.
        scope.SetActive(false);
        scope.AddComponent<GameService>();
        scope.AddComponent<CharacterService>();
        scope.AddComponent<CoreLifetimeScope>();
        scope.SetActive(true);
        CoreLifetimeScope.SharedContainer.Resolve<ILevelLayoutProvider>().SetLevelLayoutRect(new float4(0, 0, 10, 10));
        FrameLoop.Step(0.02f);
        // Near the left edge only the part right of it is kept; near the upper z edge, the
        // part below it (mesh y is world z flipped); away from the edges, the whole circle.
        foreach (var (pos, keep) in new[] { (new Vector3(0.5f, 0, 5), new Vector3(-0.5f, -9, 0)), (new Vector3(5, 0, 9.5f), new Vector3(-9, -0.5f, 0)) })
        {
            layout.ps.transform.position = pos;
            Call(layout, "HandleFireFX", 1f);
            Assert.All(layout.ps.shape.mesh.vertices, p => Assert.True(p.x >= keep.x - 1e-5f && p.y >= keep.y - 1e-5f));
            // At least one vertex lies on the trim line, which shows the circle was cut, not
            // merely already inside.
            Assert.Contains(layout.ps.shape.mesh.vertices, p => Mathf.Abs(p.x - keep.x) < 1e-5f || Mathf.Abs(p.y - keep.y) < 1e-5f);
        }
        layout.ps.transform.position = new Vector3(5, 0, 5);
        Call(layout, "HandleFireFX", 1f);
        // Away from the edges the fire mesh covers the same area as a disc generated with radius 1
        // and 4.
        Assert.Equal(Areas(MeshCircleUtilities.Generate(1f, 4)).Sum(), Areas(layout.ps.shape.mesh).Sum(), 4);
    }
}
