using System;
using System.Collections.Generic;
using UnityEngine;
using VContainer;

namespace NORDEVEX
{
    /// <summary>
    /// Key type used to tell bonus power-up sources apart through Equals.
    /// </summary>
    public abstract class BonusPowerUpRuntimeType: IEquatable<BonusPowerUpRuntimeType> 
    {
        /// <summary>
        /// Each type hashes what its Equals compares, so equal keys meet in hash-based collections.
        /// </summary>
        public abstract bool Equals(BonusPowerUpRuntimeType other);

        public abstract override int GetHashCode();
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

        public override int GetHashCode() => HashCode.Combine(dynamicPowerUpResolver, instancedItem);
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

        public override int GetHashCode() => HashCode.Combine(isPerk, characterPerk);
    }

    /// <summary>
    /// Base for powerups whose value is computed from game state rather than fixed.
    /// </summary>
    public abstract class DynamicPowerUpResolver : ScriptableObject
    {
        public PowerUpStatID powerupStatID;
        public ItemStatID itemStatID;
        public float value;
        public bool resolverRuntime;

        /// <summary>
        /// used for recalculation of values when a item is removed from the grid.
        /// </summary>
        public bool removeBonusValueWhenSold;

        protected bool isTranslate;

        /// <summary>
        /// Convenience overload that pulls providers from the shared container, so
        /// CoreLifetimeScope.SharedContainer must be built before it is called.
        /// </summary>
        public virtual float Resolve(InstancedItem affectedInstancedItem, InstancedItem sourceInstancedItem)
        {
            var statProvider = CoreLifetimeScope.SharedContainer.Resolve<ICharacterStatProvider>();
            var moveProvider = CoreLifetimeScope.SharedContainer.Resolve<IHeroMovementProvider>();
            return Resolve(statProvider, moveProvider, affectedInstancedItem, sourceInstancedItem);
        }

        /// <summary>
        /// Core method to invoke the value update.
        /// </summary>
        public abstract float Resolve(ICharacterStatProvider statProvider, IHeroMovementProvider moveProvider, InstancedItem affectedInstancedItem, InstancedItem sourceInstancedItem);

        public abstract string GetDescription(PowerUpStatID powerUpStatID = PowerUpStatID.None);

        public virtual ItemTag ResolveDynamicTag()
        {
            return null;
        }

        /// <summary>
        /// The default grants no set bonus: it returns 0, gives effectiveness 0 and an empty
        /// category list, never null.
        /// </summary>
        public virtual int ResolveDynamicAddSetBonus(out float bonusEffectiveness, out List<ItemTag> affectCategories)
        {
            bonusEffectiveness = 0;
            affectCategories = new List<ItemTag>();
            return 0;
        }

        /// <summary>
        /// switch that indicates to the combination system that it should apply modifications to a stat provider
        /// </summary>
        public virtual bool ModifyCharacterStat => false;

        public bool IsTranslate => isTranslate;

        /// <summary>
        /// A switch that indicates to the combination system that it should apply modifications to a stat provider dynamically
        /// </summary>
        public virtual bool ModifyCharacterStatDynamically => false;

        /// <summary>
        /// Core method to invoke the value update.
        /// </summary>
        public virtual float ResolveCharacterStat(ICharacterStatProvider statProvider, IHeroMovementProvider moveProvider, InstancedItem affectedInstancedItem, InstancedItem sourceInstancedItem)
        {
            return 0f;
        }

        /// <summary>
        /// How should the effect work when the level starts
        /// </summary>
        public virtual void OnLevelStart(InstancedItem instancedItem)
        {
        }

        /// <summary>
        /// Subclasses that override ResolveDynamicAddSetBonus should also return true here.
        /// </summary>
        public virtual bool IsDynamicAddSetBonus => false;
    }
}
