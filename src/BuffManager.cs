/*
 * Keeps stat buffs from several sources, each stored under a buff kind plus an integer source key,
 * and caches one total per buff kind. AddBuff and RemoveBuff change the source dictionary. Any
 * real change then calls EmitBuffUpdated, which rebuilds the whole cached array by summing every
 * entry of each kind. Readers use the indexer or GetAllCurrentBuff. Both read only the cache, so
 * they see the totals from the last change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace NORDEVEX
{
    public class BuffManager
    {

        public enum BuffID
        {
            Damage,
            DamageTaken,
            Speed,
            ProjectSpeed,
            Cooldown
        }

        /// <summary>
        /// Dictionary key that pairs a buff kind with a source key, so one source can hold one
        /// value per kind. Equality and hashing use both fields.
        /// </summary>
        public struct BuffKey : IEquatable<BuffKey>
        {
            public BuffID buffID;
            public int key;

            public BuffKey(BuffID buffID, int key)
            {
                this.buffID = buffID;
                this.key = key;
            }

            public static bool operator ==(BuffKey lhs, BuffKey rhs) => lhs.buffID == rhs.buffID && lhs.key == rhs.key;
            public static bool operator !=(BuffKey lhs, BuffKey rhs) => !(lhs == rhs);

            public bool Equals(BuffKey other)
            {
                return buffID == other.buffID && key == other.key;
            }

            public override bool Equals(object obj)
            {
                return obj is BuffKey other && Equals(other);
            }

            public override int GetHashCode()
            {
                return HashCode.Combine((int)buffID, key);
            }
        }

        private readonly Dictionary<BuffKey, float> _buffDict = new Dictionary<BuffKey, float>();
        private readonly float[] _buffArray;

        private readonly BuffID[] _buffIDArray;

        public BuffID[] BuffIDArray => _buffIDArray;

        public BuffManager()
        {
            // The cache is sized to the largest enum value plus one, so each BuffID can index
            // _buffArray directly by its integer value.
            _buffIDArray = Enum.GetValues(typeof(BuffID)) as BuffID[];
            int maxBuffID = Enum.GetValues(typeof(BuffID)).Cast<int>().Max() + 1;
            _buffArray = new float[maxBuffID];
            System.Array.Clear(_buffArray, 0, _buffArray.Length);
        }

        /// <summary>
        /// Sums every stored value of one kind across all source keys by scanning the whole
        /// dictionary. For example, Damage entries 0.1 under key 1 and 0.2 under key 2 give 0.3.
        /// </summary>
        private float Gather(BuffID buffID)
        {
            float result = 0;

            foreach ((BuffKey key, float value) in _buffDict)
            {
                if (key.buffID == buffID)
                {
                    result += value;
                }
            }

            return result;
        }

        public void AddBuff(BuffID buffID, int key, float value)
        {
            var buffKey = new BuffKey(buffID, key);
            // A repeat call with the same key and a value within float.Epsilon of the stored one
            // changes nothing and skips the rebuild. A different value replaces the old one and
            // does not add to it.
            if (!_buffDict.ContainsKey(buffKey) || (_buffDict.ContainsKey(buffKey) && Math.Abs(_buffDict[buffKey] - value) > float.Epsilon))
            {
                _buffDict[buffKey] = value;
                EmitBuffUpdated();
            }
        }

        public void RemoveBuff(BuffID buffID, int key)
        {
            var buffKey = new BuffKey(buffID, key);
            if (_buffDict.ContainsKey(buffKey))
            {
                _buffDict.Remove(buffKey);
                EmitBuffUpdated();
            }
        }

        /// <summary>
        /// Clears the cache and then recomputes every kind from scratch, so totals never carry over
        /// from removed entries.
        /// </summary>
        private void EmitBuffUpdated()
        {
            System.Array.Clear(_buffArray, 0, _buffArray.Length);

            foreach (BuffID buffID in _buffIDArray)
            {
                _buffArray[(int) buffID] = Gather(buffID);
                
                if (_buffArray[(int) buffID] > 0)
                {
                    Debug.Log("BUFF "+buffID+" "+ _buffArray[(int) buffID]);
                }
            }
        }

        public float this[BuffID buffID] => _buffArray[(int) buffID];

        /// <summary>
        /// Returns only kinds whose cached total is above zero. Kinds with zero or negative totals
        /// are left out of the result.
        /// </summary>
        public Dictionary<BuffID, float> GetAllCurrentBuff()
        {
            var currentBuffs = new Dictionary<BuffID, float>();
            foreach (BuffID buffID in _buffIDArray)
            {
                if (_buffArray[(int) buffID] > 0)
                {
                    currentBuffs.Add(buffID, _buffArray[(int)buffID]);
                }
            }

            return currentBuffs;
        }
    }
}
