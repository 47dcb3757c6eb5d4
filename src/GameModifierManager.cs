/*
 * Keeps additive gameplay modifiers keyed by modifier kind and a caller-chosen integer key, so
 * each source owns one value per kind and can later replace or remove it. Reading a property sums
 * every stored value of that kind on demand. Each change raises eventModifierUpdated so listeners
 * can read the totals again. A difficulty asset registers its whole set of values under its
 * instance ID.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace NORDEVEX
{
    public class GameModifierManager : MonoBehaviour
    {
        public event Action eventModifierUpdated;

        /// <summary>
        /// Holds at most one entry per (modifier, key) pair; a second add with the same pair
        /// overwrites the first.
        /// </summary>
        private readonly Dictionary<ModifierKey, ModifierEntry> _modifierDict = new();

        /// <summary>
        /// Dictionary key whose equality and hash both use only the modifier kind and the integer
        /// key.
        /// </summary>
        public struct ModifierKey : IEquatable<ModifierKey>
        {
            public ModifierKey(Modifier modifier, int key)
            {
                this.modifier = modifier;
                this.key = key;
            }

            public Modifier modifier;
            public int key;

            public static bool operator ==(ModifierKey lhs, ModifierKey rhs)
            {
                return lhs.modifier == rhs.modifier && lhs.key == rhs.key;
            }

            public static bool operator !=(ModifierKey lhs, ModifierKey rhs)
            {
                return !(lhs == rhs);
            }

            public bool Equals(ModifierKey other)
            {
                return modifier == other.modifier && key == other.key;
            }

            public override bool Equals(object obj)
            {
                if (obj is ModifierKey mk)
                {
                    return Equals(mk);
                }

                return false;
            }

            public override int GetHashCode()
            {
                return HashCode.Combine(((int)modifier), key);
            }
        }

        [Serializable]
        public struct ModifierEntry
        {
            public float value;
            /// <summary>
            /// Stored with the value but not read by Gather, which sums all entries the same way.
            /// </summary>
            public ModifierType modifierType;
        }

        public float EnemyHealthModifier => Gather(Modifier.EnemyHealth);
        public float EnemyDamageModifier => Gather(Modifier.EnemyDamage);
        public float EnemySpeedModifier => Gather(Modifier.EnemySpeed);
        public float EnemyAmountModifier => Gather(Modifier.EnemyAmount);
        public float EliteHealthModifier => Gather(Modifier.EliteHealth);
        public float EliteDamageModifier => Gather(Modifier.EliteDamage);
        public float EliteSpeedModifier => Gather(Modifier.EliteSpeed);
        public float BossHealthModifier => Gather(Modifier.BossHealth);
        public float BossDamageModifier => Gather(Modifier.BossDamage);
        public float BossSpeedModifier => Gather(Modifier.BossSpeed);
        public float GoldGainModifier => Gather(Modifier.GoldGain);
        public float ExperienceGainModifier => Gather(Modifier.ExperienceGain);

        /// <summary>
        /// Sums the values of every entry of the given kind, scanning the whole dictionary on each
        /// call, and returns 0 when none exist. For example, EnemyHealth entries 0.2 and 0.3 under
        /// two keys give 0.5.
        /// </summary>
        private float Gather(Modifier modifier)
        {
            var value = 0f;

            foreach (var (k, v) in _modifierDict)
            {
                if (k.modifier != modifier)
                {
                    continue;
                }

                value += v.value;
            }

            return value;
        }

        /// <summary>
        /// Inserts or replaces the entry and always raises the event, even when the value is
        /// unchanged.
        /// </summary>
        public void AddModifer(Modifier modifier, int key, float value, ModifierType modifierType)
        {
            var k = new ModifierKey(modifier, key);
            _modifierDict[k] = new ModifierEntry()
            {
                value = value,
                modifierType = modifierType,
            };
           
            eventModifierUpdated?.Invoke();
        }

        public void RemoveModifier(Modifier modifier, int key)
        {
            var k = new ModifierKey(modifier, key);
            
            // Returns without raising the event when the key is missing.
            if (!_modifierDict.ContainsKey(k)) return;
            
            _modifierDict.Remove(k);
            
            eventModifierUpdated?.Invoke();
        }

        /// <summary>
        /// Uses the asset's instance ID as the key, so adding the same asset again replaces its
        /// values instead of stacking them. Removing them takes a RemoveModifier call per kind with
        /// that ID. The elite kinds are not set here.
        /// </summary>
        public void AddDifficultyModifier(DifficultyModifierData modifierData)
        {
            var key = modifierData.GetInstanceID();
            AddModifer(Modifier.EnemyDamage, key, modifierData.enemyDamageModifier, ModifierType.Normal);
            AddModifer(Modifier.EnemyHealth, key, modifierData.enemyHealthModifier, ModifierType.Normal);
            AddModifer(Modifier.EnemySpeed, key, modifierData.enemySpeedModifier, ModifierType.Normal);
            AddModifer(Modifier.EnemyAmount, key, modifierData.enemyAmountModifier, ModifierType.Normal);
            AddModifer(Modifier.BossDamage, key, modifierData.bossDamageModifier, ModifierType.Normal);
            AddModifer(Modifier.BossHealth, key, modifierData.bossHealthModifier, ModifierType.Normal);
            AddModifer(Modifier.BossSpeed, key, modifierData.bossSpeedModifier, ModifierType.Normal);
            AddModifer(Modifier.GoldGain, key, modifierData.goldGainModifier, ModifierType.Normal);
            AddModifer(Modifier.ExperienceGain, key, modifierData.experienceGainModifier, ModifierType.Normal);
            
            // Raises the event a tenth time, after the nine raised by the AddModifer calls.
            eventModifierUpdated?.Invoke();
        }
    }
}
