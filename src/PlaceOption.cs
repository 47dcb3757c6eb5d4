/*
 * A three-state option: None 0 is the default, then CannotAddDecor 1 and CanAddDecor 2.
 */
using System;
using Object = UnityEngine.Object;

namespace NORDEVEX
{
    [Serializable]
    public enum PlaceOption
    {
        None = 0,
        CannotAddDecor = 1,
        CanAddDecor = 2
    }
}
