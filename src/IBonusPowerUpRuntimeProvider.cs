/*
 * Keeps runtime power-up bonuses. It holds a dictionary from instanced items to their resolvers
 * and methods to update or clear the bonus table on a CharacterStat. It also looks up a bonus by
 * stat ID, with or without perks.
 */
using System.Collections.Generic;

namespace NORDEVEX
{
    public interface IBonusPowerUpRuntimeProvider
    {
        Dictionary<InstancedItem, DynamicPowerUpResolver> DynamicResolverRunTime { get; }
        /// <summary>
        /// rebuildStat defaults to false and itemCollection to null when a caller omits them.
        /// </summary>
        void UpdateBonusTable(CharacterData characterData, CharacterStat characterStat, bool rebuildStat = false, IItemCollection itemCollection = null);
        void ClearPowerUpBonus(CharacterStat characterStat);
        float GetBonusPowerUpRunTime(PowerUpStatID powerUpStatID, bool containPerk);
    }
}
