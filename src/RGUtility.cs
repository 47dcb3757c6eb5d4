/*
 * Static helpers for a grid-based game on the XZ plane, grouped by theme rather than by any single
 * flow. Grid code uses the direction tables to test adjacency, snap input to axes and pick steps
 * toward a target. Texture code reads and writes pixels to crop, pad, scale, split, match patterns
 * and flood-fill image maps; none of it calls Apply on a texture it receives. Random helpers take
 * either a seeded URandom or UnityEngine.Random, and the NativeList variants dispose lists as
 * noted on each. The rest handles binary char grids, transforms, particle modules, meshes, colours
 * and small numeric tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using NORDEVEX;
using Sirenix.Serialization;
using Unity.Collections;
using Unity.Mathematics;
using UnityEngine;
using UnityEngine.EventSystems;

public class RGUtility
{
    /// <summary>
    /// Eight neighbour offsets in a fixed order, starting at (-1,1) and turning through (0,1),
    /// (1,1) and onward. Index i here matches bit i in FirstDirection8InMask, so reordering the
    /// entries changes what every mask means.
    /// </summary>
    public static Vector2Int[] Directions8 = new Vector2Int[]
    {
        new Vector2Int(-1, 1), new Vector2Int(0, 1), new Vector2Int(1, 1), new Vector2Int(1, 0),
        new Vector2Int(1, -1), new Vector2Int(0, -1), new Vector2Int(-1, -1), new Vector2Int(-1, 0),
    };

    /// <summary>
    /// Four orthogonal offsets in the order (0,-1), (-1,0), (0,1), (1,0). Adjacents4 returns
    /// neighbours in this order and IncrementalFloodFill expands in it.
    /// </summary>
    public static Vector2Int[] Directions4 = new Vector2Int[]
        { new Vector2Int(0, -1), new Vector2Int(-1, 0), new Vector2Int(0, 1), new Vector2Int(1, 0) };

    public static Vector2Int[] Directions4Diagonal = new Vector2Int[]
    {
        new Vector2Int(-1, 1), new Vector2Int(-1, -1),
        new Vector2Int(1, -1), new Vector2Int(1, 1)
    };

    public static Vector2Int[] Directions2 = new Vector2Int[]
        { new Vector2Int(0, 1), new Vector2Int(1, 0) };

    /// <summary>
    /// Returns the offset for the lowest set bit among bits 0 to 7. For example, mask 4 has only
    /// bit 2 set and gives Directions8[2] = (1,1). Bits above 7 are ignored, and a mask with none
    /// of the low eight bits set gives Vector2Int.zero.
    /// </summary>
    public static Vector2Int FirstDirection8InMask(int mask)
    {
        for (var i = 0; i < 8; i++)
        {
            if ((mask & (1 << i)) > 0) return Directions8[i];
        }

        return Vector2Int.zero;
    }


    /// <summary>
    /// Builds a new list of the four orthogonal neighbours of pos, with no bounds check.
    /// </summary>
    public static List<Vector2Int> Adjacents4(Vector2Int pos)
    {
        List<Vector2Int> list = new List<Vector2Int>();
        foreach (var dir in Directions4)
        {
            list.Add(dir + pos);
        }

        return list;
    }

    /// <summary>
    /// Converts both world positions to floored grid cells, then tests them with the 8-way or 4-way
    /// neighbour check. Two positions in the same cell are never adjacent because no direction
    /// table contains a zero offset.
    /// </summary>
    public static bool IsAdjacentPosition(Vector3 pos, Vector3 destinationPos, bool allowDirection8)
    {
        if (allowDirection8)
        {
            return IsAbjacent8(pos.PositionToCoordinate().ToFloored(), destinationPos.PositionToCoordinate().ToFloored());
        }
        else
        {
            return IsAbjacent4(pos.PositionToCoordinate().ToFloored(), destinationPos.PositionToCoordinate().ToFloored());
        }
    }

    /// <summary>
    /// Joins the ToString of every element with a bare comma, so {1,2,3} becomes "1,2,3".
    /// </summary>
    public static string Stringify<T>(T[] list)
    {
        return string.Join(",", new List<T>(list).ConvertAll(i => i.ToString()).ToArray());
    }

    /// <summary>
    /// Takes x and z from a world position and floors each, so (-0.5, 7, 2.9) becomes (-1, 2).
    /// </summary>
    public static Vector2 FlooredCoordinate(Vector3 position)
    {
        return new Vector2(Mathf.FloorToInt(position.x), Mathf.FloorToInt(position.z));
    }

    public static Vector2 FlooredCoordinate(Vector2 coordinate)
    {
        return new Vector2(Mathf.FloorToInt(coordinate.x), Mathf.FloorToInt(coordinate.y));
    }

    /// <summary>
    /// Inverse of the XZ mapping used above: grid (x, y) becomes world (x, 0, y).
    /// </summary>
    public static Vector3 ToVector3(Vector2 v)
    {
        return new Vector3(v.x, 0, v.y);
    }

    /// <summary>
    /// True only when locB sits exactly one step up, down, left or right of locA. Diagonal cells
    /// and the same cell give false.
    /// </summary>
    public static bool IsAbjacent4(Vector2Int locA, Vector2Int locB)
    {
        foreach (var direction in Directions4)
        {
            if (locA + direction == locB)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Like IsAbjacent4, but diagonal cells also count.
    /// </summary>
    public static bool IsAbjacent8(Vector2Int locA, Vector2Int locB)
    {
        foreach (var direction in Directions8)
        {
            if (locA + direction == locB)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Measures the yaw of the direction about Y in degrees and buckets it into four 90-degree
    /// sectors centred on the axes. For example, (1,0,0) has yaw 90 and maps to (1,0), and (0,0,-1)
    /// has yaw 180 and maps to (0,-1). A yaw of exactly 45 falls in the forward sector because that
    /// test is inclusive.
    /// </summary>
    public static Vector2 NormalizeToDirection4(Vector3 direction)
    {
        var angle = Quaternion.LookRotation(direction).eulerAngles.y;
        if ((angle >= 0 && angle <= 45) || angle > 315)
        {
            return new Vector2(0, 1);
        }
        else if (angle > 45 && angle <= 135)
        {
            return new Vector2(1, 0);
        }
        else if (angle > 135 && angle <= 225)
        {
            return new Vector2(0, -1);
        }
        else
        {
            return new Vector2(-1, 0);
        }
    }

    /// <summary>
    /// Turns raw axis values into -1, 0 or 1 per axis; values no bigger than float.Epsilon in
    /// magnitude count as released.
    /// </summary>
    public static Vector2 NormalizeMovement(float h, float v, bool direction4)
    {
        var hor = 0;
        var vert = 0;
        if (Math.Abs(h) > float.Epsilon)
        {
            if (h > 0.0f)
            {
                hor = 1;
            }
            else if (h < 0.0f)
            {
                hor = -1;
            }
        }

        if (Math.Abs(v) > float.Epsilon)
        {
            if (v > 0.0f)
            {
                vert = 1;
            }
            else if (v < 0.0f)
            {
                vert = -1;
            }
        }

        // For 4-way movement with both axes pressed, the axis with the larger magnitude is kept.
        if (hor != 0 && vert != 0 && direction4)
        {
            // Example: h = 0.7 and v = -0.3 with direction4 set first gives (1,-1), then keeps
            // only the horizontal axis and returns (1,0). When the magnitudes are equal the
            // horizontal axis is dropped.
            if (Math.Abs(h) > Math.Abs(v))
            {
                vert = 0;
            }
            else
            {
                hor = 0;
            }
        }

        return new Vector2(hor, vert);
    }

    /// <summary>
    /// Tries each offset from pos, lifted to XZ, and returns the one whose end point lies nearest
    /// targetPos. Ties keep the earlier direction because the test is strict. The array must not be
    /// empty, since the first entry seeds the minimum.
    /// </summary>
    public static Vector2Int PickDirectionByShortestDistance(Vector3 pos, Vector3 targetPos, Vector2Int[] directions)
    {
        var minDir = directions[0];
        var minDist = (targetPos - (pos + ToVector3(directions[0]))).magnitude;
        for (var i = 1; i < directions.Length; i++)
        {
            var newDist = (targetPos - (pos + ToVector3(directions[i]))).magnitude;
            if (newDist < minDist)
            {
                minDist = newDist;
                minDir = directions[i];
            }
        }

        return minDir;
    }

    /// <summary>
    /// Returns the centroid of the points, e.g. (0,0) and (2,4) give (1,2). An empty list gives
    /// Vector2.zero rather than dividing by zero.
    /// </summary>
    public static Vector2 AveragePoints(List<Vector2Int> points)
    {
        if (points.Count > 0)
        {
            Vector2 sum = Vector2.zero;
            foreach (var point in points)
            {
                sum += point;
            }

            return sum / points.Count;
        }

        return Vector2.zero;
    }

    /// <summary>
    /// Compares the four byte channels one by one.
    /// </summary>
    public static bool CompareColor32(Color32 a, Color32 b)
    {
        return a.r == b.r && a.b == b.b && a.g == b.g && a.a == b.a;
    }

    /// <summary>
    /// Returns the V of HSV, which is the largest of the r, g and b channels.
    /// </summary>
    public static float GetBrightnessLevel(Color color)
    {
        float h, s;
        float v = 0;
        Color.RGBToHSV(color, out h, out s, out v);
        return v;
    }

    /// <summary>
    /// Builds a mirror image across the vertical axis: destination column x reads source column
    /// width-1-x, so for width 4 column 0 takes column 3. The copy keeps the source format, has no
    /// mipmaps and is applied before it is returned.
    /// </summary>
    public static Texture2D CreateFlippedTexture(Texture2D tex)
    {
        var flippedTex = new Texture2D(tex.width, tex.height, tex.format, false);
        for (var x = 0; x < tex.width; x++)
        {
            for (var y = 0; y < tex.height; y++)
            {
                var col = tex.GetPixel(tex.width - 1 - x, y);
                flippedTex.SetPixel(x, y, col);
            }
        }

        flippedTex.Apply();
        return flippedTex;
    }

    /// <summary>
    /// Cuts the texture into rowCount by colCount tiles with integer-divided sizes, so any
    /// remainder pixels at the right or top edge are left out. For example, width 100 with 3
    /// columns gives 33-pixel tiles. Tiles are listed row by row starting at y = 0, each as a
    /// point-filtered RGBA32 texture that is already applied.
    /// </summary>
    public static List<Texture2D> SplitTexture(Texture2D tex, int rowCount, int colCount)
    {
        int textureWidth = tex.width / colCount;
        int textureHeight = tex.height / rowCount;

        List<Texture2D> list = new List<Texture2D>();
        for (int rowIndex = 0; rowIndex < rowCount; rowIndex++)
        {
            for (int colIndex = 0; colIndex < colCount; colIndex++)
            {
                Texture2D targetTexture = new Texture2D(textureWidth, textureHeight, TextureFormat.RGBA32, false);
                targetTexture.filterMode = FilterMode.Point;
                var pixels = tex.GetPixels(colIndex * textureWidth, rowIndex * textureHeight, textureWidth,
                    textureHeight);
                targetTexture.SetPixels(pixels);
                targetTexture.Apply();
                list.Add(targetTexture);
            }
        }

        return list;
    }

    /// <summary>
    /// Writes tex into targetTex at (x+pad, y+pad) with a pad-wide border all around, so a 16x16
    /// source with pad 2 fills a 20x20 block starting at (x,y). The corner squares take the four
    /// corner pixels, and the side strips repeat the outermost row or column. Call Apply on
    /// targetTex afterwards.
    /// </summary>
    public static void WriteStretchedTexture(Texture2D tex, int x, int y, int pad, Texture2D targetTex)
    {
        var topLeftColor = tex.GetPixel(0, 0);
        var topRightColor = tex.GetPixel(tex.width - 1, 0);
        var bottomRightColor = tex.GetPixel(tex.width - 1, tex.height - 1);
        var bottomLeftColor = tex.GetPixel(0, tex.height - 1);
        var topSrc = tex.GetPixels(0, 0, tex.width, 1);
        var bottomSrc = tex.GetPixels(0, tex.height - 1, tex.width, 1);
        var rightSrc = tex.GetPixels(tex.width - 1, 0, 1, tex.height);
        var leftSrc = tex.GetPixels(0, 0, 1, tex.height);

        // The four corner squares are filled before the edge strips and the body. None of the
        // later writes overlap them.
        FillTextureRect(targetTex, x, y, pad, pad, topLeftColor);
        FillTextureRect(targetTex, x + pad + tex.width, y, pad, pad, topRightColor);
        FillTextureRect(targetTex, x, y + tex.height + pad, pad, pad, bottomLeftColor);
        FillTextureRect(targetTex, x + pad + tex.width, y + tex.height + pad, pad, pad, bottomRightColor);
        // Each pass writes one more line of every side strip, so pad passes fill strips pad pixels
        // thick.
        for (var i = 0; i < pad; i++)
        {
            targetTex.SetPixels(x + pad, y + i, tex.width, 1, topSrc);
            targetTex.SetPixels(x + pad, y + pad + i + tex.height, tex.width, 1, bottomSrc);
            targetTex.SetPixels(x + pad + i + tex.width, y + pad, 1, tex.height, rightSrc);
            targetTex.SetPixels(x + i, y + pad, 1, tex.height, leftSrc);
        }

        // The source pixels go in last, covering exactly the inner area that the border surrounds.
        targetTex.SetPixels(x + pad, y + pad, tex.width, tex.height, tex.GetPixels());
    }

    /// <summary>
    /// Same layout as the single-pad overload, but with separate border widths. The top and bottom
    /// strips are pad_y rows high and the left and right strips pad_x columns wide, so the block is
    /// (width + 2*pad_x) by (height + 2*pad_y).
    /// </summary>
    public static void WriteStretchedTexture(Texture2D tex, int x, int y, int pad_x, int pad_y, Texture2D targetTex)
    {
        var topLeftColor = tex.GetPixel(0, 0);
        var topRightColor = tex.GetPixel(tex.width - 1, 0);
        var bottomRightColor = tex.GetPixel(tex.width - 1, tex.height - 1);
        var bottomLeftColor = tex.GetPixel(0, tex.height - 1);
        var topSrc = tex.GetPixels(0, 0, tex.width, 1);
        var bottomSrc = tex.GetPixels(0, tex.height - 1, tex.width, 1);
        var rightSrc = tex.GetPixels(tex.width - 1, 0, 1, tex.height);
        var leftSrc = tex.GetPixels(0, 0, 1, tex.height);

        FillTextureRect(targetTex, x, y, pad_x, pad_y, topLeftColor);
        FillTextureRect(targetTex, x + pad_x + tex.width, y, pad_x, pad_y, topRightColor);
        FillTextureRect(targetTex, x, y + tex.height + pad_y, pad_x, pad_y, bottomLeftColor);
        FillTextureRect(targetTex, x + pad_x + tex.width, y + tex.height + pad_y, pad_x, pad_y, bottomRightColor);
        for (var i = 0; i < pad_y; i++)
        {
            targetTex.SetPixels(x + pad_x, y + i, tex.width, 1, topSrc);
            targetTex.SetPixels(x + pad_x, y + pad_y + i + tex.height, tex.width, 1, bottomSrc);
        }

        for (var i = 0; i < pad_x; i++)
        {
            targetTex.SetPixels(x + pad_x + i + tex.width, y + pad_y, 1, tex.height, rightSrc);
            targetTex.SetPixels(x + i, y + pad_y, 1, tex.height, leftSrc);
        }

        targetTex.SetPixels(x + pad_x, y + pad_y, tex.width, tex.height, tex.GetPixels());
    }

    /// <summary>
    /// Nearest-neighbour upscale by a whole factor: every source pixel becomes an upscale by
    /// upscale block in the new texture, which is applied before it is returned.
    /// </summary>
    public static Texture2D ScaleTexture(Texture2D tex, int upscale, FilterMode filterMode)
    {
        Texture2D texture = new Texture2D(tex.width * upscale, tex.height * upscale);
        texture.filterMode = filterMode;
        texture.SetPixels(GetTexturePixelsUpscaled(tex, upscale));
        texture.Apply();
        return texture;
    }

    /// <summary>
    /// Builds the pixel array in SetPixels layout, row by row with index y*newWidth + x. With
    /// upscale 2, source pixel (1,0) fills destination x 2..3 and y 0..1, which are indices 2, 3,
    /// newWidth+2 and newWidth+3.
    /// </summary>
    public static Color[] GetTexturePixelsUpscaled(Texture2D tex, int upscale)
    {
        var newWidth = tex.width * upscale;
        var newHeight = tex.height * upscale;
        var arr = new Color[newWidth * newHeight];

        for (int x = 0; x < tex.width; x++)
        {
            for (int y = 0; y < tex.height; y++)
            {
                var sampleCol = tex.GetPixel(x, y);
                var sx = x * upscale;
                var sy = y * upscale;
                for (var k = 0; k < upscale; k++)
                {
                    for (var j = 0; j < upscale; j++)
                    {
                        var coord = (sy + j) * newWidth + (sx + k);
                        arr[coord] = sampleCol;
                    }
                }
            }
        }

        return arr;
    }

    /// <summary>
    /// Sets every pixel in the w by h rectangle one at a time. Call Apply on the texture
    /// afterwards.
    /// </summary>
    public static void FillTextureRect(Texture2D texture, int x, int y, int w, int h, Color color)
    {
        for (var i = 0; i < w; i++)
        {
            for (var j = 0; j < h; j++)
            {
                texture.SetPixel(x + i, y + j, color);
            }
        }
    }

    /// <summary>
    /// Draws a one-pixel outline. Columns 0 and w-1 are drawn at full height, and every column also
    /// gets its bottom pixel (y) and top pixel (y+h-1). With w = 1 this draws a single full-height
    /// column.
    /// </summary>
    public static void StrokeTextureRect(Texture2D texture, int x, int y, int w, int h, Color color)
    {
        for (var i = 0; i < w; i++)
        {
            if (i == 0 || i == w - 1)
            {
                for (var j = 0; j < h; j++)
                {
                    texture.SetPixel(x + i, y + j, color);
                }
            }

            texture.SetPixel(x + i, y, color);
            texture.SetPixel(x + i, y + h - 1, color);
        }
    }

    /// <summary>
    /// Moves the innerRect region into the centre of a new texture the same size as the source,
    /// with everything else set to transparent white. For example, a 32x32 texture with a 10x20
    /// inner rect is placed at (11,6). The result is not applied.
    /// </summary>
    public static Texture2D CenterizedTexture(Texture2D texture, RectInt innerRect)
    {
        var x = (texture.width - innerRect.width) / 2;
        var y = (texture.height - innerRect.height) / 2;
        var innerPixels = texture.GetPixels(innerRect.x, innerRect.y, innerRect.width, innerRect.height);
        var newTex = new Texture2D(texture.width, texture.height, texture.format, false);
        FillTextureRect(newTex, 0, 0, texture.width, texture.height, new Color(1, 1, 1, 0));
        newTex.SetPixels(x, y, innerRect.width, innerRect.height, innerPixels);
        return newTex;
    }

    /// <summary>
    /// False as soon as any pixel in row y has alpha above zero.
    /// </summary>
    public static bool IsTextureHLineTransparent(Texture2D texture, int y)
    {
        for (var x = 0; x < texture.width; x++)
        {
            if (texture.GetPixel(x, y).a > 0f) return false;
        }

        return true;
    }

    public static bool IsTextureVLineTransparent(Texture2D texture, int x)
    {
        for (var y = 0; y < texture.height; y++)
        {
            if (texture.GetPixel(x, y).a > 0f) return false;
        }

        return true;
    }

    public static bool IsTextureHLineSingularColor(Texture2D texture, int y, Color color)
    {
        for (var x = 0; x < texture.width; x++)
        {
            if (texture.GetPixel(x, y) != color) return false;
        }

        return true;
    }

    public static bool IsTextureVLineSingularColor(Texture2D texture, int x, Color color)
    {
        for (var y = 0; y < texture.height; y++)
        {
            if (texture.GetPixel(x, y) != color) return false;
        }

        return true;
    }

    /// <summary>
    /// Counts fully transparent rows from the bottom (y = 0) upward and from the top downward, and
    /// fully transparent columns from each side, then returns the rectangle that remains. For
    /// example, opaque pixels only in rows 5..20 and columns 2..29 of a 32x32 texture give
    /// (2,5,28,16). A fully transparent texture counts every row from both ends, gets a negative
    /// size and returns an empty rect at the origin.
    /// </summary>
    public static RectInt GetTextureInnerOpaqueRect(Texture2D texture)
    {
        var topCrop = 0;
        for (var y = 0; y < texture.height; y++)
        {
            if (!IsTextureHLineTransparent(texture, y))
            {
                break;
            }

            topCrop++;
        }

        var bottomCrop = 0;
        for (var y = texture.height - 1; y >= 0; y--)
        {
            if (!IsTextureHLineTransparent(texture, y))
            {
                break;
            }

            bottomCrop++;
        }

        var leftCrop = 0;
        for (var x = 0; x < texture.width; x++)
        {
            if (!IsTextureVLineTransparent(texture, x))
            {
                break;
            }

            leftCrop++;
        }

        var rightCrop = 0;
        for (var x = texture.width - 1; x >= 0; x--)
        {
            if (!IsTextureVLineTransparent(texture, x))
            {
                break;
            }

            rightCrop++;
        }

        var x1 = leftCrop;
        var y1 = topCrop;
        var width = texture.width - leftCrop - rightCrop;
        var height = texture.height - topCrop - bottomCrop;
        if (height <= 0 || width <= 0)
        {
            return new RectInt(0, 0, 0, 0);
        }

        return new RectInt(x1, y1, width, height);
    }

    /// <summary>
    /// Trims only the rows from y = 0 upward and the columns from the right edge inward that are
    /// entirely Color.black. The left edge and the top rows are never trimmed, so the result always
    /// keeps x = 0 and reaches up to the texture's last row.
    /// </summary>
    public static RectInt GetTextureInnerBoundRect(Texture2D texture)
    {
        var topCrop = 0;
        for (var y = 0; y < texture.height; y++)
        {
            if (!IsTextureHLineSingularColor(texture, y, Color.black))
            {
                break;
            }

            topCrop++;
        }


        var rightCrop = 0;
        for (var x = texture.width - 1; x >= 0; x--)
        {
            if (!IsTextureVLineSingularColor(texture, x, Color.black))
            {
                break;
            }

            rightCrop++;
        }

        var innerSize = new RectInt(0, 0, texture.width, texture.height);
        innerSize.y = topCrop;
        innerSize.height -= topCrop;
        innerSize.width -= rightCrop;
        return innerSize;
    }

    /// <summary>
    /// True when any of the eight surrounding pixels is neither Color.black nor Color.clear,
    /// checked with Color equality.
    /// </summary>
    public static bool IsPixelHasAbjacentColor(Texture2D texture, int x, int y)
    {
        var location = new Vector2Int(x, y);
        foreach (var direction in Directions8)
        {
            var drop = location + direction;
            // Neighbours outside the texture are skipped.
            if (drop.x >= 0 && drop.y >= 0 && drop.x < texture.width && drop.y < texture.height)
            {
                var posCol = texture.GetPixel(drop.x, drop.y);
                if (posCol != Color.black && posCol != Color.clear)
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Cell values as PatternMatch reads them: 1 must be white, 2 must be black and 0 is not
    /// checked. The first index runs along x from the rect's left edge.
    /// </summary>
    public static byte[,] DoorVertical1Mask = new byte[3, 3]
    {
        { 0, 1, 0 },
        { 2, 1, 2 },
        { 0, 1, 0 }
    };

    public static byte[,] DoorHorizontal1Mask = new byte[3, 3]
    {
        { 0, 2, 0 },
        { 1, 1, 1 },
        { 0, 2, 0 }
    };

    /// <summary>
    /// A 3 by 4 pattern, so PatternMatch needs a rect 3 wide and 4 high when matching it.
    /// </summary>
    public static byte[,] DoorVertical2Mask = new byte[3, 4]
    {
        { 0, 1, 1, 0 },
        { 2, 1, 1, 2 },
        { 0, 1, 1, 0 }
    };

    /// <summary>
    /// Matches only when the rect lies inside the texture and every cell marked 1 or 2 has the
    /// required colour; a rect that reaches outside returns false. The pattern must be at least
    /// rect.width by rect.height, because it is indexed by the rect's offsets.
    /// </summary>
    public static bool PatternMatch(Texture2D texture, RectInt rect, byte[,] pattern)
    {
        if (rect.xMin >= 0 && rect.xMax >= 0 && rect.yMin >= 0 && rect.xMax <= texture.width && rect.yMax <= texture.height)
        {
            for (var i = 0; i < rect.width; i++)
            {
                for (var j = 0; j < rect.height; j++)
                {
                    if (pattern[i, j] == 1)
                    {
                        if (texture.GetPixel(rect.xMin + i, rect.yMin + j) != Color.white) return false;
                    }

                    if (pattern[i, j] == 2)
                    {
                        if (texture.GetPixel(rect.xMin + i, rect.yMin + j) != Color.black) return false;
                    }
                }
            }

            return true;
        }

        return false;
    }

    /// <summary>
    /// Returns a shuffled copy, so the input array is left as it is. Each position is swapped with
    /// an index from rand.Next(0, arr.Length - 1). Because only swaps are done, the copy always
    /// holds the same elements. Arrays of length 0 or 1 come back as plain copies.
    /// </summary>
    public static T[] ShuffleArray<T>(URandom rand, T[] arr)
    {
        var shuffled = (T[])arr.Clone();
        if (shuffled.Length <= 1)
        {
            return shuffled;
        }

        for (int i = 0; i < shuffled.Length; i++)
        {
            int randomIndex = rand.Next(0, arr.Length - 1);
            if (i != randomIndex)
            {
                var temp = shuffled[randomIndex];
                shuffled[randomIndex] = shuffled[i];
                shuffled[i] = temp;
            }
        }

        return shuffled;
    }

    /// <summary>
    /// Same swap scheme as ShuffleArray, applied to a new list copied from the input.
    /// </summary>
    public static List<T> ShuffleList<T>(URandom rand, List<T> list)
    {
        var shuffled = new List<T>(list);
        if (shuffled.Count <= 1)
        {
            return shuffled;
        }

        for (int i = 0; i < shuffled.Count; i++)
        {
            int randomIndex = rand.Next(0, list.Count - 1);
            if (i != randomIndex)
            {
                var temp = shuffled[randomIndex];
                shuffled[randomIndex] = shuffled[i];
                shuffled[i] = temp;
            }
        }

        return shuffled;
    }

    /// <summary>
    /// Copies the input into a new NativeList made with the given allocator and shuffles the copy.
    /// The input is neither changed nor disposed, and the caller owns the returned list and must
    /// dispose it.
    /// </summary>
    public static NativeList<T> ShuffleNativeList<T>(NativeList<T> nativeList, Allocator allocator, URandom uRand)
        where T : unmanaged
    {
        int count = nativeList.Length;
        NativeList<T> shuffledList = new NativeList<T>(count, allocator);

        // Copy the elements from the input list to the shuffled list using index-based access
        for (int i = 0; i < count; i++)
        {
            T item = nativeList[i];
            shuffledList.Add(item);
        }

        // Shuffle the elements in the shuffled list using the Fisher-Yates algorithm
        for (int i = count - 1; i > 0; i--)
        {
            // Each pass swaps position i with an index from uRand.Next(0, i), working from the end
            // of the list down to index 1.
            int j = uRand.Next(0, i);
            T temp = shuffledList[i];
            shuffledList[i] = shuffledList[j];
            shuffledList[j] = temp;
        }

        return shuffledList;
    }

    /// <summary>
    /// Shuffles the list in place with the same swap scheme as ShuffleList; lists of 0 or 1 items
    /// are left untouched.
    /// </summary>
    public static void Shuffle<T>(URandom rand, List<T> list)
    {
        if (list.Count <= 1)
        {
            return;
        }

        for (int i = 0; i < list.Count; i++)
        {
            int randomIndex = rand.Next(0, list.Count - 1);
            if (i != randomIndex)
            {
                var temp = list[randomIndex];
                list[randomIndex] = list[i];
                list[i] = temp;
            }
        }
    }

    /// <summary>
    /// Adds random offsets from rand.Next to the rect's origin, one for each axis, bounded by
    /// width-1 and height-1.
    /// </summary>
    public static Vector2Int RandomLocationInsideRect(URandom rand, RectInt rect)
    {
        var x = rand.Next(rect.width - 1);
        var y = rand.Next(rect.height - 1);
        return new Vector2Int(rect.x + x, rect.y + y);
    }

    /// <summary>
    /// Chooses count distinct positions by drawing from a pool of indices and removing each drawn
    /// index, so no element is picked twice. The result follows the order of the draws. Because the
    /// pool shrinks, count must not exceed locations.Count.
    /// </summary>
    public static List<T> RandomPick<T>(URandom rand, List<T> locations, int count)
    {
        List<int> selection = new List<int>();
        List<int> input = new List<int>(locations.Count);
        for (var i = 0; i < locations.Count; i++)
        {
            input.Add(i);
        }

        for (var i = 0; i < count; i++)
        {
            var random = rand.Next(0, input.Count - 1);
            selection.Add(input[random]);
            input.RemoveAt(random);
        }

        var picked = new List<T>();
        foreach (var i in selection)
        {
            picked.Add(locations[i]);
        }

        return picked;
    }

    /// <summary>
    /// Returns a permutation of 0..size-1. The buffer starts as the identity and is only ever
    /// changed by swaps, so each value appears exactly once.
    /// </summary>
    public static int[] CreateRandBuffer(int size, URandom rand)
    {
        var buffer = new int[size];

        for (int i = 0; i < buffer.Length; i++)
        {
            buffer[i] = i;
        }

        for (int i = 0; i < buffer.Length; i++)
        {
            int randomIndex = rand.Next(0, buffer.Length - 1);
            if (i != randomIndex)
            {
                var temp = buffer[randomIndex];
                buffer[randomIndex] = buffer[i];
                buffer[i] = temp;
            }
        }

        return buffer;
    }

    /// <summary>
    /// Short version of CreateRandBuffer. Both the loop counter and the values are short, so size
    /// must stay at or below short.MaxValue for the counter to reach the end and the indices to
    /// fit.
    /// </summary>
    public static short[] CreateRandBufferShort(int size, URandom rand)
    {
        var buffer = new short[size];
        for (short i = 0; i < buffer.Length; i++)
        {
            buffer[i] = i;
        }

        for (short i = 0; i < buffer.Length; i++)
        {
            int randomIndex = rand.Next(0, buffer.Length - 1);
            if (i != randomIndex)
            {
                var temp = buffer[randomIndex];
                buffer[randomIndex] = buffer[i];
                buffer[i] = temp;
            }
        }

        return buffer;
    }

    /// <summary>
    /// Visits every cell of a width by height area once, in random order. Each permutation value is
    /// split as (value % width, value / width) plus the offset, so with width 5, value 12 becomes
    /// (2,2). The permutation is built when enumeration starts and again on every new enumeration,
    /// drawing from rand each time.
    /// </summary>
    public static IEnumerable<Vector2Int> RandomIterateShort(int ofx, int ofy, int width, int height, URandom rand)
    {
        var bufferSize = width * height;
        var buffer = RGUtility.CreateRandBufferShort(bufferSize, rand);
        for (var i = 0; i < buffer.Length; i++)
        {
            var rx = buffer[i] % width;
            var ry = (buffer[i] / width);
            yield return new Vector2Int(rx + ofx, ry + ofy);
        }
    }

    /// <summary>
    /// Int-buffer version of RandomIterateShort, with no short size limit on the area.
    /// </summary>
    public static IEnumerable<Vector2Int> RandomIterate(int ofx, int ofy, int width, int height, URandom rand)
    {
        var bufferSize = width * height;
        var buffer = RGUtility.CreateRandBuffer(bufferSize, rand);
        for (var i = 0; i < buffer.Length; i++)
        {
            var rx = buffer[i] % width;
            var ry = (buffer[i] / width);
            yield return new Vector2Int(rx + ofx, ry + ofy);
        }
    }

    /// <summary>
    /// Decodes a permutation made earlier with the same width scheme, with no offset added. The
    /// length of the buffer alone sets how many cells are yielded.
    /// </summary>
    public static IEnumerable<Vector2Int> IterateWithShortBuffer(int width, int height, short[] buffer)
    {
        for (var i = 0; i < buffer.Length; i++)
        {
            var rx = buffer[i] % width;
            var ry = (buffer[i] / width);
            yield return new Vector2Int(rx, ry);
        }
    }

    /// <summary>
    /// Yields every cell of the rect column by column: x on the outer loop, y on the inner.
    /// </summary>
    public static IEnumerable<Vector2Int> IterateAllRectPositions(RectInt ri)
    {
        for (var i = ri.x; i < ri.x + ri.width; i++)
        {
            for (var j = ri.y; j < ri.y + ri.height; j++)
            {
                yield return new Vector2Int(i, j);
            }
        }
    }

    public static IEnumerable<Vector2Int> IterateAllPositions(int width, int height)
    {
        for (var i = 0; i < width; i++)
        {
            for (var j = 0; j < height; j++)
            {
                yield return new Vector2Int(i, j);
            }
        }
    }

    /// <summary>
    /// Allocates a width by height array with every element set to defaultValue.
    /// </summary>
    public static T[,] CreateBuffer<T>(int width, int height, T defaultValue)
    {
        var buffer = new T[width, height];
        for (var i = 0; i < width; i++)
        {
            for (var j = 0; j < height; j++)
            {
                buffer[i, j] = defaultValue;
            }
        }

        return buffer;
    }


    /// <summary>
    /// Breadth-first fill from startLocation across 4-connected pixels that equal fillColor. Each
    /// reached cell stores startValue plus its step count, so with startValue 0, neighbour (1,0) of
    /// (0,0) gets 1 and (2,0) gets 2. Because the queue is first in, first out, each cell keeps its
    /// shortest step count. Unreached cells and cells of another colour stay -1, and startLocation
    /// must lie inside the map.
    /// </summary>
    public static int[,] IncrementalFloodFill(Texture2D map, Color fillColor, Vector2Int startLocation, int startValue)
    {
        int[,] flood = RGUtility.CreateBuffer(map.width, map.height, -1);
        Queue<Vector2Int> nextLocations = new Queue<Vector2Int>();

        int maxWidth = map.width;
        int maxHeight = map.height;
        nextLocations.Enqueue(startLocation);
        // The start cell is seeded without checking its colour, so a fill can begin on a pixel
        // that does not match fillColor.
        flood[startLocation.x, startLocation.y] = startValue;
        Vector2Int nextLocation = Vector2Int.zero;

        while (nextLocations.Count > 0)
        {
            var seed = nextLocations.Dequeue();
            foreach (var direction in RGUtility.Directions4)
            {
                nextLocation = seed + direction;
                // The -1 test stops cells from being enqueued twice, which is what makes the loop
                // end.
                if (nextLocation.x >= 0 && nextLocation.x < maxWidth
                                        && nextLocation.y >= 0 && nextLocation.y < maxHeight
                                        && flood[nextLocation.x, nextLocation.y] == -1
                                        && map.GetPixel(nextLocation.x, nextLocation.y) == fillColor)
                {
                    flood[nextLocation.x, nextLocation.y] = (flood[seed.x, seed.y] + 1);
                    nextLocations.Enqueue(nextLocation);
                }
            }
        }

        return flood;
    }

    /// <summary>
    /// Seeds the maximum with buffer[0,0], so width and height must both be at least 1.
    /// </summary>
    public static int Max(int[,] buffer, int width, int height)
    {
        var max = buffer[0, 0];
        for (var i = 0; i < width; i++)
        {
            for (var j = 0; j < height; j++)
            {
                if (buffer[i, j] > max) max = buffer[i, j];
            }
        }

        return max;
    }

    /// <summary>
    /// Breadth-first search under aParent, including aParent itself, so the matching transform
    /// nearest the top is returned. Returns null when no name matches exactly.
    /// </summary>
    public static Transform FindDeepChild(Transform aParent, string aName)
    {
        var queue = new Queue<Transform>();
        queue.Enqueue(aParent);
        while (queue.Count > 0)
        {
            var c = queue.Dequeue();
            if (c.name == aName)
                return c;
            foreach (Transform t in c)
                queue.Enqueue(t);
        }

        return null;
    }

    /// <summary>
    /// Collects the (x, y) cells holding exactly value, scanning column by column.
    /// </summary>
    public static List<Vector2Int> FindElementsWithValue(int value, int[,] buffer, int width, int height)
    {
        var list = new List<Vector2Int>();
        for (var i = 0; i < width; i++)
        {
            for (var j = 0; j < height; j++)
            {
                if (buffer[i, j] == value)
                {
                    list.Add(new Vector2Int(i, j));
                }
            }
        }

        return list;
    }

    /// <summary>
    /// Packs each cell as (x, y, value) in a Vector3Int and keeps those that pass the predicate,
    /// then sorts them by value in ascending order. List.Sort is not stable, so the order among
    /// equal values is not fixed.
    /// </summary>
    public static List<Vector3Int> ListElementsWithValue(int[,] buffer, int width, int height,
        Predicate<Vector3Int> predicate)
    {
        var list = new List<Vector3Int>();
        var cache = Vector3Int.zero;
        for (var i = 0; i < width; i++)
        {
            for (var j = 0; j < height; j++)
            {
                cache.x = i;
                cache.y = j;
                cache.z = buffer[i, j];
                if (predicate.Invoke(cache))
                {
                    list.Add(cache);
                }
            }
        }

        // most inner candidate will be in last row
        list.Sort((va, vb) => va.z.CompareTo(vb.z));

        return list;
    }

    /// <summary>
    /// Random.Range with ints returns 0..99, so chancePer100 = 30 passes on rolls 0..29, which is
    /// 30 percent. At 100 or above it always passes, and at 0 or below it never does.
    /// </summary>
    public static bool Chance(float chancePer100)
    {
        var roll = UnityEngine.Random.Range(0, 100);
        return roll < chancePer100;
    }

    /// <summary>
    /// Float Random.Range includes both ends, so a chance of 1 passes on every roll except exactly
    /// 1.
    /// </summary>
    public static bool Chancef(float chance01)
    {
        var roll = UnityEngine.Random.Range(0f, 1f);
        return roll < chance01;
    }

    /// <summary>
    /// Picks a uniform index with an exclusive upper bound. An empty array gives default(T).
    /// </summary>
    public static T Pick<T>(T[] list)
    {
        if (list.Length == 0) return default(T);
        if (list.Length == 1) return list[0];
        var index = UnityEngine.Random.Range(0, list.Length);
        return list[index];
    }

    /// <summary>
    /// Weighted pick. The arrays must be the same length and the weights must sum to 1 within 1e-5.
    /// The roll is scaled to 0..1 and checked against running totals. For example, with weights
    /// {0.2, 0.5, 0.3} a roll of 60 becomes 0.6, misses the first band [0, 0.2] and lands in [0.2,
    /// 0.7], so it returns arrayValue[1].
    /// </summary>
    public static T Pick<T>(T[] arrayValue, float[] arrayPercentage)
    {
        if (arrayPercentage.Length != arrayValue.Length) throw new ArgumentOutOfRangeException(null, "random value array and random percentage array must be same length");

        if (Math.Abs(arrayPercentage.Sum() - 1) > 1e-5) throw new ArgumentOutOfRangeException(null, "random percentage array must have total value = 1");

        if (arrayValue.Length == 0) return default;

        if (arrayValue.Length == 1) return arrayValue[0];

        var roll = UnityEngine.Random.Range(0f, 100f);
        var offset = 0f;
        for (int i = 0; i < arrayPercentage.Length; i++)
        {
            if (roll / 100f <= arrayPercentage[i] + offset && roll / 100f >= offset)
            {
                return arrayValue[i];
            }

            offset += arrayPercentage[i];
        }

        throw new InvalidOperationException("Algorithm is wrong");
    }

    public static T Pick<T>(List<T> list)
    {
        if (list.Count == 0) return default(T);
        if (list.Count == 1) return list[0];
        var index = UnityEngine.Random.Range(0, list.Count);
        return list[index];
    }

    /// <summary>
    /// Like Pick(List), but also reports the chosen index. An empty list gives default with index
    /// 0, so index alone cannot tell an empty list from a pick at position 0.
    /// </summary>
    public static T Pick<T>(List<T> list, out int index)
    {
        if (list.Count == 0)
        {
            index = 0;
            return default;
        }

        if (list.Count == 1)
        {
            index = 0;
            return list[0];
        }

        var idx = UnityEngine.Random.Range(0, list.Count);
        index = idx;
        return list[idx];
    }

    public static T Pick<T>(NativeList<T> list) where T : unmanaged
    {
        if (list.Length == 0) return default(T);
        if (list.Length == 1) return list[0];
        var index = UnityEngine.Random.Range(0, list.Length);
        return list[index];
    }

    /// <summary>
    /// Like Pick(NativeList), but reports -1 as the index when the list is empty.
    /// </summary>
    public static T PickIndex<T>(NativeList<T> list, out int index) where T : unmanaged
    {
        if (list.Length == 0)
        {
            index = -1;
            return default(T);
        }

        if (list.Length == 1)
        {
            index = 0;
            return list[0];
        }

        index = UnityEngine.Random.Range(0, list.Length);
        return list[index];
    }

    /// <summary>
    /// Seeded pick using rand.Next(0, list.Count - 1). An empty list gives default(T).
    /// </summary>
    public static T Pick<T>(List<T> list, URandom rand)
    {
        if (list.Count == 0) return default(T);
        if (list.Count == 1) return list[0];
        var index = rand.Next(0, list.Count - 1);
        return list[index];
    }

    /// <summary>
    /// Draws numberPick items with replacement, so repeats are possible. An empty list yields
    /// numberPick default values, and a one-item list repeats that item. Throws when numberPick is
    /// zero or negative.
    /// </summary>
    public static List<T> Pick<T>(List<T> list, int numberPick, URandom rand)
    {
        if (numberPick <= 0)
        {
            throw new ArgumentOutOfRangeException();
        }

        var newList = new List<T>();
        if (list.Count == 0)
        {
            for (var i = 0; i < numberPick; i++)
            {
                newList.Add(default(T));
            }

            return newList;
        }

        if (list.Count == 1)
        {
            for (var i = 0; i < numberPick; i++)
            {
                newList.Add(list[0]);
            }

            return newList;
        }

        for (var i = 0; i < numberPick; i++)
        {
            var index = rand.Next(0, list.Count - 1);
            newList.Add(list[index]);
        }

        return newList;
    }

    /// <summary>
    /// Same picking as the List overload, but the input NativeList is disposed on every path that
    /// returns, so the caller must not use it afterwards. When numberPick is zero or negative the
    /// method throws before disposing.
    /// </summary>
    public static List<T> Pick<T>(NativeList<T> list, int numberPick, URandom rand) where T : unmanaged
    {
        if (numberPick <= 0)
        {
            throw new ArgumentOutOfRangeException();
        }

        var newList = new List<T>();
        if (list.Length == 0)
        {
            for (var i = 0; i < numberPick; i++)
            {
                newList.Add(default(T));
            }

            list.Dispose();
            return newList;
        }

        if (list.Length == 1)
        {
            for (var i = 0; i < numberPick; i++)
            {
                newList.Add(list[0]);
            }

            list.Dispose();
            return newList;
        }

        for (var i = 0; i < numberPick; i++)
        {
            var index = rand.Next(0, list.Length - 1);
            newList.Add(list[index]);
        }

        list.Dispose();
        return newList;
    }

    /// <summary>
    /// Shuffles the half-open range [from, to) and returns its first pickCount values, or fewer
    /// when the range is smaller. For example, from 0 and to 5 with pickCount 3 gives three
    /// distinct values from 0 to 4.
    /// </summary>
    public static List<int> RandomSelectValue(int from, int to, int pickCount, URandom rand)
    {
        var values = new List<int>();
        for (var i = from; i < to; i++)
        {
            values.Add(i);
        }

        RGUtility.Shuffle(rand, values);
        var count = Mathf.Min(pickCount, values.Count);
        return values.GetRange(0, count);
    }

    /// <summary>
    /// Shuffles into a Temp-allocated copy, which GetRange disposes. The caller's input list is not
    /// disposed and still belongs to the caller.
    /// </summary>
    public static List<T> RandomTake<T>(NativeList<T> nativeList, int count, URandom rand)
        where T : unmanaged
    {
        NativeList<T> shuffledList = ShuffleNativeList(nativeList, Allocator.Temp, rand);
        int takeCount = Mathf.Min(count, shuffledList.Length);
        return GetRange(shuffledList, takeCount);
    }

    /// <summary>
    /// Copies the first count items into a managed list, then disposes inputNativeList. Callers
    /// pass lists they no longer need.
    /// </summary>
    private static List<T> GetRange<T>(NativeList<T> inputNativeList, int count)
        where T : unmanaged
    {
        var length = inputNativeList.Length;
        int rangeCount = Mathf.Min(count, length);
        var rangedList = new List<T>(rangeCount);
        for (int i = 0; i < rangeCount; i++)
        {
            rangedList.Add(inputNativeList[i]);
        }

        inputNativeList.Dispose();
        return rangedList;
    }

    /// <summary>
    /// When count covers the whole list, a plain copy is returned unshuffled. Otherwise it returns
    /// the first count items of a shuffled copy, all distinct positions.
    /// </summary>
    public static List<T> RandomTake<T>(List<T> list, int count, URandom rand)
    {
        if (count >= list.Count)
        {
            return new List<T>(list);
        }

        int takeCount = Mathf.Min(count, list.Count);
        List<T> shuffled = ShuffleList(rand, list);
        return shuffled.GetRange(0, takeCount);
    }

    /// <summary>
    /// Writes the array one byte at a time through a BinaryWriter into the file at path.
    /// </summary>
    public static void WriteBytes(byte[] bytes, string path)
    {
        // Create truncates an existing file, so none of a longer old file's tail is kept.
        var stream = new FileStream(path, FileMode.Create, FileAccess.Write);
        var writer = new BinaryWriter(stream);
        for (int i = 0; i < bytes.Length; i++)
        {
            writer.Write(bytes[i]);
        }

        writer.Close();
        stream.Close();
    }

    /// <summary>
    /// Reads width*height little-endian 16-bit values in x-major order, x outer and y inner,
    /// matching BytesFrom2DCharArray. The array must hold at least width*height*2 bytes or the
    /// reader runs out of data.
    /// </summary>
    public static char[,] BytesTo2DCharArray(byte[] bytes, int width, int height)
    {
        var arr = new char[width, height];
        var reader = new BinaryReader(new MemoryStream(bytes));
        for (var x = 0; x < width; x++)
        {
            for (var y = 0; y < height; y++)
            {
                arr[x, y] = (char)reader.ReadInt16();
            }
        }

        reader.Close();
        return arr;
    }

    /// <summary>
    /// Writes each char as a 16-bit value in x-major order. ToArray still returns the data after
    /// the writer closes the stream.
    /// </summary>
    public static byte[] BytesFrom2DCharArray(char[,] arr, int width, int height)
    {
        var stream = new MemoryStream(width * height * 2);
        var writer = new BinaryWriter(stream);
        for (var x = 0; x < width; x++)
        {
            for (var y = 0; y < height; y++)
            {
                writer.Write((short)arr[x, y]);
            }
        }

        writer.Close();
        return stream.ToArray();
    }

    /// <summary>
    /// capacity only sizes the stream at the start; the output length is two bytes per char.
    /// </summary>
    public static byte[] BytesFrom2DChars(IEnumerable<char> charList, int capacity)
    {
        var stream = new MemoryStream(capacity);
        var writer = new BinaryWriter(stream);
        foreach (var c in charList)
        {
            writer.Write((short)c);
        }

        writer.Close();
        return stream.ToArray();
    }

    /// <summary>
    /// Checks only direct children and returns the first whose name starts with "Door_", using an
    /// ordinal comparison, or null when none does.
    /// </summary>
    public static GameObject FindDoorObject(GameObject tile)
    {
        for (var i = 0; i < tile.transform.childCount; i++)
        {
            if (tile.transform.GetChild(i).name.StartsWith("Door_", StringComparison.Ordinal))
                return tile.transform.GetChild(i).gameObject;
        }

        return null;
    }

    /// <summary>
    /// Checks only direct children for a name that starts with "Prop_" and contains "Door"
    /// anywhere.
    /// </summary>
    public static GameObject FindDoorObjectV2(GameObject tile)
    {
        for (var i = 0; i < tile.transform.childCount; i++)
        {
            if (tile.transform.GetChild(i).name.StartsWith("Prop_", StringComparison.Ordinal)
                && tile.transform.GetChild(i).name.Contains("Door"))
                return tile.transform.GetChild(i).gameObject;
        }

        return null;
    }

    /// <summary>
    /// Walks backwards so that DestroyImmediate, which removes a child at once, does not shift the
    /// children still to be visited. Destroy takes effect later in the frame, so childCount stays
    /// the same until then.
    /// </summary>
    public static void ClearChildren(Transform tr, bool immediately)
    {
        for (var i = tr.childCount - 1; i >= 0; i--)
        {
            if (immediately)
                GameObject.DestroyImmediate(tr.GetChild(i).gameObject);
            else
                GameObject.Destroy(tr.GetChild(i).gameObject);
        }
    }

    /// <summary>
    /// Visits children from last to first, so the action can remove the child it is given without
    /// skipping any other.
    /// </summary>
    public static void IterateChild(Transform tr, Action<Transform> action)
    {
        for (var i = tr.childCount - 1; i >= 0; i--)
        {
            action(tr.GetChild(i));
        }
    }

    /// <summary>
    /// Sets the layer on obj and then, depth first, on every descendant.
    /// </summary>
    public static void SetLayerRecursively(GameObject obj, int layer)
    {
        obj.layer = layer;
        for (var i = 0; i < obj.transform.childCount; i++)
        {
            SetLayerRecursively(obj.transform.GetChild(i).gameObject, layer);
        }
    }

    /// <summary>
    /// Negative rates are clamped to 0. The emission module struct writes straight through to the
    /// particle system, so no reassignment is needed.
    /// </summary>
    public static void SetEmissionRateOverTime(ParticleSystem ps, float rateOvertime)
    {
        if (rateOvertime < 0f)
        {
            rateOvertime = 0f;
        }

        var ps_em = ps.emission;
        ps_em.rateOverTime = new ParticleSystem.MinMaxCurve(rateOvertime);
    }

    /// <summary>
    /// Acts only when the module is enabled and in single-Gradient mode. It rebuilds the gradient
    /// from gradientMax's colour keys with every alpha key set to alpha, then assigns it as a
    /// single gradient.
    /// </summary>
    public static void SetAlphaColorOverLifetime(ParticleSystem ps, float alpha)
    {
        var _col = ps.colorOverLifetime;
        if (ps.colorOverLifetime.enabled)
        {
            if (_col.color.mode == ParticleSystemGradientMode.Gradient)
            {
                var gradient = _col.color.gradientMax;
                var alphaKeys = gradient.alphaKeys;
                var colorKeys = gradient.colorKeys;
                for (var i = 0; i < alphaKeys.Length; i++)
                {
                    alphaKeys[i].alpha = alpha;
                }

                var newGr = new Gradient();
                newGr.SetKeys(colorKeys, alphaKeys);
                _col.color = new ParticleSystem.MinMaxGradient(newGr);
            }
        }
    }

    /// <summary>
    /// Rescales size-over-lifetime key times by oldLifetime / newLifetime, which keeps the size
    /// changes at the same absolute ages. For example, old 2 and new 4 move a key at 0.5 to 0.25.
    /// Only the constant part of startLifetime is read as the old value.
    /// </summary>
    public static void ChangeLifetimeAndSizeOverLifetimeModule(ParticleSystem ps, float newLifetime)
    {
        var main = ps.main;

        var oldMinMaxCurveLifetime = main.startLifetime;
        var oldLifetime = oldMinMaxCurveLifetime.constant;
        main.startLifetime = newLifetime;
        var sizeOverLifetime = ps.sizeOverLifetime;
        var sizeCurveX = sizeOverLifetime.x.curve;
        var sizeCurveY = sizeOverLifetime.y.curve;
        var sizeCurveZ = sizeOverLifetime.z.curve;

        // Key times are captured here, before any curve is edited, and are used as the base for
        // the scaling below.
        var keyFramesX = sizeCurveX.keys.Select(keyframe => keyframe.time).ToArray();
        var keyFramesY = sizeCurveY.keys.Select(keyframe => keyframe.time).ToArray();
        var keyFramesZ = sizeCurveZ.keys.Select(keyframe => keyframe.time).ToArray();

        if (sizeOverLifetime.separateAxes)
        {
            var dupeCurveX = sizeOverLifetime.x.curve;
            var keyCurvesX = dupeCurveX.keys;
            for (var i = 0; i < keyCurvesX.Length; i++)
            {
                keyCurvesX[i].time = keyFramesX[i] * oldLifetime / newLifetime;
            }

            dupeCurveX.keys = keyCurvesX;
            sizeOverLifetime.x = new ParticleSystem.MinMaxCurve(sizeOverLifetime.x.curveMultiplier, dupeCurveX);

            var dupeCurveY = sizeOverLifetime.y.curve;
            var keyCurvesY = dupeCurveY.keys;
            for (var i = 0; i < keyCurvesY.Length; i++)
            {
                keyCurvesY[i].time = keyFramesY[i] * oldLifetime / newLifetime;
            }

            dupeCurveY.keys = keyCurvesY;
            sizeOverLifetime.y = new ParticleSystem.MinMaxCurve(sizeOverLifetime.y.curveMultiplier, dupeCurveY);

            var dupeCurveZ = sizeOverLifetime.z.curve;
            var keyCurvesZ = dupeCurveZ.keys;
            for (var i = 0; i < keyCurvesZ.Length; i++)
            {
                keyCurvesZ[i].time = keyFramesZ[i] * oldLifetime / newLifetime;
            }

            dupeCurveZ.keys = keyCurvesZ;
            sizeOverLifetime.z = new ParticleSystem.MinMaxCurve(sizeOverLifetime.z.curveMultiplier, dupeCurveZ);
        }
        else
        {
            // When axes are not separate, the curve is read from size but the key times come from
            // the x curve captured earlier, and the result is assigned to x.
            var dupeCurveX = sizeOverLifetime.size.curve;
            var keyCurves = dupeCurveX.keys;
            for (var i = 0; i < keyCurves.Length; i++)
            {
                keyCurves[i].time = keyFramesX[i] * oldLifetime / newLifetime;
            }

            dupeCurveX.keys = keyCurves;
            sizeOverLifetime.x = new ParticleSystem.MinMaxCurve(sizeOverLifetime.size.curveMultiplier, dupeCurveX);
        }
    }

    /// <summary>
    /// Looks only at a ParticleSystem on obj itself, not on its children.
    /// </summary>
    public static float GetMainParticleDuration(GameObject obj, float defaultDuration)
    {
        var particle = obj.GetComponent<ParticleSystem>();
        if (particle != null) return particle.main.duration;
        return defaultDuration;
    }

    /// <summary>
    /// Takes the constant colour of colorOverTrail and sets its alpha to 1 minus the argument, so
    /// 0.25 gives 0.75. The result is stored as a constant gradient.
    /// </summary>
    public static void SetTrailColor(ParticleSystem ps, float oneMinusAlpha)
    {
        var module = ps.trails;
        var col = module.colorOverTrail.color;
        col.a = 1 - oneMinusAlpha;
        module.colorOverTrail = new ParticleSystem.MinMaxGradient(col);
    }

    /// <summary>
    /// Returns color's alpha with another's RGB. Color is a struct, so neither argument changes.
    /// </summary>
    public static Color SwapRGB(Color color, Color another)
    {
        color.r = another.r;
        color.g = another.g;
        color.b = another.b;
        return color;
    }

    /// <summary>
    /// Scales HSV saturation by sat, e.g. 0.5 halves it. HSVToRGB takes no alpha, so the input
    /// alpha is not carried into the result.
    /// </summary>
    public static Color SaturatedColor(Color color, float sat)
    {
        float h, s, v;
        Color.RGBToHSV(color, out h, out s, out v);
        return Color.HSVToRGB(h, s * sat, v);
    }

    public static float4 ColorToFloat4(Color color)
    {
        return new float4(color.r, color.g, color.b, color.a);
    }

    public static bool InTriangle2D(Vector2 p, Vector2 p0, Vector2 p1, Vector2 p2)
    {
        // https://stackoverflow.com/questions/2049582/how-to-determine-if-a-point-is-in-a-2d-triangle
        var A = 1 / 2f * (-p1.y * p2.x + p0.y * (-p1.x + p2.x) + p0.x * (p1.y - p2.y) + p1.x * p2.y);
        // A is the signed area, and sign makes s and t positive inside the triangle for either
        // winding.
        var sign = A < 0 ? -1 : 1;
        var s = (p0.y * p2.x - p0.x * p2.y + (p2.y - p0.y) * p.x + (p0.x - p2.x) * p.y) * sign;
        var t = (p0.x * p1.y - p0.y * p1.x + (p0.y - p1.y) * p.x + (p1.x - p0.x) * p.y) * sign;

        // The strict comparisons make points on edges or vertices count as outside. A degenerate
        // triangle has A = 0, so s + t < 0 with both positive can never hold and the result is
        // false.
        return s > 0 && t > 0 && (s + t) < 2 * A * sign;
    }

    /// <summary>
    /// Moves the vertices so the bounds centre sits on the origin in X and Z. Y is left alone, or
    /// shifted down by the full bounds height when yOriginAtTop is set. For example, centre (2,1,3)
    /// with height 2 gives a shift of (-2,0,-3), or (-2,-2,-3) with the flag. The shift is returned
    /// so the caller can offset the object by it.
    /// </summary>
    public static Vector3 MakeCenterizedMeshXZ(Mesh mesh, bool yOriginAtTop)
    {
        // Bounds are recalculated first so the centre read below matches the current vertices.
        mesh.RecalculateBounds();
        var old = mesh.bounds;
        var shift = old.center * -1;
        shift.y = 0;
        if (yOriginAtTop)
        {
            shift.y = -old.size.y;
        }

        var vertices = mesh.vertices;
        // newOrigin =  center
        for (var i = 0; i < vertices.Length; i++)
        {
            vertices[i] += shift;
        }

        mesh.vertices = vertices;
        mesh.Optimize();
        mesh.RecalculateBounds();
        return shift;
    }

    /// <summary>
    /// Mesh.vertices returns a copy, so the shifted array has to be assigned back before the mesh
    /// changes.
    /// </summary>
    public static void TranslateMesh(Mesh mesh, Vector3 translation)
    {
        var vertices = mesh.vertices;
        for (var i = 0; i < vertices.Length; i++)
        {
            vertices[i] += translation;
        }

        mesh.vertices = vertices;
        mesh.Optimize();
        mesh.RecalculateBounds();
    }

    /// <summary>
    /// t must be a DateTime.Now.Ticks value taken when the job started; the difference is in
    /// 100-nanosecond ticks, which the TimeSpan converts.
    /// </summary>
    public static void LogBenchmark(string text, long t)
    {
        // diff in ms
        var diff = new System.TimeSpan(DateTime.Now.Ticks - t);
        Debug.Log("Job " + text + " performed in ms: " + diff.TotalMilliseconds.ToString("F8"));
    }

    /// <summary>
    /// Raycasts from the current mouse position through every raycaster the EventSystem knows about
    /// and reports any hit at all. It needs EventSystem.current to be set.
    /// </summary>
    public static bool IsPointerOverUIObject()
    {
        var eventDataCurrentPosition = new PointerEventData(EventSystem.current);
        eventDataCurrentPosition.position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        List<RaycastResult> results = new List<RaycastResult>();
        EventSystem.current.RaycastAll(eventDataCurrentPosition, results);
        return results.Count > 0;
    }

    /// Linearly interpolates between two points based on a given X.
    public static Vector2 IterpolateX(Vector2 pt, Vector2 linePt1, Vector2 linePt2)
    {
        // Projects pt.x onto the line through the two points, and also extends past them. For
        // example, (0,0) and (4,8) with pt.x = 1 give (1,2). When both points share x, lineX is 0
        // and the float division gives infinity or NaN.
        var diffX = pt.x - linePt1.x;
        var diffY = linePt2.y - linePt1.y;
        var lineX = linePt2.x - linePt1.x;
        var offsetY = diffY * (diffX / lineX);

        return new Vector2(pt.x, linePt1.y + offsetY);
    }

    /// <summary>
    /// Spreads count points evenly on a circle of the given radius in the XZ plane, from a random
    /// start angle. Each point is moved by up to a third of the spacing, so neighbours never swap
    /// order. For example, count 4 gives a 90-degree spacing with plus or minus 30 degrees of
    /// jitter. A count of 0 returns an empty list.
    /// </summary>
    public static List<Vector3> RandomPositionsAround(URandom rand, Vector3 pos, float radius, int count)
    {
        List<Vector3> list = new List<Vector3>();
        var step = 360f / count;
        var stepJitter = step / 3;
        var dir = Quaternion.Euler(0, rand.NextFloat(0, 360f), 0) * new Vector3(0, 0, 1);
        for (var i = 0; i < count; i++)
        {
            var jitterAngle = (i * step + rand.NextFloat(-stepJitter, stepJitter));
            var objPos = Quaternion.Euler(0, jitterAngle, 0) * dir;
            objPos = pos + objPos * radius;
            list.Add(objPos);
        }

        return list;
    }

    /// <summary>
    /// Fans dirAmount directions evenly across arc degrees around the Y axis, centred on mainDir.
    /// For example, an arc of 90 with 3 directions gives -45, 0 and +45 for indices 0, 1 and 2.
    /// With one direction or fewer, mainDir is returned unchanged.
    /// </summary>
    public static Vector3 SpreadedDirectionInArc(Vector3 mainDir, float arc, int dirIndex, int dirAmount)
    {
        if (dirAmount <= 1) return mainDir;
        var firstDirection = Quaternion.Euler(0, -arc / 2f, 0) * mainDir;
        var step = arc / (dirAmount - 1f);
        var nextDirection = Quaternion.Euler(0, step * dirIndex, 0) * firstDirection;
        return nextDirection;
    }

    /// <summary>
    /// Moves x and z each by a random float from 1 to radius with a random sign, so when radius is
    /// at least 1 each axis moves at least 1.
    /// </summary>
    public static Vector3 RandomPositionNearby(Vector3 pos, float radius)
    {
        pos.x += UnityEngine.Random.Range(1, radius) * (RGUtility.Chance(50) ? 1f : -1f);
        pos.z += UnityEngine.Random.Range(1, radius) * (RGUtility.Chance(50) ? 1f : -1f);
        return pos;
    }

    public static Vector3 RandomPositionNearby(Vector3 pos, float radius, float minDist)
    {
        // Integer Random.Range gives a whole-degree heading from 0 to 359, and the distance is a
        // float between minDist and radius.
        var dir = Quaternion.Euler(0, UnityEngine.Random.Range(0, 360), 0) * new Vector3(0, 0, 1);
        return pos + dir * UnityEngine.Random.Range(minDist, radius);
    }

    public static float NearestValue(List<float> collection, float givenValue)
    {
        int idx; // don't want that, but required
        return NearestValue(collection, givenValue, out idx);
    }

    public static float NearestValue(List<float> collection, float givenValue, out int idx)
    {
        float min; // don't want that, but required
        return NearestValue(collection, givenValue, out idx, out min);
    }

    /// <summary>
    /// Returns the value nearest givenValue, together with its index and distance. For example, {1,
    /// 5, 9} with 6 gives 5, index 1, distance 1. The strict comparison means the first of two
    /// equally near values wins. Null throws ArgumentNullException and an empty list throws
    /// ArgumentException.
    /// </summary>
    public static float NearestValue(List<float> collection, float givenValue, out int idx, out float min)
    {
        if (collection == null) // or whatever you want to do with null
        {
            throw new ArgumentNullException();
        }

        if (!collection.Any()) // or whatever you want to do with empty collections
        {
            throw new ArgumentException();
        }

        min = Math.Abs(collection[0] - givenValue);
        idx = 0;
        for (var i = 0; i < collection.Count; i++)
        {
            if (Math.Abs(collection[i] - givenValue) < min)
            {
                idx = i;
                min = Math.Abs(collection[i] - givenValue);
            }
        }

        return collection[idx];
    }

    /// <summary>
    /// Two ranges overlap when the gap between their centres is less than the sum of their
    /// half-lengths. Abs lets the endpoints come in either order. Touching ranges such as [0,2] and
    /// [2,4] have centres 2 apart and half-lengths that also sum to 2, so they do not count.
    /// </summary>
    public static bool IsRangeIntersect(float startA, float endA, float startB, float endB)
    {
        var cA = (startA + endA) / 2;
        var cB = (startB + endB) / 2;

        return Mathf.Abs(cA - cB) < ((Mathf.Abs(endA - startA) + Mathf.Abs(endB - startB)) / 2);
    }

    public static bool IsWithinRange(float start, float end, float value)
    {
        // Half-open test: start is included and end is not.
        return value >= start && value < end;
    }

    /// <summary>
    /// Each axis gets its own uniform value in plus or minus that axis's limit.
    /// </summary>
    public static Vector3 RandomJitter(Vector3 angleJitter)
    {
        return new Vector3(UnityEngine.Random.Range(-angleJitter.x, angleJitter.x),
            UnityEngine.Random.Range(-angleJitter.y, angleJitter.y), UnityEngine.Random.Range(-angleJitter.z, angleJitter.z));
    }

    /// <summary>
    /// Sums value for entries with the same itemStatID, keeping the order in which each ID first
    /// appears. For example, A:2, B:1, A:3 gives A:5, B:1. The summed entry is read out, changed
    /// and written back at its index.
    /// </summary>
    public static List<ItemPowerUp> MergePowerUps(List<ItemPowerUp> list)
    {
        List<ItemPowerUp> result = new List<ItemPowerUp>();
        foreach (var ipu in list)
        {
            var idx = result.FindIndex(x => x.itemStatID == ipu.itemStatID);
            if (idx != -1)
            {
                var old = result[idx];
                old.value += ipu.value;
                result[idx] = old;
            }
            else
            {
                result.Add(ipu);
            }
        }

        return result;
    }

    /// <summary>
    /// Same merge as the ItemPowerUp overload, keyed by powerupStatID.
    /// </summary>
    public static List<Powerup> MergePowerUps(List<Powerup> list)
    {
        List<Powerup> result = new List<Powerup>();
        foreach (var ipu in list)
        {
            var idx = result.FindIndex(x => x.powerupStatID == ipu.powerupStatID);
            if (idx != -1)
            {
                var old = result[idx];
                old.value += ipu.value;
                result[idx] = old;
            }
            else
            {
                result.Add(ipu);
            }
        }

        return result;
    }

    /// <summary>
    /// Converts through Color32 to bytes and writes six uppercase hex digits with no prefix and no
    /// alpha, so pure red gives "FF0000".
    /// </summary>
    public static string ColorToHex(Color col)
    {
        Color32 color = col;
        return color.r.ToString("X2") + color.g.ToString("X2") + color.b.ToString("X2");
    }

    /// <summary>
    /// Reads the first six characters as RR, GG and BB and sets alpha to 255. The string must have
    /// no prefix and at least six hex characters. For example, "FF8000" gives roughly (1, 0.502, 0,
    /// 1).
    /// </summary>
    public static Color HexToColor(string hex)
    {
        byte r = byte.Parse(hex.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
        byte g = byte.Parse(hex.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
        byte b = byte.Parse(hex.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
        Color color = new Color32(r, g, b, 255);

        return color;
    }
}
