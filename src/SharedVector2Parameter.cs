/*
 * Asset type holding one shared Vector2, made from the SharedParameter asset menu.
 */
using UnityEngine;

namespace NORDEVEX
{
    [CreateAssetMenu(menuName = "SharedParameter/Vector2Parameter")]
    public class SharedVector2Parameter : SharedParameter<Vector2>
    {

    }
}
