/*
 * Counts item tags across a set of items and turns those counts into set-bonus powerups on a
 * character's stats. UpdateBonus rebuilds the counts and per-tag booster values from the items.
 * ApplyBonus then adds the character's perk boosts, picks each qualifying tag's tier from that
 * ItemTag's setBonuses list, and feeds the scaled powerups into the CharacterStat.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace NORDEVEX
{
    public class TagBonusProvider
    {
        private TagManifest _tagManifest;

        // how many tags we have
        private Dictionary<ItemTag, int> _setCounter = new Dictionary<ItemTag, int>();

        // how many bonus applied to the tag
        private Dictionary<ItemTag, float> _tagIncreaseBonus = new Dictionary<ItemTag, float>();

        /// <summary>
        /// Holds the per-tag effectiveness added by character perks, with the next field holding
        /// the share applied to all tags. Both are filled by CheckCharacterPerk and reset only by
        /// Clear.
        /// </summary>
        private Dictionary<ItemTag, float> _tagIncreaseEffectiveness = new Dictionary<ItemTag, float>();
        private float _increaseEffectivenessGlobal = 0;

        public TagBonusProvider(TagManifest tagManifest)
        {
            _tagManifest = tagManifest;
        }

        public void Clear()
        {
            _setCounter.Clear();
            _tagIncreaseBonus.Clear();
            _tagIncreaseEffectiveness.Clear();
            _increaseEffectivenessGlobal = 0;
        }

        /// <summary>
        /// Clears all state first, perk contributions included, then walks each item's static tags
        /// and then its dynamic tags by the same rules; a tag in both lists counts twice for that
        /// item.
        /// </summary>
        public void UpdateBonus(IEnumerable<InstancedItem> items)
        {
            Clear();

            foreach (var item in items)
            {
                foreach (var tag in item.ItemData.tags)
                {
                    if (_setCounter.ContainsKey(tag))
                    {
                        // An item counts once plus its numberIncreaseBonus, so an item with
                        // numberIncreaseBonus 1 adds 2 to each of its tags.
                        _setCounter[tag] += 1 + item.IncreaseSetBonusData.numberIncreaseBonus;
                    }
                    else
                    {
                        _setCounter[tag] = 1 + item.IncreaseSetBonusData.numberIncreaseBonus;
                    }

                    // this item increase the bonus for others
                    if (item.IncreaseSetBonusData.numberIncreaseBonus > 0)
                    {
                        // The first booster for a tag sets the value even when it is zero; later
                        // boosters replace it only with a nonzero value, so the last nonzero one
                        // wins instead of the values adding up.
                        if (!_tagIncreaseBonus.ContainsKey(tag))
                        {
                            _tagIncreaseBonus[tag] = item.IncreaseSetBonusData.bonusEffectiveness;
                        }
                        else if (item.IncreaseSetBonusData.bonusEffectiveness != 0)
                        {
                            _tagIncreaseBonus[tag] = item.IncreaseSetBonusData.bonusEffectiveness;
                        }
                    }
                }

                // Dynamic tags follow the same counting and booster rules as the static tags
                // above.
                foreach (var tag in item.DynamicTags)
                {
                    if (_setCounter.ContainsKey(tag))
                    {
                        _setCounter[tag] += 1 + item.IncreaseSetBonusData.numberIncreaseBonus;
                    }
                    else
                    {
                        _setCounter[tag] = 1 + item.IncreaseSetBonusData.numberIncreaseBonus;
                    }

                    // this item increase the bonus for others
                    if (item.IncreaseSetBonusData.numberIncreaseBonus > 0)
                    {
                        if (!_tagIncreaseBonus.ContainsKey(tag))
                        {
                            _tagIncreaseBonus[tag] = item.IncreaseSetBonusData.bonusEffectiveness;
                        }
                        else if (item.IncreaseSetBonusData.bonusEffectiveness != 0)
                        {
                            _tagIncreaseBonus[tag] = item.IncreaseSetBonusData.bonusEffectiveness;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Call UpdateBonus first: CheckCharacterPerk adds perk boosts onto the stored values, so a
        /// second call without UpdateBonus or Clear in between adds them again. A tag seen fewer
        /// than two times gives nothing. maxedSetBonusesCount counts the tags that sit on their
        /// last tier.
        /// </summary>
        public void ApplyBonus(CharacterData characterData, CharacterStat characterStat, CharacterStatMod characterStatMod, out int maxedSetBonusesCount)
        {
            maxedSetBonusesCount = 0;

            CheckCharacterPerk(characterData);

            foreach (var tagEntry in _setCounter)
            {
                if (tagEntry.Value >= 2)
                {
                    // A count of two selects tier 0, three selects tier 1, and so on.
                    var bonusIndex = tagEntry.Value - 2;

                    // Counts beyond the last tier are clamped to it, a single tier included.
                    if (bonusIndex >= tagEntry.Key.setBonuses.Count && tagEntry.Key.setBonuses.Count > 0)
                    {
                        bonusIndex = tagEntry.Key.setBonuses.Count - 1;
                    }

                    // With 3 tiers, a count of 4 gives index 2 and is counted as maxed; with an
                    // empty list the index never equals -1, so nothing is counted.
                    if (bonusIndex == tagEntry.Key.setBonuses.Count - 1)
                    {
                        maxedSetBonusesCount++;
                    }

                    // Stops out-of-range indexes for empty lists.
                    if (bonusIndex < tagEntry.Key.setBonuses.Count)
                    {
                        var setBonus = tagEntry.Key.setBonuses[bonusIndex];
                        
                        // compute bonus with bonus increase effectiveness data
                        float bonusModifier = 0;

                        // The boost is the item booster value, plus the perk value for this tag,
                        // plus the global perk value, applied as a multiplier of 1 plus that sum.
                        // For example, 0.5 and 0.25 with no global value turn a powerup of 10 into
                        // 17.5.
                        if (_tagIncreaseBonus.ContainsKey(tagEntry.Key))
                        {
                            bonusModifier = _tagIncreaseBonus[tagEntry.Key];
                        }

                        if (_tagIncreaseEffectiveness.ContainsKey(tagEntry.Key))
                        {
                            bonusModifier += _tagIncreaseEffectiveness[tagEntry.Key];
                        }

                        bonusModifier += _increaseEffectivenessGlobal;
                        
                        characterStat.AddPowerup(new Powerup
                        {
                            powerupStatID = setBonus.powerup.powerupStatID,
                            value = setBonus.powerup.value * (1+bonusModifier),
                        }, characterStatMod);

                        // The secondary powerup gets the same multiplier.
                        if (setBonus.hasSecondary)
                        {
                            characterStat.AddPowerup(new Powerup
                            {
                                powerupStatID = setBonus.powerup2.powerupStatID,
                                value = setBonus.powerup2.value * (1+bonusModifier),
                            }, characterStatMod);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only perks that use the dynamic resolver with dynamic add-set-bonus enabled take part.
        /// The gate accepts a positive returned effectiveness or a positive bonus, but only the out
        /// bonus is added: to each listed tag, or to the global value when the list is null or
        /// empty.
        /// </summary>
        private void CheckCharacterPerk(CharacterData characterData)
        {
            foreach (var perk in characterData.perks)
            {
                if (perk.IsUsingDynamicPowerUpResolver)
                {
                    if (perk.resolver.IsDynamicAddSetBonus)
                    {
                        var bonusEffectiveness = perk.resolver.ResolveDynamicAddSetBonus(
                            out var bonus,
                            out var affectedTagList);
                        if (bonusEffectiveness > 0 || bonus > 0)
                        {
                            if (affectedTagList is not null && affectedTagList.Count > 0)
                            {
                                foreach (var tag in affectedTagList)
                                {
                                    if (_tagIncreaseEffectiveness.ContainsKey(tag))
                                    {
                                        _tagIncreaseEffectiveness[tag] += bonus;
                                    }
                                    else
                                    {
                                        _tagIncreaseEffectiveness[tag] = bonus;
                                    }
                                }
                            }
                            else
                            {
                                _increaseEffectivenessGlobal += bonus;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Logs each tag's tier as JSON without the clamping that ApplyBonus does, so counts past
        /// the last tier log nothing, and the logged values do not reflect any boosts.
        /// </summary>
        public void InspectBonuses()
        {
            foreach (var tagEntry in _setCounter)
            {
                if (tagEntry.Value >= 2)
                {
                    var bonusIndex = tagEntry.Value - 2;
                    if (bonusIndex < tagEntry.Key.setBonuses.Count)
                    {
                        var setBonus = tagEntry.Key.setBonuses[bonusIndex];
                        Debug.Log($"SetBonus {tagEntry.Key} count {tagEntry.Value} bonus {JsonUtility.ToJson(setBonus)}");
                    }
                }
            }
        }

        /// <summary>
        /// Returns the weighted count, or 0 for a tag that was not seen.
        /// </summary>
        public int GetValue(ItemTag tag)
        {
            _setCounter.TryGetValue(tag, out var value);
            return value;
        }

        /// <summary>
        /// Returns true when an item booster or a per-tag perk value exists for the tag, with their
        /// sum in bonusEffectiveness; the global perk value is left out.
        /// </summary>
        public bool ContainTagIncreaseBonus(ItemTag tag, out float bonusEffectiveness)
        {
            bonusEffectiveness = 0f;
            
            bool found = false;
            if (_tagIncreaseBonus.ContainsKey(tag))
            {
                bonusEffectiveness = _tagIncreaseBonus[tag];
                found = true;
            }

            if (_tagIncreaseEffectiveness.ContainsKey(tag))
            {
                bonusEffectiveness += _tagIncreaseEffectiveness[tag];
                found = true;
            }

            return found;
        }
    }
}
