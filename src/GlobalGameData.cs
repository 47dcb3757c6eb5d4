/*
 * Amounts of two materials, with a helper that formats them as a rich-text reward string using
 * sprite tags.
 */
using System;
using UnityEngine;
using UnityEngine.Serialization;

namespace NORDEVEX
{ 
    [Serializable]
    public class GlobalGameData
    {
        public int material1;
        public int material2;

        public bool IsNull()
        {
            // True only when both counts are zero. Negative counts make it false.
            return material1 == 0 && material2 == 0;
        }

        public string ToIcon()
        {
            bool validMaterial1 = material1 != 0;
            bool validMaterial2 = material2 != 0;
            string icon1 = validMaterial1 ? $"{material1} <sprite name=IconsRes_0>" : "";
            string icon2 = validMaterial2 ? $"{material2} <sprite name=IconsRes_1>" : "";

            // Example: 5 and 0 give "+5 <sprite name=IconsRes_0>". 5 and 3 join the two parts with
            // ", ". Two zeros give "". "+" appears only when a count is positive, so -3 and 0 give
            // "-3 <sprite name=IconsRes_0>".
            return (material1 > 0 || material2 > 0 ? "+" : "") + icon1 + (validMaterial1 && validMaterial2 ? ", " + icon2 : icon2);
        }
    }
}
