using System;
using UnityEngine;

namespace NORDEVEX
{
    /// <summary>
    /// Key type used to tell bonus power-up sources apart through Equals.
    /// </summary>
    public abstract class BonusPowerUpRuntimeType: IEquatable<BonusPowerUpRuntimeType> 
    {
        /// <summary>
        /// Only Equals is overridden and not GetHashCode, so hash-based collections may treat equal
        /// keys as different.
        /// </summary>
        public abstract bool Equals(BonusPowerUpRuntimeType other);
    }
    
    public class BonusPowerUpRuntimeDynamicResolverType: BonusPowerUpRuntimeType
    {
        public DynamicPowerUpResolver dynamicPowerUpResolver;
        [HideInInspector]
        public InstancedItem instancedItem;

        public BonusPowerUpRuntimeDynamicResolverType(DynamicPowerUpResolver dynamicPowerUpResolver, InstancedItem instancedItem)
        {
            this.dynamicPowerUpResolver = dynamicPowerUpResolver;
            this.instancedItem = instancedItem;
        }
        
        public override bool Equals(BonusPowerUpRuntimeType other)
        {
            // Compares the resolver and the item by reference-style equality, not by content.
            return other is BonusPowerUpRuntimeDynamicResolverType typedOther &&
                   dynamicPowerUpResolver == typedOther.dynamicPowerUpResolver &&
                   instancedItem == typedOther.instancedItem;
        }
    }
    
    public class BonusPowerUpRuntimeCharacterPerkType: BonusPowerUpRuntimeType
    {
        public bool isPerk;
        public CharacterPerk.PerkType characterPerk;
        
        public BonusPowerUpRuntimeCharacterPerkType(bool isPerk, CharacterPerk.PerkType characterPerk)
        {
            this.isPerk = isPerk;
            this.characterPerk = characterPerk;
        }
        
        public override bool Equals(BonusPowerUpRuntimeType other)
        {
            // Equal when the type, the perk flag and the perk type all match.
            return other is BonusPowerUpRuntimeCharacterPerkType typedOther &&
                   isPerk == typedOther.isPerk &&
                   characterPerk == typedOther.characterPerk;
        }
    }
}
