/*
 * Asset type holding one shared float, made from the SharedParameter asset menu.
 */
using UnityEngine;

namespace NORDEVEX
{
    [CreateAssetMenu(menuName = "SharedParameter/FloatParameter")]
    public class SharedFloatParameter : SharedParameter<float>
    {
    
    }
}
