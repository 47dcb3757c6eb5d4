/*
 * None 0 is the default. The shapes step by tens: Sword1 2, Axe1 10, Greatsword1 20, Scythe1 30.
 */
using System;
using UnityEngine;

namespace NORDEVEX
{
    [Serializable]
    public enum SplineShapeID
    {
        None = 0,
        CrescentBlade = 1,
        Sword1 = 2,
        
        Axe1 = 10,
        Greatsword1 = 20,
        
        Scythe1 = 30,
    }
}
