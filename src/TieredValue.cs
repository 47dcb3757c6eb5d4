/*
 * Serializable data holders that attach a value to an ItemRarity tier, in float, int, stat-keyed
 * and scaled forms, plus a CustomDesType entry whose duration hasDuration marks as used. Nothing
 * here reads or checks the values.
 */
namespace NORDEVEX
{
    [System.Serializable]
    public class TieredValue
    {
        public ItemRarity tier;
        public float value;
    }

    [System.Serializable]
    public class TieredValueInt
    {
        public ItemRarity tier;
        public int value;
    }

    [System.Serializable]
    public class KeyedTieredValue
    {
        public ItemRarity tier;
        public ItemStatID itemStatID;
        public float value;
    }

    [System.Serializable]
    public class TieredBlockValue
    {
        public ItemRarity tier;
        public float value;
        public float scale;
        public PowerUpStatID scaleID;
    }

    [System.Serializable]
    public class CustomDesData
    {
        public CustomDesType type;
        public float value;
        public float duration;
        public bool hasDuration;
    }
}
