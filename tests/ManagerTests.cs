/*
 * Tests three modifier holders: BuffManager totals per buff kind keyed by source, DebuffManager
 * picks the strongest slow under timers, and GameModifierManager sums modifiers and raises change
 * events. Each test makes its own manager, so no state is shared between tests.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace NORDEVEX.Tests
{
    public class ManagerTests : SceneTest
    {
        [Fact]
        public void BuffManager_TotalsPerKind_ReplacesSameKey_AndListsPositiveTotalsOnly()
        {
            var buffs = new BuffManager();
            buffs.AddBuff(BuffManager.BuffID.Damage, 1, 0.2f);
            // Keys 1 and 2 are separate sources of the same kind, so their values add up to 0.5.
            buffs.AddBuff(BuffManager.BuffID.Damage, 2, 0.3f);
            buffs.AddBuff(BuffManager.BuffID.Speed, 1, -0.5f);
            Assert.Equal(0.5f, buffs[BuffManager.BuffID.Damage], 5);

            // Re-adding key 1 replaces its 0.2 with 0.7, giving 0.7 + 0.3.
            buffs.AddBuff(BuffManager.BuffID.Damage, 1, 0.7f);
            Assert.Equal(1.0f, buffs[BuffManager.BuffID.Damage], 5);

            buffs.RemoveBuff(BuffManager.BuffID.Damage, 2);
            Assert.Equal(0.7f, buffs[BuffManager.BuffID.Damage], 5);
            Assert.Equal(-0.5f, buffs[BuffManager.BuffID.Speed], 5);

            // Speed totals −0.5, which is not positive, so it is left out.
            var all = buffs.GetAllCurrentBuff();
            Assert.Equal(new[] { BuffManager.BuffID.Damage }, all.Keys.ToArray());
        }

        [Fact]
        public void DebuffManager_StrongestSlowWins_OffsetByMoveSpeedBonus()
        {
            var debuffs = new DebuffManager();
            debuffs.AddDebuff(DebuffID.Root, 2f);
            debuffs.AddDebuff(DebuffID.SpiderWeb, 2f);
            // Only the stronger slow counts: SpiderWeb's 0.65 beats Root's 0.5; the two are not
            // summed.
            Assert.Equal(0.65f, debuffs.SpeedMod, 5);

            debuffs.AddPowerupBonus(new Powerup { powerupStatID = PowerUpStatID.MoveSpeed, value = 20 }, 5f);
            // A move-speed bonus of 20 takes 0.2 off the slow.
            Assert.Equal(0.45f, debuffs.SpeedMod, 5);
        }

        [Fact]
        public void DebuffManager_ReaddingResetsTimer_AndUpdateDropsExpired()
        {
            var debuffs = new DebuffManager();
            debuffs.AddDebuff(DebuffID.SpiderWeb, 1f);
            debuffs.AddDebuff(DebuffID.Root, 3f);
            debuffs.Update(0.8f);
            // Re-adding SpiderWeb resets its timer to 1 s. Without the reset, it would expire in
            // the next update and SpeedMod would read 0.5.
            debuffs.AddDebuff(DebuffID.SpiderWeb, 1f);
            debuffs.Update(0.8f);
            Assert.Equal(0.65f, debuffs.SpeedMod, 5);

            debuffs.Update(0.3f);
            // SpiderWeb has now expired, leaving Root's 0.5; the update after that clears Root
            // too.
            Assert.Equal(0.5f, debuffs.SpeedMod, 5);
            debuffs.Update(2f);
            Assert.Equal(0f, debuffs.SpeedMod, 5);
        }

        [Fact]
        public void GameModifierManager_SumsPerModifier_AndRaisesEvents()
        {
            var manager = new GameObject("modifiers").AddComponent<GameModifierManager>();
            int events = 0;
            manager.eventModifierUpdated += () => events++;

            manager.AddModifer(Modifier.EnemyHealth, 1, 0.2f, ModifierType.Normal);
            manager.AddModifer(Modifier.EnemyHealth, 2, 0.3f, ModifierType.Normal);
            Assert.Equal(0.5f, manager.EnemyHealthModifier, 5);

            manager.RemoveModifier(Modifier.EnemyHealth, 1);
            manager.RemoveModifier(Modifier.EnemyHealth, 99);
            Assert.Equal(0.3f, manager.EnemyHealthModifier, 5);
            // Two adds and two removals produce three events.
            Assert.Equal(3, events);

            var difficulty = ScriptableObject.CreateInstance<DifficultyModifierData>();
            difficulty.enemyDamageModifier = 0.1f;
            difficulty.goldGainModifier = 0.25f;
            difficulty.experienceGainModifier = 0.5f;
            manager.AddDifficultyModifier(difficulty);
            // Adding the same difficulty twice does not stack: each value reads once.
            manager.AddDifficultyModifier(difficulty);
            Assert.Equal(0.1f, manager.EnemyDamageModifier, 5);
            Assert.Equal(0.25f, manager.GoldGainModifier, 5);
            Assert.Equal(0.5f, manager.ExperienceGainModifier, 5);
            Assert.Equal(0f, manager.EliteHealthModifier, 5);
            // The two difficulty calls raise 20 events between them. EliteHealth stays 0 because
            // the difficulty never sets it.
            Assert.Equal(3 + 20, events);
        }
    }
}
