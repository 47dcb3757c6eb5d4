/*
 * Accumulates per-stat modifier totals. Add routes a power-up stat ID to its matching field and
 * adds the value, so repeated calls sum: adding 5 and then 3 to Damage leaves damageMod at 8.
 * Stats with no field here, such as attack speed, move speed or luck, are listed and ignored, and
 * any ID not named in the switch also falls through without effect.
 */
using UnityEngine;

namespace NORDEVEX
{
    [System.Serializable]
    public class CharacterStatMod
    {
        /// <summary>
        /// Each field starts at 0 and changes only through Add or direct assignment.
        /// </summary>
        public float damageMod;
        public float meleePowerMod;
        public float projectilePowerMod;
        public float magicPowerMod;
        public float vitalityMod;
        public float recoveryMod;
        public float armorMod;
        public float critChanceMod;
        public float dodgeChanceMod;
        public float lifestealMod;
        public float rangeMod;
        public float resourceGainMod;
        public float expGainMod;
        public float areaOfEffectMod;

        /// <summary>
        /// Negative values subtract, so a penalty lowers the total; nothing clamps the result.
        /// </summary>
        public void Add(PowerUpStatID perkPowerupStatID, float perkValue)
        {
            switch(perkPowerupStatID)
            {
                case PowerUpStatID.Damage:
                    damageMod += perkValue;
                    break;
                case PowerUpStatID.MeleePower:
                    meleePowerMod += perkValue;
                    break;
                case PowerUpStatID.ProjectilePower:
                    projectilePowerMod += perkValue;
                    break;
                case PowerUpStatID.MagicPower:
                    magicPowerMod += perkValue;
                    break;
                case PowerUpStatID.Vitality:
                    vitalityMod += perkValue;
                    break;
                case PowerUpStatID.Recovery:
                    recoveryMod += perkValue;
                    break;
                case PowerUpStatID.Armor:
                    armorMod += perkValue;
                    break;
                case PowerUpStatID.CritChance:
                    critChanceMod += perkValue;
                    break;
                case PowerUpStatID.DodgeChance:
                    dodgeChanceMod += perkValue;
                    break;
                case PowerUpStatID.LifeSteal:
                    lifestealMod += perkValue;
                    break;
                case PowerUpStatID.Range:
                    rangeMod += perkValue;
                    break;
                case PowerUpStatID.ResourceGain:
                    resourceGainMod += perkValue;
                    break;
                case PowerUpStatID.ExperienceGain:
                    expGainMod += perkValue;
                    break;
                case PowerUpStatID.AreaOfEffect:
                    areaOfEffectMod += perkValue;
                    break;
                // These IDs have no modifier field, so their value is dropped instead of stored.
                case PowerUpStatID.AttackSpeed:
                case PowerUpStatID.MoveSpeed:
                case PowerUpStatID.Luck:
                case PowerUpStatID.Knockback:
                case PowerUpStatID.HealthGainPerFloor:
                case PowerUpStatID.Dash:
                case PowerUpStatID.ItemPrice:
                case PowerUpStatID.Pierce:
                case PowerUpStatID.EnemySpeed:
                case PowerUpStatID.EnemyAmount:
                case PowerUpStatID.VitalityGainPerFloor:
                    break;
            }
            
        }
    }
}
