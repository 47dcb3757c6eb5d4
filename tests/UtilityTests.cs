/*
 * Checks RGUtility across grids, textures, colours, seeded and global randomness, byte packing,
 * transforms, particle modules and geometry, plus a few extension helpers. Textures are written
 * and read as rows of single characters, Native builds temporary NativeLists, and seeded tests use
 * URandom so runs repeat; the UnityRandom test seeds UnityEngine.Random once and checks counts
 * against wide ranges.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Unity.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;
using V2 = UnityEngine.Vector2Int;
using R = RGUtility;

namespace NORDEVEX.Tests;

public class UtilityTests : SceneTest
{
    // Row y of the texture is rows[y]: '.' clear, '#' black, 'w' white, 'r' red, 'g' green, 'b' blue.
    private static Texture2D Tex(params string[] rows)
    {
        // Width comes from the first row, so rows are expected to share one length; rows[0]
        // becomes y 0.
        var tex = new Texture2D(rows[0].Length, rows.Length);
        for (var y = 0; y < rows.Length; y++)
            for (var x = 0; x < rows[y].Length; x++)
                tex.SetPixel(x, y, Col(rows[y][x]));
        return tex;
    }

    /// <summary>
    /// Any other character, '.' included, maps to Color.clear.
    /// </summary>
    private static Color Col(char c) => c == '#' ? Color.black : c == 'w' ? Color.white : c == 'r' ? Color.red
        : c == 'g' ? Color.green : c == 'b' ? Color.blue : Color.clear;

    /// <summary>
    /// Reverses Tex: rows joined by '|' from y 0 up, alpha 0 read as '.', and an opaque colour
    /// outside the palette as '?'.
    /// </summary>
    private static string Rows(Texture2D t) => string.Join("|", Enumerable.Range(0, t.height).Select(y => new string(Enumerable.Range(0, t.width)
        .Select(x => t.GetPixel(x, y).a == 0 ? '.' : "#wrgb".FirstOrDefault(c => Col(c) == t.GetPixel(x, y), '?')).ToArray())));

    private static V2 V(int x, int y) => new V2(x, y);

    private static NativeList<int> Native(params int[] values)
    {
        var list = new NativeList<int>(values.Length, Allocator.Temp);
        foreach (var v in values) list.Add(v);
        return list;
    }

    [Fact]
    public void Grid_DirectionsAndAdjacency()
    {
        Assert.Equal(V(1, 1), R.FirstDirection8InMask(0b1100));
        // The four neighbours come out in the order down, left, up, right.
        Assert.Equal(new[] { V(2, 2), V(1, 3), V(2, 4), V(3, 3) }, R.Adjacents4(V(2, 3)));
        Vector3 a = new Vector3(1.5f, 0, 1.5f), diagonal = new Vector3(2.2f, 5, 2.9f);
        // The y of 5 on the diagonal point does not stop it counting as adjacent when diagonals
        // are allowed.
        Assert.True(R.IsAdjacentPosition(a, diagonal, true) && R.IsAdjacentPosition(a, new Vector3(1.9f, 0, 2.1f), false));
        Assert.False(R.IsAdjacentPosition(a, diagonal, false));
        var dirs = new[] { new Vector3(-1, 0, 1.1f), new Vector3(1, 0, 0.9f), new Vector3(0.5f, 0, -1), new Vector3(-1, 0, 0.5f) };
        // The larger of x and z picks the axis and its sign the direction, with z mapping to
        // Vector2.y: -1 against 1.1 gives up, 1 against 0.9 gives right.
        Assert.Equal(new[] { Vector2.up, Vector2.right, Vector2.down, Vector2.left }, dirs.Select(R.NormalizeToDirection4));
        // Unsnapped, each non-zero axis becomes its sign; snapped, only the larger axis is kept.
        Assert.Equal(new Vector2(1, -1), R.NormalizeMovement(0.5f, -0.2f, false));
        Assert.Equal(new Vector2(1, 0), R.NormalizeMovement(0.5f, -0.2f, true));
        Assert.Equal(new Vector2(-1, 0), R.NormalizeMovement(-0.9f, 0.1f, true));
        // (3, 0, 1) lies closest to the +x step.
        Assert.Equal(V(1, 0), R.PickDirectionByShortestDistance(Vector3.zero, new Vector3(3, 0, 1), R.Directions4));
        // (0,0) and (2,4) average to (1,2).
        Assert.Equal(new Vector2(1, 2), R.AveragePoints(new List<V2> { V(0, 0), V(2, 4) }));
    }

    [Fact]
    public void FloodFill_Buffers_AndDoorPatterns()
    {
        var flood = R.IncrementalFloodFill(Tex("ww#w", "#w#w", "wwww"), Color.white, V(0, 0), 0);
        // The array is indexed [x, y]: from (0,0) the fill counts steps through white cells, 1 at
        // (1,0), 2 and 3 up column 1, 4 at both (0,2) and (2,2), then 5, 6, 7 down column 3; black
        // cells stay -1.
        Assert.Equal(new[,] { { 0, -1, 4 }, { 1, 2, 3 }, { -1, -1, 4 }, { 7, 6, 5 } }, flood);
        // Max takes width 4 and height 3 and finds the farthest step, 7.
        Assert.Equal(7, R.Max(flood, 4, 3));
        Assert.Equal(new[] { V(0, 2), V(2, 2) }, R.FindElementsWithValue(4, flood, 4, 3));
        // Each returned vector carries x, y and the stored value in z.
        Assert.Equal(new[] { 5, 6, 7 }, R.ListElementsWithValue(flood, 4, 3, v => v.z >= 5).Select(v => v.z));

        var door = Tex(".....", "..w..", ".#w#.", "..w..", ".....");
        // The 3×3 window at (1,1) holds a white column with black cells left and right, which
        // matches the horizontal mask only; the window at (3,3) no longer covers it.
        Assert.True(R.PatternMatch(door, new RectInt(1, 1, 3, 3), R.DoorHorizontal1Mask));
        Assert.False(R.PatternMatch(door, new RectInt(1, 1, 3, 3), R.DoorVertical1Mask));
        Assert.False(R.PatternMatch(door, new RectInt(3, 3, 3, 3), R.DoorHorizontal1Mask));
    }

    [Fact]
    public void Textures_FlipSplitScaleFillStretch()
    {
        // Each row is mirrored left to right and the rows keep their order.
        Assert.Equal("bgr|.#w", Rows(R.CreateFlippedTexture(Tex("rgb", "w#."))));
        // The 4×2 texture splits into four 2×1 tiles, along row 0 and then row 1.
        Assert.Equal(new[] { "rg", "bw", "#.", "rg" }, R.SplitTexture(Tex("rgbw", "#.rg"), 2, 2).Select(Rows));
        // Point filtering doubles each pixel into a 2×2 block with no blending.
        Assert.Equal("rrgg|rrgg", Rows(R.ScaleTexture(Tex("rg"), 2, FilterMode.Point)));
        var canvas = Tex(".....", ".....", ".....", ".....");
        R.FillTextureRect(canvas, 1, 1, 2, 2, Color.red);
        R.StrokeTextureRect(canvas, 0, 0, 4, 3, Color.blue);
        // The stroke draws only the border of the 4×3 rect, so it overwrites the red in row 2 and
        // leaves the red at (1,1) and (2,1).
        Assert.Equal("bbbb.|brrb.|bbbb.|.....", Rows(canvas));
        var padded = Tex("......", "......", "......", "......");
        R.WriteStretchedTexture(Tex("rg", "bw"), 1, 0, 1, padded);
        // Each source pixel becomes a 2×2 block, written from column 1 of the 6×4 target, so
        // columns 0 and 5 stay clear.
        Assert.Equal(".rrgg.|.rrgg.|.bbww.|.bbww.", Rows(padded));
        var wide = Tex("......", "......");
        R.WriteStretchedTexture(Tex("rg", "bw"), 0, 0, 2, 0, wide);
        // Here each pixel is tripled across and kept single down, filling the 6×2 target.
        Assert.Equal("rrrggg|bbbwww", Rows(wide));
    }

    [Fact]
    public void Textures_CentreAndInnerRects()
    {
        var tex = Tex(".....", ".....", ".r...", "..g..");
        // The opaque pixels at (1,2) and (2,3) bound a 2×2 rect; a fully clear texture gives an
        // empty rect at the origin.
        Assert.Equal(new RectInt(1, 2, 2, 2), R.GetTextureInnerOpaqueRect(tex));
        Assert.Equal(new RectInt(0, 0, 0, 0), R.GetTextureInnerOpaqueRect(Tex("..", "..")));
        // The block returns in a texture of the same size at (1,1), since (5 − 2) / 2 = 1 and (4 −
        // 2) / 2 = 1.
        Assert.Equal(".....|.r...|..g..|.....", Rows(R.CenterizedTexture(tex, new RectInt(1, 2, 2, 2))));

        var framed = Tex("###", "ww#", "ww#");
        // The white block beside black along row 0 and column 2 gives (0,1,2,2).
        Assert.Equal(new RectInt(0, 1, 2, 2), R.GetTextureInnerBoundRect(framed));
        Assert.True(R.IsPixelHasAbjacentColor(Tex("###", "###", "##r"), 1, 1));
        // A red diagonal neighbour makes the black centre true; a red centre with black and clear
        // neighbours gives false.
        Assert.False(R.IsPixelHasAbjacentColor(Tex("###", "#r#", "#.#"), 1, 1));
    }

    [Fact]
    public void Colours()
    {
        // Alpha takes part in the comparison.
        Assert.False(R.CompareColor32(new Color32(1, 2, 3, 4), new Color32(1, 2, 3, 5)));
        // 0.6 is the largest channel.
        Assert.Equal(0.6f, R.GetBrightnessLevel(new Color(0.2f, 0.6f, 0.4f)), 5);
        // RGB come from red while alpha 0.5 stays.
        Assert.Equal(new Color(1, 0, 0, 0.5f), R.SwapRGB(new Color(0, 1, 1, 0.5f), Color.red));
        // Factor 2 pushes the 0.5 channels to 0 and keeps red at 1.
        Assert.Equal(new Color(1, 0, 0), R.SaturatedColor(new Color(1, 0.5f, 0.5f), 2));
        // Alpha is dropped and 0.5 becomes 80.
        Assert.Equal("FF8000", R.ColorToHex(new Color(1, 0.5f, 0, 0.2f)));
        // The parsed colour gets alpha 255.
        Assert.Equal((Color)new Color32(255, 128, 10, 255), R.HexToColor("FF800A"));
    }

    [Fact]
    public void SeededShuffles_ReachEverySlot()
    {
        var arr = Enumerable.Range(0, 10).ToArray();
        var shuffled = R.ShuffleArray(new URandom(1), arr);
        // Shuffling keeps every element exactly once.
        Assert.Equal(arr, shuffled.OrderBy(i => i));

        // Every element can land in the last slot, so the bounds reach the end of the source.
        var three = new[] { 0, 1, 2 };
        // Each lambda reads index 2; RandomPick takes 3 of 3, and Pick returns one element, so 60
        // seeds must show all three values.
        Assert.All(new Func<URandom, int>[]
        {
            r => R.ShuffleArray(r, three)[2], r => R.ShuffleList(r, three.ToList())[2], r => R.RandomPick(r, three.ToList(), 3)[2],
            r => R.ShuffleNativeList(Native(three), Allocator.Temp, r)[2], r => R.Pick(three.ToList(), r),
        }, f => Assert.Equal(three, Enumerable.Range(0, 60).Select(s => f(new URandom(s))).Distinct().OrderBy(i => i)));

        var rand = new URandom(5);
        var cells = Enumerable.Range(0, 300).Select(_ => R.RandomLocationInsideRect(rand, new RectInt(2, 3, 3, 2)));
        // 300 draws cover all six cells of the 3×2 rect at (2,3); sorting by x × 10 + y gives
        // x-major order, the order the iteration is expected to return.
        Assert.Equal(R.IterateAllRectPositions(new RectInt(2, 3, 3, 2)), cells.Distinct().OrderBy(c => c.x * 10 + c.y));
    }

    [Fact]
    public void RandBuffers_VisitEveryCellOnce()
    {
        var rand = new URandom(9);
        // The buffer is a permutation of 0..5.
        Assert.Equal(Enumerable.Range(0, 6), R.CreateRandBuffer(6, rand).OrderBy(i => i));
        var shorts = R.CreateRandBufferShort(6, rand);
        var block = R.IterateAllPositions(3, 2).Select(p => p + V(10, 20));
        // Both iterators visit the 3×2 block offset by (10, 20) once per cell.
        Assert.Equal(block, R.RandomIterate(10, 20, 3, 2, rand).OrderBy(p => p.x * 100 + p.y));
        Assert.Equal(block, R.RandomIterateShort(10, 20, 3, 2, rand).OrderBy(p => p.x * 100 + p.y));
        // The short buffer made for six cells drives one visit of each cell in the 3×2 grid.
        Assert.Equal(R.IterateAllPositions(3, 2), R.IterateWithShortBuffer(3, 2, shorts).OrderBy(p => p.x * 100 + p.y));
    }

    [Fact]
    public void SeededPicksAndTakes()
    {
        var rand = new URandom(11);
        var src = new List<int> { 1, 2, 3, 4 };
        // 50 picks cover all four values.
        Assert.Equal(src, R.Pick(src, 50, rand).Distinct().OrderBy(i => i));
        Assert.Equal(src, R.Pick(Native(1, 2, 3, 4), 50, rand).Distinct().OrderBy(i => i));
        // Picking from an empty list still yields the requested count, filled with 0.
        Assert.Equal(new[] { 0, 0 }, R.Pick(new List<int>(), 2, rand));
        Assert.Equal(3, R.RandomTake(src, 3, rand).Distinct().Count(src.Contains));
        // Asking for more than the list holds returns the whole list in order.
        Assert.Equal(src, R.RandomTake(src, 9, rand));
        var native = Native(1, 2, 3, 4);
        Assert.Equal(3, R.RandomTake(native, 3, rand).Distinct().Count(src.Contains));
        // Taking from a NativeList leaves it unchanged.
        Assert.Equal(src, native.ToArray());
        // Ten values are asked for, yet only 0..4 come back, each once.
        Assert.Equal(new[] { 0, 1, 2, 3, 4 }, R.RandomSelectValue(0, 5, 10, rand).OrderBy(i => i));

        var center = new Vector3(1, 2, 3);
        var around = R.RandomPositionsAround(rand, center, 2f, 4);
        // Four points lie exactly 2 from the centre.
        Assert.All(around, p => Assert.Equal(2f, Vector3.Distance(p, center), 4));
        var angles = around.Select(p => Mathf.Atan2(p.x - 1, p.z - 3) * Mathf.Rad2Deg).ToList();
        // Bearings use atan2 of x and z; each step between consecutive points is 30 to 150
        // degrees, around the 90 that four evenly spread points give.
        Assert.All(Enumerable.Range(1, 3), i => Assert.InRange(Mathf.Repeat(angles[i] - angles[i - 1], 360f), 30f, 150f));
    }

    [Fact]
    public void UnityRandom_ChancesPicksNearby()
    {
        UnityEngine.Random.InitState(21);
        var n = Enumerable.Range(0, 2000).ToList();
        Assert.All(n, _ => Assert.True(R.Chance(100)));
        Assert.DoesNotContain(n, _ => R.Chance(0) || R.Chancef(0f));
        // Chance takes a percentage: 30 over 2000 draws expects 600, checked within 500 to 700.
        Assert.InRange(n.Count(_ => R.Chance(30)), 500, 700);
        var arr = new[] { 1, 2, 3 };
        Assert.Equal(arr, n.Select(_ => R.Pick(arr)).Concat(n.Select(_ => R.Pick(Native(arr)))).Distinct().OrderBy(s => s));
        // The out index points at the returned element.
        Assert.All(n.Take(50), _ => Assert.Equal(R.Pick(arr.ToList(), out var i), arr[i]));
        // Weights 0.2 and 0.8 expect about 400 ones in 2000 draws.
        Assert.InRange(n.Count(_ => R.Pick(new[] { 1, 2 }, new[] { 0.2f, 0.8f }) == 1), 300, 500);
        // Weights summing to 1.1 throw.
        Assert.Throws<ArgumentOutOfRangeException>(() => R.Pick(new[] { 1, 2 }, new[] { 0.5f, 0.6f }));
        // An empty list gives 0 and index -1.
        Assert.Equal((0, -1), (R.PickIndex(Native(), out var none), none));

        var pos = new Vector3(1, 2, 3);
        Assert.All(n.Take(200), _ =>
        {
            var near = R.RandomPositionNearby(pos, 3f);
            // x lands 1 to 3 from the centre, z at least 1 away, and y is unchanged.
            Assert.True(Mathf.Abs(near.x - 1) >= 1 && Mathf.Abs(near.x - 1) <= 3 && Mathf.Abs(near.z - 3) >= 1 && near.y == 2);
            // With a minimum of 2 the distance stays between 2 and 3.
            Assert.InRange(Vector3.Distance(R.RandomPositionNearby(pos, 3f, 2f), pos), 2f - 1e-4f, 3f + 1e-4f);
            var jitter = R.RandomJitter(new Vector3(1, 2, 0));
            // Each jitter axis stays within its own bound, and a zero bound gives 0.
            Assert.True(Mathf.Abs(jitter.x) <= 1 && Mathf.Abs(jitter.y) <= 2 && jitter.z == 0);
            // A Vector2's RandomValue lies between its x and y.
            Assert.InRange(new Vector2(2, 3).RandomValue(), 2f, 3f);
        });
    }

    [Fact]
    public void Bytes_RoundTrip()
    {
        var chars = new[,] { { 'a', '\uFFFF', 'c' }, { 'd', 'e', '\u00E9' } };
        var bytes = R.BytesFrom2DCharArray(chars, 2, 3);
        // Six chars take two bytes each.
        Assert.Equal(12, bytes.Length);
        Assert.Equal(chars, R.BytesTo2DCharArray(bytes, 2, 3));
        // The rows laid end to end as one string give the same bytes.
        Assert.Equal(bytes, R.BytesFrom2DChars("a\uFFFFcde\u00E9", 12));
        var path = Path.GetTempFileName();
        R.WriteBytes(new byte[] { 1, 2, 3, 4 }, path);
        R.WriteBytes(new byte[] { 9 }, path);
        // The second write replaces the whole file, leaving no trailing bytes from the first.
        Assert.Equal(new byte[] { 9 }, File.ReadAllBytes(path));
        File.Delete(path);
    }

    [Fact]
    public void Transforms_FindClearIterateLayers()
    {
        var root = new GameObject("tile");
        var names = new[] { "Wall", "Door_Main", "Prop_BigDoor" };
        foreach (var name in names) new GameObject(name).transform.SetParent(root.transform);
        var deep = new GameObject("target");
        deep.transform.SetParent(root.transform.GetChild(0));
        // FindDeepChild reaches a grandchild.
        Assert.Same(deep.transform, R.FindDeepChild(root.transform, "target"));
        Assert.Null(R.FindDeepChild(root.transform, "missing"));
        Assert.Equal("Door_Main", R.FindDoorObject(root).name);
        Assert.Equal("Prop_BigDoor", R.FindDoorObjectV2(root).name);
        var visited = new List<string>();
        R.IterateChild(root.transform, t => visited.Add(t.name));
        // IterateChild visits direct children only, last first.
        Assert.Equal(names.Reverse(), visited);
        R.SetLayerRecursively(root, 6);
        root.transform.GetChild(0).gameObject.SetLayer(7);
        // SetLayerRecursively reaches the grandchild; SetLayer on one child does not pass down to
        // it.
        Assert.Equal(new[] { 6, 7, 6 }, new[] { root.layer, root.transform.GetChild(0).gameObject.layer, deep.layer });

        R.ClearChildren(deep.transform.parent, false);
        // Without immediate destruction the child stays until the next frame step.
        Assert.Equal(1, deep.transform.parent.childCount);
        FrameLoop.Step(0.02f);
        // Unity's overloaded == reports the destroyed object as null.
        Assert.True(deep == null);
        R.ClearChildren(root.transform, true);
        // Immediate clearing removes the children at once.
        Assert.Equal(0, root.transform.childCount);
    }

    [Fact]
    public void Particles_ModuleValues()
    {
        var go = new GameObject("fx");
        var ps = go.AddComponent<ParticleSystem>();
        R.SetEmissionRateOverTime(ps, -3f);
        // A negative rate is clamped to 0.
        Assert.Equal(0f, ps.emission.rateOverTime.constant);
        var gradient = new Gradient();
        gradient.SetKeys(new GradientColorKey[0], new[] { new GradientAlphaKey(1f, 0f), new GradientAlphaKey(0.5f, 1f) });
        var col = ps.colorOverLifetime;
        col.color = gradient;
        col.enabled = true;
        R.SetAlphaColorOverLifetime(ps, 0.3f);
        // Both alpha keys are set to 0.3, whatever they held.
        Assert.Equal(new[] { 0.3f, 0.3f }, ps.colorOverLifetime.color.gradientMax.alphaKeys.Select(k => k.alpha));

        var main = ps.main;
        main.startLifetime = 2f;
        main.duration = 3f;
        var size = ps.sizeOverLifetime;
        size.separateAxes = true;
        size.y = new ParticleSystem.MinMaxCurve(1.5f, new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(0.5f, 1f)));
        R.ChangeLifetimeAndSizeOverLifetimeModule(ps, 4f);
        Assert.Equal(4f, ps.main.startLifetime.constant);
        // Lifetime goes from 2 to 4, so key times scale by 2 / 4: y's last key 0.5 becomes 0.25
        // and x's ends at 0.5.
        Assert.Equal(new[] { 0f, 0.5f, 0f, 0.25f }, new[] { size.x, size.y }.SelectMany(c => c.curve.keys.Select(k => k.time)));
        // The curve multipliers are left as they were.
        Assert.Equal(new[] { 1f, 1.5f }, new[] { size.x, size.y }.Select(c => c.curveMultiplier));
        size.separateAxes = false;
        R.ChangeLifetimeAndSizeOverLifetimeModule(ps, 8f);
        // Without separate axes size shares x's curve, so 0.5 halves again to 0.25 as lifetime
        // goes from 4 to 8.
        Assert.Equal(new[] { 0f, 0.25f }, ps.sizeOverLifetime.size.curve.keys.Select(k => k.time));

        // The system's duration 3 is returned rather than 9.
        Assert.Equal(3f, R.GetMainParticleDuration(go, 9f));
        R.SetTrailColor(ps, 0.25f);
        // 0.25 yields a trail alpha of 0.75.
        Assert.Equal(0.75f, ps.trails.colorOverTrail.color.a);
    }

    [Fact]
    public void Geometry_Numbers_Merges_Pointer()
    {
        Vector2 a = Vector2.zero, b = new Vector2(4, 0), c = new Vector2(0, 4), p = new Vector2(1, 1);
        // The winding order of the corners does not matter.
        Assert.True(R.InTriangle2D(p, a, b, c) && R.InTriangle2D(p, a, c, b));
        // (3,3) lies outside, and (2,0), on edge a–b, does not count as inside.
        Assert.False(R.InTriangle2D(new Vector2(3, 3), a, b, c) || R.InTriangle2D(new Vector2(2, 0), a, b, c));
        // The segment from (0,1) to (4,3) reaches y 1 + 2 × 2 / 4 = 2 at x 2; the point's own y of
        // 9 is replaced.
        Assert.Equal(new Vector2(2, 2), R.IterpolateX(new Vector2(2, 9), new Vector2(0, 1), new Vector2(4, 3)));
        var s = Mathf.Sqrt(0.5f);
        // The third of three directions spread over 90 degrees is 45 degrees from forward toward
        // +x.
        Assert.True(Vector3.Distance(new Vector3(s, 0, s), R.SpreadedDirectionInArc(Vector3.forward, 90, 2, 3)) < 1e-4f);
        // A single direction returns the input unchanged.
        Assert.Equal(Vector3.right, R.SpreadedDirectionInArc(Vector3.right, 90, 5, 1));
        // 6 is nearest 5, at index 1, 1 away.
        Assert.Equal((5f, 1, 1f), (R.NearestValue(new List<float> { 1, 5, 9 }, 6, out var idx, out var min), idx, min));
        Assert.Throws<ArgumentException>(() => R.NearestValue(new List<float>(), 1));
        // Endpoint order does not matter, and ranges touching only at 1 do not intersect.
        Assert.True(R.IsRangeIntersect(0, 2, 1, 3) && R.IsRangeIntersect(2, 0, 3, 1) && !R.IsRangeIntersect(0, 1, 1, 2));
        // The range includes its start and excludes its end.
        Assert.True(R.IsWithinRange(0, 1, 0) && !R.IsWithinRange(0, 1, 1));
        Assert.Equal("1,2,3", R.Stringify(new[] { 1, 2, 3 }));

        ItemPowerUp I(int id, float v) => new ItemPowerUp { itemStatID = (ItemStatID)id, value = v };
        // Values with equal ids are summed in order of first appearance: 2 + 3 = 5 for id 1.
        Assert.Equal(new[] { I(1, 5), I(2, 1) }, R.MergePowerUps(new List<ItemPowerUp> { I(1, 2), I(2, 1), I(1, 3) }));
        Powerup P(int id, float v) => new Powerup { powerupStatID = (PowerUpStatID)id, value = v };
        Assert.Equal(new[] { P(1, 1.5f), P(2, 4) }, R.MergePowerUps(new List<Powerup> { P(1, 1), P(2, 4), P(1, 0.5f) }));

        var events = new GameObject("events").AddComponent<EventSystem>();
        Assert.False(R.IsPointerOverUIObject());
        events.SetObjectsUnderPointer(new GameObject("button"));
        // It reports true once the event system has an object under the pointer.
        Assert.True(R.IsPointerOverUIObject());
    }

    [Fact]
    public void Vectors_Material_QuaternionDiff()
    {
        var renderer = new GameObject("r").AddComponent<MeshRenderer>();
        var shared = new Material((Shader)null);
        renderer.sharedMaterial = shared;
        var helper = new InstancedMaterialHelper(renderer);
        var copy = helper.InstancedMaterial;
        // The copy differs from the shared material, and the same copy comes back on each read.
        Assert.True(copy != shared && copy == helper.InstancedMaterial);
        helper.Dispose();
        FrameLoop.Step(0.02f);
        // Dispose destroys the copy, seen after the next frame step.
        Assert.True(copy == null);

        Quaternion from = Quaternion.Euler(0, 0, 20), to = Quaternion.Euler(10, 90, 0);
        // Diff gives the rotation that, applied after from, lands on to.
        Assert.True(Quaternion.Angle(to, to.Diff(from) * from) < 0.01f);
    }
}
