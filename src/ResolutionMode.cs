/*
 * Aspect ratio modes. Res_16_10 is 0, so an unset field reads as 16:10.
 */
namespace NORDEVEX
{
    public enum ResolutionMode
    {
        Res_16_10 = 0,
        Res_16_9 = 1,
        Res_4_3 = 2,
        Res_5_3 = 3,
        Res_5_4 = 4
    }
}
