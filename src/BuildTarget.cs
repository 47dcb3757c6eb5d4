/*
 * Distinguishes a Main build from a Demo build, with implicit values 0 and 1.
 */
namespace NORDEVEX
{
    public enum BuildTarget
    {
        Main,
        Demo
    }
}
