/*
 * Extension helpers convert between Unity vector types, step to grid neighbours, floor or round to
 * integer cells, and flatten positions onto the XZ ground plane. In that mapping a cell (x, y)
 * sits at world (x, 0, y). All of them are pure except RandomValue, which draws from Unity's
 * random generator. InstancedMaterialHelper fetches a renderer's own material copy only when first
 * needed and destroys it on Dispose.
 */
using UnityEngine;
using UnityEngine.Rendering;
using System;
using Unity.Mathematics;

public static class VectorExtensions
{
    public static Vector2Int TexSize(this Texture2D tex)
    {
        return new Vector2Int(tex.width, tex.height);
    }
    public static Vector2 GetXY(this Vector3 v)
    {
        return new Vector2(v.x, v.y);
    }

    public static Vector3 ToVector3(this Vector2 v)
    {
        return new Vector3(v.x, v.y, 0);
    }

    public static Vector2 ToVector2(this Vector2Int v)
    {
        return new Vector2(v.x, v.y);
    }

    public static Vector2Int ToVector2Int(this Vector3Int v)
    {
        return new Vector2Int(v.x, v.y);
    }

    public static Vector3Int ToVector3Int(this Vector2Int v, int z)
    {
        return new Vector3Int(v.x, v.y, z);
    }


    /// <summary>
    /// Neighbour steps treat +y as up, so LeftUp of (2, 3) is (1, 4).
    /// </summary>
    public static Vector2Int LeftUp(this Vector2Int v)
    {
        return v + new Vector2Int(-1, 1);
    }

    public static Vector2Int LeftDown(this Vector2Int v)
    {
        return v + new Vector2Int(-1, -1);
    }

    public static Vector2Int RightUp(this Vector2Int v)
    {
        return v + new Vector2Int(1, 1);
    }

    public static Vector2Int RightDown(this Vector2Int v)
    {
        return v + new Vector2Int(1, -1);
    }

    public static Vector2Int Left(this Vector2Int v)
    {
        return v + new Vector2Int(-1, 0);
    }

    public static Vector2Int Right(this Vector2Int v)
    {
        return v + new Vector2Int(1, 0);
    }

    public static Vector2Int Up(this Vector2Int v)
    {
        return v + new Vector2Int(0, 1);
    }

    public static Vector2Int Down(this Vector2Int v)
    {
        return v + new Vector2Int(0, -1);
    }

    /// <summary>
    /// Floors toward negative infinity, so (-0.5, 1.7) becomes (-1, 1), where a cast would give (0,
    /// 1); ToFloored below does the same.
    /// </summary>
    public static Vector2Int ToFlooredVector2Int(this Vector2 v)
    {
        return new Vector2Int(Mathf.FloorToInt(v.x), Mathf.FloorToInt(v.y));
    }

    public static Vector2Int ToFloored(this Vector2 v)
    {
        return new Vector2Int(Mathf.FloorToInt(v.x), Mathf.FloorToInt(v.y));
    }

    public static Vector3Int ToFloored(this Vector3 v)
    {
        return new Vector3Int(Mathf.FloorToInt(v.x), Mathf.FloorToInt(v.y), Mathf.FloorToInt(v.z));
    }

    /// <summary>
    /// Mathf.RoundToInt sends halves to the even integer, so 2.5 becomes 2 and 3.5 becomes 4.
    /// </summary>
    public static Vector3Int ToRounded(this Vector3 v)
    {
        return new Vector3Int(Mathf.RoundToInt(v.x), Mathf.RoundToInt(v.y), Mathf.RoundToInt(v.z));
    }

    /// <summary>
    /// World x and z become the 2D coordinate, and y is dropped.
    /// </summary>
    public static Vector2 PositionToCoordinate(this Vector3 v)
    {
        return new Vector2(v.x, v.z);
    }

    public static Vector3 ToPinnedY(this Vector3 v)
    {
        return new Vector3(v.x, 0, v.z);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    public static float3 toPinnedY(this float3 v)
    {
        return new float3(v.x, 0, v.z);
    }

    /// <summary>
    /// Snaps to a cell like PositionToFlooredCoordinate but stays a Vector3 with y = 0, so (1.7, 5,
    /// -0.2) gives (1, 0, -1).
    /// </summary>
    public static Vector3 SnapFlooredToXZPlane(this Vector3 v)
    {
        Vector3 result = v;
        result.y = 0;
        result.x = Mathf.FloorToInt(v.x);
        result.z = Mathf.FloorToInt(v.z);
        return result;
    }

    public static Vector2Int PositionToFlooredCoordinate(this Vector3 v)
    {
        return new Vector2(v.x, v.z).ToFloored();
    }

    /// <summary>
    /// Gives the centre of a cell in world space: (2, 3) becomes (2.5, 0, 3.5), which floors back
    /// to the same cell.
    /// </summary>
    public static Vector3 ToHalfPointValue(this Vector2Int v)
    {
        return new Vector3(v.x + 0.5f, 0, v.y + 0.5f);
    }

    public static int SumInt(this Vector3Int v)
    {
        return v.x + v.y + v.z;
    }

    public static Vector3Int SwappedYZ(this Vector3Int v)
    {
        // swap v.y and v.z
        return new Vector3Int(v.x, v.z, v.y);
    }

    public static Vector3 SwappedYZ(this Vector3 v)
    {
        // swap v.y and v.z
        return new Vector3(v.x, v.z, v.y);
    }

    /// <summary>
    /// x is the minimum and y the maximum, and the float Range may return either end.
    /// </summary>
    public static float RandomValue(this Vector2 v)
    {
        return UnityEngine.Random.Range(v.x, v.y);
    }
}


/// <summary>
/// Wraps a renderer so its per-renderer material copy is made only on first use and can be freed
/// later.
/// </summary>
public class InstancedMaterialHelper
{
    private Renderer _renderer;
    public InstancedMaterialHelper(Renderer renderer)
    {
        _renderer = renderer;
    }

    private Material _instancedMaterial;

    public Material InstancedMaterial
    {
        get
        {
            if (_instancedMaterial == null)
            {
                // Reading Renderer.material makes a copy for this renderer on first access;
                // caching it keeps the one reference that Dispose destroys.
                _instancedMaterial = _renderer.material;
            }
            return _instancedMaterial;
        }
    }

    /// <summary>
    /// Destroys the copy and clears the field, so a later InstancedMaterial read makes a fresh
    /// copy.
    /// </summary>
    public void Dispose()
    {
        if (_instancedMaterial != null)
        {
            GameObject.Destroy(_instancedMaterial);
            _instancedMaterial = null;
        }
    }
}
