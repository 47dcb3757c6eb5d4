/*
 * Stores damage shapes in a single byte, with implicit values from Sphere at 0 to CylinderBeam at
 * 3.
 */
namespace NORDEVEX
{
    public enum DamageShape : byte
    {
        Sphere,
        Box,
        Hemisphere,
        CylinderBeam
    }
}
