/*
 * Gives the rotation that turns from into to: Diff(to, from) * from equals to.
 */
using UnityEngine;

public static class QuaternionExtensions
{
    /// <summary>
    /// fromからtoへの差を返す。
    /// とりあえずEulerAngleは使わないことにした
    /// </summary>
    public static Quaternion Diff(this Quaternion to, Quaternion from)
    {
        return to * Quaternion.Inverse(from);
    }
}
