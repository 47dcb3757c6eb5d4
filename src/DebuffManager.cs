/*
 * Tracks timed debuffs and timed power-up bonuses and turns them into speed and cooldown
 * modifiers. Update counts timers down and removes expired entries. It recalculates only when
 * something expired. AddDebuff and AddPowerupBonus also recalculate when they add an entry.
 * SpeedMod and CooldownMod expose the cached results of CalculateStats.
 */
using System.Collections.Generic;
using UnityEngine;

namespace NORDEVEX
{
    public class DebuffManager
    {
        public class DebuffState
        {
            public DebuffID debuffID;
            public float remainTime;
        }

        public class DebuffStat
        {
            public float speedMod;
            public float cooldownMod;
        }

        public class PowerupBonus
        {
            public Powerup powerup;
            public float remainTime;
        }


        private List<DebuffState> debuffStates = new List<DebuffState>();

        private DebuffStat _debuffStat = new DebuffStat();

        private List<PowerupBonus> _powerupBonus = new List<PowerupBonus>();

        public List<PowerupBonus> PowerupBonusList => _powerupBonus;

        public float SpeedMod => _debuffStat.speedMod;
        public float CooldownMod => _debuffStat.cooldownMod;

        private void Reset()
        {
            _debuffStat.speedMod = 0;
            _debuffStat.cooldownMod = 0;
        }

        /// <summary>
        /// Both lists are walked backwards so RemoveAt does not skip the element that shifts into
        /// the freed slot. An entry expires once its remaining time reaches zero or below, so a
        /// zero duration ends on the next Update.
        /// </summary>
        public void Update(float deltaTime)
        {
            bool needRecalculate = false;
            for (int i = debuffStates.Count - 1; i >= 0; i--)
            {
                debuffStates[i].remainTime -= deltaTime;
                if (debuffStates[i].remainTime <= 0)
                {
                    debuffStates.RemoveAt(i);
                    needRecalculate = true;
                }
            }

            for (int i = _powerupBonus.Count - 1; i >= 0; i--)
            {
                _powerupBonus[i].remainTime -= deltaTime;
                if (_powerupBonus[i].remainTime <= 0)
                {
                    _powerupBonus.RemoveAt(i);
                    needRecalculate = true;
                }
            }

            if (needRecalculate)
            {
                CalculateStats();
            }
        }

        /// <summary>
        /// Each debuff kind is held at most once. Adding it again resets its timer to the new
        /// duration instead of stacking it. The set of kinds is unchanged then, so no recalculation
        /// is needed.
        /// </summary>
        public void AddDebuff(DebuffID debuffID, float duration)
        {
            DebuffState debuffState = debuffStates.Find(x => x.debuffID == debuffID);
            if (debuffState != null)
            {
                debuffState.remainTime = duration;
                return;
            }

            debuffStates.Add(new DebuffState() { debuffID = debuffID, remainTime = duration });
            CalculateStats();
        }

        /// <summary>
        /// Bonuses are never merged, so the same power-up added twice counts twice until each one
        /// expires.
        /// </summary>
        public void AddPowerupBonus(Powerup powerup, float duration)
        {
            _powerupBonus.Add(new PowerupBonus() {powerup = powerup, remainTime = duration});
            CalculateStats();
        }

        /// <summary>
        /// Adds the values of all active bonuses for the given stat. For example, two MoveSpeed
        /// bonuses of 10 and 15 give 25.
        /// </summary>
        public float GetPowerupBonus(PowerUpStatID statID)
        {
            float value = 0;
            for (int i = _powerupBonus.Count - 1; i >= 0; i--)
            {
                if (_powerupBonus[i].powerup.powerupStatID == statID)
                {
                    value += _powerupBonus[i].powerup.value;
                }
            }

            return value;
        }

        /// <summary>
        /// Each modifier takes the strongest matching debuff rather than a sum. For example, Root
        /// (0.5) together with SpiderWeb (0.65) gives a speedMod of 0.65. Only SwampDebuff sets
        /// cooldownMod, and power-ups do not change it.
        /// </summary>
        private void CalculateStats()
        {
            Reset();

            foreach (var state in debuffStates)
            {
                switch (state.debuffID)
                {
                    case DebuffID.Root:
                        _debuffStat.speedMod = Mathf.Max(_debuffStat.speedMod, 0.5f);
                        break;
                    case DebuffID.SpiderWeb:
                        _debuffStat.speedMod = Mathf.Max(_debuffStat.speedMod, 0.65f);
                        break;
                    case DebuffID.SwampDebuff:
                        _debuffStat.cooldownMod = Mathf.Max(_debuffStat.cooldownMod, 0.5f);
                        break;
                    case DebuffID.SlimeBossDebuff:
                        _debuffStat.speedMod = Mathf.Max(_debuffStat.speedMod, 0.25f);
                        break;
                    case DebuffID.PullDebuff:
                        _debuffStat.speedMod = Mathf.Max(_debuffStat.speedMod, 0.5f);
                        break;
                }
            }

            // The MoveSpeed bonus is read as a percentage and subtracted, and the result is capped
            // at 1. For example, 0.65 minus 20/100 gives 0.45. No lower bound applies, so a large
            // bonus can make speedMod negative.
            _debuffStat.speedMod = Mathf.Min(_debuffStat.speedMod - (GetPowerupBonus(PowerUpStatID.MoveSpeed) / 100), 1);
        }

        public object UpdateValue(object value, string nameVariable)
        {
            return value;
        }

        /// <summary>
        /// CalculateStats is not called here, so SpeedMod keeps its last computed value until the
        /// next recalculation.
        /// </summary>
        public void ClearDeBuff()
        {
            _powerupBonus.Clear();
        }
    }
}
