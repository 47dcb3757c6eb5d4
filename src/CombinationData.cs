using System;
using System.Collections.Generic;

namespace NORDEVEX
{
    [Serializable]
    public class CombinationRule
    {
        public GridMatchingMask mask;
        /// <summary>
        /// Switch that defines that does the effect land on the trigger or the target for the additional power. Default is the trigger and false means target
        /// </summary>
        public bool negate;
        public CombinationEffectType effectType;
        public List<CombinationTarget> targets;
        public List<CombinationTarget> exclusiveTargets;
        public bool modifyWeapons;
        public List<ItemPowerUp> itemPowerUps;
        public List<DynamicPowerUpResolver> itemDynamicPowerUps;
        public List<Powerup> powerUps;
        public EffectEveryFloorType effectEveryFloor;

        /// <summary>
        /// Method to evaluate of the combination rule matches the item provided
        /// </summary>
        /// <returns></returns>
        public bool Match(InstancedItem instancedItem)
        {
            if (exclusiveTargets != null && exclusiveTargets.Count > 0)
            {
                foreach (var t in exclusiveTargets)
                {
                    if (t.targetType == CombinationTarget.TargetType.Item &&
                        t.item == instancedItem.ItemData)
                        return false;
                    if (t.targetType == CombinationTarget.TargetType.Tag &&
                        t.tag != null &&
                        instancedItem.ItemData.HasTag(t.tag))
                        return false;
                }
            }

            foreach (var t in targets)
            {
                if (t.targetType == CombinationTarget.TargetType.Item &&
                    t.item == instancedItem.ItemData)
                    return true;
                if (t.targetType == CombinationTarget.TargetType.Tag &&
                    t.tag != null &&
                    instancedItem.ItemData.HasTag(t.tag))
                    return true;
            }

            return false;
        }
    }

    [Serializable]
    public class CombinationData
    {
        public List<CombinationRule> rules;
    }
}
