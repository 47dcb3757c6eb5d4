/*
 * Names game layer indices and sets one GameObject's layer by index; children keep theirs.
 */
using UnityEngine;

public class LayerControl
{
    public enum Layers
    {
        Default = 0,
        UI = 5,
        Combat = 6,
        CombatTransition = 7,
    }

}

public static class RGObjectExtensions
{
    public static void SetLayer(this GameObject go, int layer)
    {
        go.layer = layer;
    }
}
