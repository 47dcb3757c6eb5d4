/*
 * Holds a character's numeric stats as public fields and changes them through powerups. AddPowerup
 * maps each PowerUpStatID to one field and adds the powerup value to it, either raw or scaled by a
 * matching CharacterStatMod factor, and reports how much MaxHealth moved. Reads go through
 * GetStatByID, which adds any runtime bonus from the provider set with SetBonusProvider to the
 * field value returned by GetStatBaseByID. SetStatValue combines the two: it reads the current
 * total and then adds the difference as an unscaled powerup. Reflection over public fields drives
 * copying and the name and value listings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace NORDEVEX
{
    /// <summary>
    /// Serializable, so Unity can store the public fields below inline in whatever asset or
    /// component holds a CharacterStat.
    /// </summary>
    [Serializable]
    public class CharacterStat
    {
        //Primary (primary resources and attributes)
        public float maxHealthBase = 100;

        // Secondary Stats (other stats)
        public float damage;
        /// <summary>
        /// meleePower, projectilePower and magicPower each grow by the powerup value times (1 +
        /// their own mod) in AddPowerup.
        /// </summary>
        public float meleePower;
        public float projectilePower;
        public float magicPower;
        public float attackSpeed;
        /// <summary>
        /// moveSpeed is a percentage read through MoveSpeedMod, and AddPowerup adds to it without
        /// any mod.
        /// </summary>
        public float moveSpeed;
        public float vitality;
        public float lifeSteal;
        public float recovery;
        public float armor;
        public float luck;
        public float critChance;
        public float critModifier;
        public float dodgeChance;
        public float range;
        public float knockback;
        public float resourceGain;
        public float expGain;
        /// <summary>
        /// revival, dash and the other int fields take float powerup values through
        /// Mathf.RoundToInt, so fractional values are rounded before they are added.
        /// </summary>
        public int revival;
        public int dash;
        public float healthGainPerFloor;
        public float vitalityGainPerFloor;
        public float itemPrice;
        public float pierce;
        public float enemySpeed;
        public float enemyAmount;
        public float areaOfEffect;
        public float eliteCount;
        public int attackNullifyCount;
        public int goldStart;
        public int barrelsBonus;
        /// <summary>
        /// Stored as a fraction and overwritten, not accumulated: a HealthPercentage powerup of 25
        /// or of -25 sets it to 0.25.
        /// </summary>
        public float healthPointPercentage;
        public float dashCooldownMod;
        public int freeRoll;
        public int weaponTierStartingBonus;
        public float consumableItemsPrice;
        public float pickupRange;
        public float bigger;
        /// <summary>
        /// AddPowerup assigns the PierceDamage value here rather than adding it, so the last such
        /// powerup wins.
        /// </summary>
        public float pierceDamage;
        public float maxDodgeBonus;
        public float energyShield;
        public float damageOverTimeBonus;
        public float preferredItemChanceBonus;

        // Dependent Stats
        public float MaxHealth
        {
            get
            {
                // Vitality adds flat health on top of the base, so 100 base with 15 vitality gives
                // 115 max health.
                return this.maxHealthBase + this.vitality;
            }
        }

        /// <summary>
        /// Turns a stat kept in percentage points into a multiplier: moveSpeed 20 gives 1.2 and
        /// moveSpeed -50 gives 0.5.
        /// </summary>
        public float MoveSpeedMod { get { return 1 + moveSpeed * 0.01f; } }
        public float ResourceGainMod { get { return 1 + resourceGain * 0.01f; } }
        public float ExperienceGainMod { get { return 1 + expGain * 0.01f; } }
        /// <summary>
        /// With dashCooldownMod at -25 this returns 0.75. The property has the same name as the
        /// field, so callers must choose between the raw points and the multiplier.
        /// </summary>
        public float DashCooldownMod { get { return 1 + dashCooldownMod * 0.01f; } }

        /// <summary>
        /// Source of runtime bonuses that GetStatByID adds on top of the stored fields. Because it
        /// is private, CopyStats does not copy it and the GetListStat methods do not list it. Clone
        /// does copy the reference.
        /// </summary>
        private IBonusPowerUpRuntimeProvider _bonusProvider;
        /// <summary>
        /// Passing null makes GetStatByID return only the stored field values.
        /// </summary>
        public void SetBonusProvider(IBonusPowerUpRuntimeProvider bonusPowerUpRuntimeProvider)
        {
            _bonusProvider = bonusPowerUpRuntimeProvider;
        }

        /// <summary>
        /// Overwrites every public field with the value from stats. The private bonus provider
        /// stays as it was, so a target keeps its own provider after a copy.
        /// </summary>
        public void CopyStats(CharacterStat stats)
        {
            // GetFields with no binding flags returns only public fields, which here means the
            // stat fields and not the properties or _bonusProvider.
            var fields = this.GetType().GetFields();
            for (int i = 0; i < fields.Length; i++)
            {
                fields[i].SetValue(this, fields[i].GetValue(stats));
            }
        }

        /// <summary>
        /// Builds a map from each public field name to its current value, read from the given
        /// instance.
        /// </summary>
        public static Dictionary<string, object> GetListStat(CharacterStat stats)
        {
            Dictionary<string, object> ret = new Dictionary<string, object>();
            var tempType = stats.GetType();
            var fields = tempType.GetFields();
            var listFields = tempType.GetFields().ToList<FieldInfo>();
            for (int i = 0; i < fields.Length; i++)
            {
                // Values are boxed, so int fields such as dash arrive as int and the rest as
                // float. Field names are unique, so Add cannot hit a duplicate key.
                ret.Add(fields[i].Name, fields[i].GetValue(stats));
            }
            return ret;
        }

        /// <summary>
        /// Returns just the public field names in the order reflection reports them, without
        /// values.
        /// </summary>
        public List<string> GetListStat()
        {
            List<string> ret = new List<string>();
            var fields = this.GetType().GetFields();
            for (int i = 0; i < fields.Length; i++)
            {
                ret.Add(fields[i].Name.ToString());
            }
            return ret;
        }

        /// <summary>
        /// Shallow copy: all fields, including the _bonusProvider reference, are copied, so the
        /// clone shares the same provider object.
        /// </summary>
        public CharacterStat Clone()
        {
            return (CharacterStat)this.MemberwiseClone();
        }

        /// <summary>
        /// Applies a single powerup to the matching field. Damage, the three power types, vitality,
        /// recovery, armor, critChance, dodgeChance, range, resourceGain, expGain, lifeSteal and
        /// areaOfEffect are scaled by (1 + the matching statMod factor). The other IDs add the raw
        /// value, round it to an int, or assign it. An ID with no case changes nothing and reports
        /// a maxHealthChange of 0.
        /// </summary>
        public PowerupApplyResult AddPowerup(Powerup powerup, CharacterStatMod statMod)
        {
            PowerupApplyResult ret = new PowerupApplyResult();
            // Taken before the switch so that the change in MaxHealth can be measured afterwards,
            // whether it comes from vitality or from maxHealthBase.
            float maxHealthBefore = MaxHealth;
            float targetValue = powerup.value;

            switch (powerup.powerupStatID)
            {
                case PowerUpStatID.Damage:
                    // Example: a value of 10 with damageMod 0.2 adds 10 × 1.2 = 12 to damage.
                    this.damage += targetValue * (1 + statMod.damageMod);
                    break;
                case PowerUpStatID.MeleePower:
                    this.meleePower += targetValue * (1 + statMod.meleePowerMod);
                    break;
                case PowerUpStatID.ProjectilePower:
                    this.projectilePower += targetValue * (1 + statMod.projectilePowerMod);
                    break;
                case PowerUpStatID.MagicPower:
                    this.magicPower += targetValue * (1 + statMod.magicPowerMod);
                    break;
                case PowerUpStatID.AttackSpeed:
                    // Attack speed ignores statMod, so a value of 5 always adds exactly 5.
                    this.attackSpeed += targetValue;
                    break;
                case PowerUpStatID.MoveSpeed:
                    this.moveSpeed += targetValue;
                    break;
                case PowerUpStatID.Vitality:
                    this.vitality += targetValue * (1 + statMod.vitalityMod);
                    break;
                case PowerUpStatID.Recovery:
                    this.recovery += targetValue * (1 + statMod.recoveryMod);
                    break;
                case PowerUpStatID.Armor:
                    this.armor += targetValue * (1 + statMod.armorMod);
                    break;
                case PowerUpStatID.Luck:
                    this.luck += targetValue;
                    break;
                case PowerUpStatID.CritChance:
                    this.critChance += targetValue * (1 + statMod.critChanceMod);
                    break;
                case PowerUpStatID.CritModifier:
                    this.critModifier += targetValue;
                    break;
                case PowerUpStatID.DodgeChance:
                    this.dodgeChance += targetValue * (1 + statMod.dodgeChanceMod);
                    break;
                case PowerUpStatID.Range:
                    this.range += targetValue * (1 + statMod.rangeMod);
                    break;
                case PowerUpStatID.Knockback:
                    this.knockback += targetValue;
                    break;
                case PowerUpStatID.ResourceGain:
                    this.resourceGain += targetValue * (1 + statMod.resourceGainMod);
                    break;
                case PowerUpStatID.ExperienceGain:
                    this.expGain += targetValue * (1 + statMod.expGainMod);
                    break;
                case PowerUpStatID.HealthGainPerFloor:
                    this.healthGainPerFloor += targetValue;
                    break;
                case PowerUpStatID.Dash:
                    // Mathf.RoundToInt rounds halves to the even integer: 1.6 adds 2, 2.5 adds 2
                    // and 3.5 adds 4.
                    this.dash += Mathf.RoundToInt(targetValue);
                    break;
                case PowerUpStatID.LifeSteal:
                    this.lifeSteal += targetValue * (1 + statMod.lifestealMod);
                    break;
                case PowerUpStatID.ItemPrice:
                    this.itemPrice += targetValue;
                    break;
                case PowerUpStatID.Pierce:
                    this.pierce += targetValue;
                    break;
                case PowerUpStatID.EnemySpeed:
                    this.enemySpeed += targetValue;
                    break;
                case PowerUpStatID.EnemyAmount:
                    this.enemyAmount += targetValue;
                    break;
                case PowerUpStatID.VitalityGainPerFloor:
                    this.vitalityGainPerFloor += targetValue;
                    break;
                case PowerUpStatID.AreaOfEffect:
                    this.areaOfEffect += targetValue * (1 + statMod.areaOfEffectMod);
                    break;
                case PowerUpStatID.EliteCount:
                    this.eliteCount += targetValue;
                    break;
                case PowerUpStatID.AttackNullifyCount:
                    this.attackNullifyCount += Mathf.RoundToInt(targetValue);
                    break;
                case PowerUpStatID.GoldStart:
                    this.goldStart += Mathf.RoundToInt(targetValue);
                    break;
                case PowerUpStatID.AdditionBarrelsCount:
                    this.barrelsBonus += Mathf.RoundToInt(targetValue);
                    break;
                case PowerUpStatID.Revival:
                    this.revival += Mathf.RoundToInt(targetValue);
                    break;
                case PowerUpStatID.HealthPercentage:
                    // Mathf.Abs throws away the sign, and the division turns percentage points
                    // into a fraction.
                    this.healthPointPercentage = Mathf.Abs(targetValue) / 100f;
                    break;
                case PowerUpStatID.MaxHealthBouns:
                    // Raising maxHealthBase raises MaxHealth by the same amount, and that amount
                    // comes back in maxHealthChange.
                    this.maxHealthBase += targetValue;
                    break;
                case PowerUpStatID.DashCooldown:
                    this.dashCooldownMod += targetValue;
                    break;
                case PowerUpStatID.FreeRoll:
                    this.freeRoll += Mathf.RoundToInt(targetValue);
                    break;
                case PowerUpStatID.weaponTierStartingBonus:
                    this.weaponTierStartingBonus += Mathf.RoundToInt(targetValue);
                    break;
                case PowerUpStatID.ConsumableItemsPrice:
                    this.consumableItemsPrice += targetValue;
                    break;
                case PowerUpStatID.PickupRange:
                    this.pickupRange += targetValue;
                    break;
                case PowerUpStatID.Bigger:
                    this.bigger += targetValue;
                    break;
                case PowerUpStatID.PierceDamage:
                    this.pierceDamage = targetValue;
                    break;
                case PowerUpStatID.MaxDodgeBonus:
                    this.maxDodgeBonus += targetValue;
                    break;
                case PowerUpStatID.EnergyShield:
                    this.energyShield += targetValue;
                    break;
                case PowerUpStatID.DamageOverTimeBonus:
                    this.damageOverTimeBonus += targetValue;
                    break;
            }
            // Example: a Vitality powerup of 10 with vitalityMod 0.5 adds 15 to vitality, so
            // maxHealthChange is 15. Stats that do not feed MaxHealth give 0.
            ret.maxHealthChange = MaxHealth - maxHealthBefore;
            return ret;
        }

        /// <summary>
        /// Sets a stat to the given value by applying the difference as a powerup, unscaled by the
        /// modifiers so the stat lands on the value.
        /// </summary>
        /// <param name="statID"></param>
        /// <param name="newValue"></param>
        public void SetStatValue(PowerUpStatID statID, float newValue, CharacterStatMod statMod)
        {
            // This reads the total, runtime bonus included. The stored field therefore ends up at
            // newValue minus the bonus, and a later GetStatByID returns newValue. Example: base 8
            // plus bonus 2 gives 10, so a target of 15 adds 5 and base becomes 13.
            var currentValue = GetStatByID(statID);
            var diff = newValue - currentValue;
            // A newly built CharacterStatMod is passed in place of the statMod argument, so any
            // scaling comes from that fresh object and not from the caller's modifiers.
            AddPowerup(new Powerup
            {
                powerupStatID = statID,
                value = diff,
            }, new CharacterStatMod());
        }

        /// <summary>
        /// Returns the stored field value plus the provider's runtime bonus for this ID. With no
        /// provider set, the bonus is 0.
        /// </summary>
        public float GetStatByID(PowerUpStatID statID)
        {
            // Both ?. and ?? are needed here: with no provider the call is skipped and null turns
            // into 0.
            return GetStatBaseByID(statID) + (_bonusProvider?.GetBonusPowerUpRunTime(statID, true) ?? 0);
        }

        /// <summary>
        /// Reads only the stored field, with no runtime bonus. Int fields are widened to float.
        /// </summary>
        public float GetStatBaseByID(PowerUpStatID statID)
        {
            switch (statID)
            {
                case PowerUpStatID.Damage:
                    return this.damage;
                case PowerUpStatID.MeleePower:
                    return this.meleePower;
                case PowerUpStatID.ProjectilePower:
                    return this.projectilePower;
                case PowerUpStatID.MagicPower:
                    return this.magicPower;
                case PowerUpStatID.AttackSpeed:
                    return this.attackSpeed;
                case PowerUpStatID.MoveSpeed:
                    return this.moveSpeed;
                case PowerUpStatID.Vitality:
                    return this.vitality;
                case PowerUpStatID.Recovery:
                    return this.recovery;
                case PowerUpStatID.Armor:
                    return this.armor;
                case PowerUpStatID.Luck:
                    return this.luck;
                case PowerUpStatID.CritChance:
                    return this.critChance;
                case PowerUpStatID.CritModifier:
                    return this.critModifier;
                case PowerUpStatID.DodgeChance:
                    return this.dodgeChance;
                case PowerUpStatID.Range:
                    return this.range;
                case PowerUpStatID.Knockback:
                    return this.knockback;
                case PowerUpStatID.ResourceGain:
                    return this.resourceGain;
                case PowerUpStatID.ExperienceGain:
                    return this.expGain;
                case PowerUpStatID.HealthGainPerFloor:
                    return this.healthGainPerFloor;
                case PowerUpStatID.Dash:
                    return this.dash;
                case PowerUpStatID.LifeSteal:
                    return this.lifeSteal;
                case PowerUpStatID.ItemPrice:
                    return this.itemPrice;
                case PowerUpStatID.Pierce:
                    return this.pierce;
                case PowerUpStatID.EnemySpeed:
                    return this.enemySpeed;
                case PowerUpStatID.EnemyAmount:
                    return this.enemyAmount;
                case PowerUpStatID.VitalityGainPerFloor:
                    return this.vitalityGainPerFloor;
                case PowerUpStatID.AreaOfEffect:
                    return this.areaOfEffect;
                case PowerUpStatID.EliteCount:
                    return this.eliteCount;
                case PowerUpStatID.AttackNullifyCount:
                    return this.attackNullifyCount;
                case PowerUpStatID.Bigger:
                    return this.bigger;
                case PowerUpStatID.PierceDamage:
                    return this.pierceDamage;
                case PowerUpStatID.MaxDodgeBonus:
                    return this.maxDodgeBonus;
                case PowerUpStatID.EnergyShield:
                    return this.energyShield;
                case PowerUpStatID.DamageOverTimeBonus:
                    return this.damageOverTimeBonus;

            }
            // Any ID with no case above, such as GoldStart or HealthPercentage, reads as 0 here
            // even if its field holds a value.
            return 0;
        }

        /// <summary>
        /// Maps an ID to the name of its backing field, which matches the keys that GetListStat
        /// produces.
        /// </summary>
        public string GetStatNameByID(PowerUpStatID statID)
        {
            switch (statID)
            {
                case PowerUpStatID.Damage:
                    return nameof(damage);
                case PowerUpStatID.MeleePower:
                    return nameof(meleePower);
                case PowerUpStatID.ProjectilePower:
                    return nameof(projectilePower);
                case PowerUpStatID.MagicPower:
                    return nameof(magicPower);
                case PowerUpStatID.AttackSpeed:
                    return nameof(attackSpeed);
                case PowerUpStatID.MoveSpeed:
                    return nameof(moveSpeed);
                case PowerUpStatID.Vitality:
                    return nameof(vitality);
                case PowerUpStatID.Recovery:
                    return nameof(recovery);
                case PowerUpStatID.Armor:
                    return nameof(armor);
                case PowerUpStatID.Luck:
                    return nameof(luck);
                case PowerUpStatID.CritChance:
                    return nameof(critChance);
                case PowerUpStatID.CritModifier:
                    return nameof(critModifier);
                case PowerUpStatID.DodgeChance:
                    return nameof(dodgeChance);
                case PowerUpStatID.Range:
                    return nameof(range);
                case PowerUpStatID.Knockback:
                    return nameof(knockback);
                case PowerUpStatID.ResourceGain:
                    return nameof(resourceGain);
                case PowerUpStatID.ExperienceGain:
                    return nameof(expGain);
                case PowerUpStatID.HealthGainPerFloor:
                    return nameof(healthGainPerFloor);
                case PowerUpStatID.Dash:
                    return nameof(dash);
                case PowerUpStatID.LifeSteal:
                    return nameof(lifeSteal);
                case PowerUpStatID.ItemPrice:
                    return nameof(itemPrice);
                case PowerUpStatID.Pierce:
                    return nameof(pierce);
                case PowerUpStatID.EnemySpeed:
                    return nameof(enemySpeed);
                case PowerUpStatID.EnemyAmount:
                    return nameof(enemyAmount);
                case PowerUpStatID.VitalityGainPerFloor:
                    return nameof(vitalityGainPerFloor);
                case PowerUpStatID.AreaOfEffect:
                    return nameof(areaOfEffect);
                case PowerUpStatID.EliteCount:
                    return nameof(eliteCount);
                case PowerUpStatID.AttackNullifyCount:
                    return nameof(attackNullifyCount);
                case PowerUpStatID.Bigger:
                    return nameof(bigger);
                case PowerUpStatID.PierceDamage:
                    return nameof(pierceDamage);
                case PowerUpStatID.EnergyShield:
                    return nameof(energyShield);
            }
            // IDs without a case return null, so callers have to handle a missing name.
            return null;
        }
    }
}
