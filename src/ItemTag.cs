/*
 * Data-only tag asset holding identity, numbering, visibility, roll and stat settings, optional
 * dynamic secondary damage and set bonuses. Its only logic is the Id property wrapping the
 * serialized _id field.
 */
using UnityEngine;
using System.Collections.Generic;

namespace NORDEVEX
{
    [CreateAssetMenu(fileName = "ItemTag", menuName = "Database/ItemTag")]
    public sealed class ItemTag : ScriptableObject
    {
        public string _id;
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public int value;
        public int maskValue;
        public bool forceVisible;
        public float rollChanceAdjustmentModifier;
        public bool isStatTag;
        public PowerUpStatID statID;
        public bool haveDynamicSecondaryDamage;
        public DynamicSecondaryDamageData dynamicSecondaryDamageData;

        public List<PowerUpTuple> setBonuses;

    }
}
