/*
 * Checks the stat and set-bonus arithmetic: AddPowerup scaling and rounding, id-to-field lookups
 * with a bonus provider, TagBonusProvider counting tags across items and turning counts into
 * tiered bonuses scaled by item and perk effectiveness, and CharacterData perk queries. Small
 * builders make tags, items, tiers and characters as ScriptableObjects, and Apply runs UpdateBonus
 * before ApplyBonus on a fresh stat.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using K = NORDEVEX.CharacterPerk.PerkType;
using I = NORDEVEX.ItemStatID;
using P = NORDEVEX.PowerUpStatID;
using W = NORDEVEX.InventoryWeaponData;

namespace NORDEVEX.Tests;

/// <summary>A resolver as the character data or an item hands it in.</summary>
public class SetBonusResolver : DynamicPowerUpResolver
{
    /// <summary>
    /// gate is the return value of ResolveDynamicAddSetBonus, while bonus and tags come back
    /// through its out parameters as the effectiveness and the tags it covers.
    /// </summary>
    public int gate; public float bonus; public List<ItemTag> tags; public ItemTag dynamicTag;
    public override float Resolve(ICharacterStatProvider s, IHeroMovementProvider m, InstancedItem a, InstancedItem b) => 0;
    public override string GetDescription(P id = P.None) => "";
    public override ItemTag ResolveDynamicTag() => dynamicTag;
    public override bool IsDynamicAddSetBonus => true;
    public override int ResolveDynamicAddSetBonus(out float e, out List<ItemTag> t) { e = bonus; t = tags; return gate; }
}

public class StatTests : SceneTest
{
    /// <summary>
    /// A bonus provider that adds 3 to Damage only when asked for the perk bonus, and 0 for every
    /// other case.
    /// </summary>
    private class Bonus : IBonusPowerUpRuntimeProvider
    {
        public Dictionary<InstancedItem, DynamicPowerUpResolver> DynamicResolverRunTime => null;
        public void UpdateBonusTable(CharacterData d, CharacterStat s, bool r = false, IItemCollection c = null) { }
        public void ClearPowerUpBonus(CharacterStat s) { }
        public float GetBonusPowerUpRunTime(P id, bool perk) => id == P.Damage && perk ? 3 : 0;
    }

    /// <summary>
    /// Id and name are set alike, so the log names the tag by its id.
    /// </summary>
    internal static ItemTag Tag(string id, params PowerUpTuple[] setBonuses)
    {
        var tag = So<ItemTag>();
        (tag.Id, tag.name, tag.setBonuses) = (id, id, setBonuses.ToList());
        return tag;
    }

    internal static T Item<T>(params ItemTag[] tags) where T : InventoryItemData
    {
        var item = So<T>();
        (item.tags, item.metaTags, item.powerups) = (tags.ToList(), new(), new());
        return item;
    }

    /// <summary>
    /// increase raises the count this item adds to each of its tags and effectiveness scales its
    /// set bonus, as the UpdateBonus test traces.
    /// </summary>
    private static InstancedItem Inst(int increase, float effectiveness, params ItemTag[] tags) =>
        new(Item<InventoryItemData>(tags)) { IncreaseSetBonusData = new() { numberIncreaseBonus = increase, bonusEffectiveness = effectiveness } };

    /// <summary>
    /// hasSecondary is set only when a second id is given, so one-stat tiers leave powerup2 at
    /// None.
    /// </summary>
    private static PowerUpTuple Tier(P id, float value, P id2 = P.None, float value2 = 0) =>
        new() { powerup = new() { powerupStatID = id, value = value }, hasSecondary = id2 != P.None, powerup2 = new() { powerupStatID = id2, value = value2 } };

    private static CharacterData Character(params CharacterPerk[] perks)
    {
        var data = So<CharacterData>();
        data.perks = perks.ToList();
        return data;
    }

    /// <summary>
    /// A new CharacterStat each call keeps earlier results from adding up; UpdateBonus runs first
    /// so ApplyBonus sees the current counts.
    /// </summary>
    private static CharacterStat Apply(TagBonusProvider provider, CharacterData character, IEnumerable<InstancedItem> items, out int maxed)
    {
        var stat = new CharacterStat();
        provider.UpdateBonus(items);
        provider.ApplyBonus(character, stat, new(), out maxed);
        return stat;
    }

    private static float Add(CharacterStat stat, P id, float value, CharacterStatMod mod = null) =>
        stat.AddPowerup(new Powerup { powerupStatID = id, value = value }, mod ?? new()).maxHealthChange;

    /// <summary>
    /// Rounds to four decimals so products such as 4 × 1.8 compare equal despite float error.
    /// </summary>
    private static float R(float f) => System.MathF.Round(f, 4);

    [Fact]
    public void AddPowerup_ScalesRoundsAssigns_AndReportsMaxHealthChange()
    {
        var mod = new CharacterStatMod();
        mod.Add(P.Damage, 0.25f);
        mod.Add(P.Damage, 0.25f);
        mod.Add(P.Vitality, 1f);
        var stat = new CharacterStat { damage = 2, attackSpeed = 1, vitality = 15 };
        // The two Damage mods add to 0.5, so 10 becomes 15 and damage 2 ends at 17; AttackSpeed
        // has no mod and adds 10 to reach 11; only MaxHealthBouns and Vitality report a max-health
        // change, 20 and 5 × 2 = 10.
        Assert.Equal((0f, 0f, 20f, 10f), (Add(stat, P.Damage, 10, mod), Add(stat, P.AttackSpeed, 10, mod), Add(stat, P.MaxHealthBouns, 20, mod), Add(stat, P.Vitality, 5, mod)));
        // MaxHealth 145 is the base 100 plus the 20 bonus plus vitality 25, which is 15 + 10.
        Assert.Equal((17f, 11f, 145f), (stat.damage, stat.attackSpeed, stat.MaxHealth));

        foreach (var (id, v) in new[] { (P.Dash, 0.5f), (P.Revival, 1.5f), (P.GoldStart, 2.6f), (P.HealthPercentage, -25), (P.PierceDamage, 3), (P.PierceDamage, 5) })
            Add(stat, id, v);
        // Dash 0.5 ends at 0 and Revival 1.5 at 2, GoldStart 2.6 gives 3, HealthPercentage -25 is
        // stored as 0.25, and the second PierceDamage replaces the first instead of adding.
        Assert.Equal((0, 2, 3, 0.25f, 5f), (stat.dash, stat.revival, stat.goldStart, stat.healthPointPercentage, stat.pierceDamage));
        var before = CharacterStat.GetListStat(stat);
        Add(stat, P.CurseStatusData, 9);
        // CurseStatusData changes no listed stat.
        Assert.Equal(before, CharacterStat.GetListStat(stat));
    }

    [Fact]
    public void EachStatMod_ScalesItsOwnStat_AndIdsReadTheFieldTheyWrite()
    {
        foreach (P id in System.Enum.GetValues(typeof(P)))
        {
            var (stat, mod) = (new CharacterStat(), new CharacterStatMod());
            mod.Add(id, 1f);
            Add(stat, id, 1, mod);
            string name = stat.GetStatNameByID(id);
            if (name == null) continue;
            // A mod field turns non-zero only when the id has one, so that id's value of 1 is
            // doubled to 2; ids without a mod keep 1.
            float expected = typeof(CharacterStatMod).GetFields().Any(f => (float)f.GetValue(mod) != 0) ? 2 : 1;
            Assert.Equal(expected, stat.GetStatBaseByID(id));
            // The field named by GetStatNameByID must hold what GetStatBaseByID reads, so the name
            // and id mappings agree.
            Assert.Equal(expected, System.Convert.ToSingle(typeof(CharacterStat).GetField(name).GetValue(stat)));
        }
    }

    [Fact]
    public void GetStatByID_AddsProviderBonus_SetStatValue_CopyAndClone()
    {
        var stat = new CharacterStat { damage = 5, goldStart = 10, moveSpeed = 20, resourceGain = -50, expGain = 10, dashCooldownMod = -20 };
        // Each modifier reads as 1 plus the percentage: 20 gives 1.2, -50 gives 0.5, 10 gives 1.1
        // and -20 gives 0.8.
        Assert.Equal(new[] { 1.2f, 0.5f, 1.1f, 0.8f }, new[] { stat.MoveSpeedMod, stat.ResourceGainMod, stat.ExperienceGainMod, stat.DashCooldownMod }.Select(R));
        Assert.Equal(5f, stat.GetStatByID(P.Damage));
        stat.SetBonusProvider(new Bonus());
        // With the provider set, GetStatByID adds its perk bonus of 3 to 5, while GetStatBaseByID
        // stays at 5.
        Assert.Equal((8f, 5f), (stat.GetStatByID(P.Damage), stat.GetStatBaseByID(P.Damage)));
        stat.SetStatValue(P.Damage, 20, new() { damageMod = 0.5f });
        stat.SetStatValue(P.GoldStart, 4, new());
        // Damage has a field name while GoldStart maps to none.
        Assert.Equal((17f, 14, "damage", null), (stat.damage, stat.goldStart, stat.GetStatNameByID(P.Damage), stat.GetStatNameByID(P.GoldStart)));

        var copy = new CharacterStat();
        copy.CopyStats(stat);
        // Clone keeps the bonus provider, reading 17 + 3 = 20, while the CopyStats copy reads 17
        // without it.
        Assert.Equal((20f, 17f), (stat.Clone().GetStatByID(P.Damage), copy.GetStatByID(P.Damage)));
        var list = CharacterStat.GetListStat(stat);
        Assert.Equal(list, CharacterStat.GetListStat(copy));
        // The keys of the static GetListStat follow the order of the names the instance
        // GetListStat returns.
        Assert.Equal(stat.GetListStat(), list.Keys.ToList());
        Assert.Equal((17f, 100f), ((float)list["damage"], (float)list["maxHealthBase"]));
    }

    [Fact]
    public void UpdateBonus_CountsOwnAndDynamicTags_WithIncrease()
    {
        ItemTag a = Tag("A"), b = Tag("B"), c = Tag("C");
        var dynamic = Item<InventoryItemData>(b);
        var resolver = So<SetBonusResolver>();
        (resolver.dynamicTag, dynamic.nativeResolvers) = (b, new() { resolver });
        var provider = new TagBonusProvider(So<TagManifest>());
        provider.UpdateBonus(new[] { Inst(1, 0.5f, a, b), Inst(2, 0, a), new InstancedItem(dynamic) });
        // A counts 1 + 1 from the first item and 1 + 2 from the second, 5; B counts 1 + 1 from the
        // first and 2 from the dynamic item, its own tag plus the resolver's dynamic tag, 4.
        Assert.Equal((5, 4, 0), (provider.GetValue(a), provider.GetValue(b), provider.GetValue(c)));
        // Tag A reports the first item's effectiveness of 0.5; the second item's 0 does not
        // replace it.
        Assert.Equal((true, 0.5f, false), (provider.ContainTagIncreaseBonus(a, out var effectiveness), effectiveness, provider.ContainTagIncreaseBonus(c, out _)));
        provider.Clear();
        // Clear drops both the counts and the increase records.
        Assert.Equal((0, false), (provider.GetValue(a), provider.ContainTagIncreaseBonus(a, out _)));
    }

    [Fact]
    public void ApplyBonus_ScalesByItemPerkAndGlobalEffectiveness()
    {
        var a = Tag("A", Tier(P.Damage, 10), Tier(P.Armor, 4, P.Luck, 2));
        SetBonusResolver perkTag = So<SetBonusResolver>(), perkAll = So<SetBonusResolver>();
        (perkTag.gate, perkTag.bonus, perkTag.tags, perkAll.bonus) = (1, 0.2f, new() { a }, 0.1f);
        var character = Character(new() { perkType = K.PowerUpDynamicResolver, resolver = perkTag }, new() { perkType = K.DynamicConvertStatToStatResolver, resolver = perkAll },
            new() { perkType = K.PowerUpStatic, resolver = perkTag }, new() { perkType = K.PowerUpDynamicResolver, resolver = So<SetBonusResolver>() });
        var provider = new TagBonusProvider(So<TagManifest>());
        // Two plain items reach the first tier, Damage 10, and 13 is 10 × (1 + 0.2 + 0.1):
        // perkTag's 0.2 for tag A and perkAll's 0.1 for all tags; the PowerUpStatic perk reusing
        // perkTag and the blank resolver add nothing more.
        var stat = Apply(provider, character, new[] { Inst(0, 0, a), Inst(0, 0, a) }, out int maxed);
        Assert.Equal((0, 13f), (maxed, R(stat.damage)));
        // Neither item carries an increase, yet perkTag's gate on tag A registers one with
        // effectiveness 0.2.
        Assert.Equal((true, 0.2f), (provider.ContainTagIncreaseBonus(a, out var effectiveness), effectiveness));

        stat = Apply(provider, character, new[] { Inst(0, 0, a), Inst(1, 0.5f, a) }, out maxed);
        // The increase lifts the count to 3, the second and last tier, so damage is 0 and maxed is
        // 1; armor 7.2 and luck 3.6 are 4 and 2 times 1 + 0.2 + 0.1 + 0.5.
        Assert.Equal((1, 0f, 7.2f, 3.6f), (maxed, stat.damage, R(stat.armor), R(stat.luck)));
    }

    [Fact]
    public void SetBonusPastLastTier_ClampsToTheLastTier_InspectDoesNot()
    {
        ItemTag one = Tag("One", Tier(P.Damage, 10)), two = Tag("Two", Tier(P.Armor, 1), Tier(P.Armor, 5)), none = Tag("None");
        var items = Enumerable.Range(0, 4).Select(_ => Inst(0, 0, one, two, none)).Append(Inst(0, 0, one)).ToList();
        var provider = new TagBonusProvider(So<TagManifest>());
        // Two items give One a count of 2, its only tier, Damage 10 and maxed 1, and Two a count
        // of 2, its first tier, Armor 1; None has no tiers.
        var stat = Apply(provider, Character(), items.Take(2), out int maxed);
        Assert.Equal((1, 10f, 1f), (maxed, stat.damage, stat.armor));
        stat = Apply(provider, Character(), items, out maxed);
        // With five items One counts 5 and Two 4, both past their last tier, so both stay there:
        // Damage 10, Armor 5, maxed 2.
        Assert.Equal((2, 10f, 5f), (maxed, stat.damage, stat.armor));

        var log = Logged(() =>
        {
            provider.InspectBonuses();
            provider.UpdateBonus(items.Take(3));
            provider.InspectBonuses();
        });
        // Only one line appears across both inspections: none at counts 5 and 4, and at counts 3
        // and 3 a line for Two alone giving the raw count 3.
        Assert.StartsWith("SetBonus Two (ItemTag) count 3", Assert.Single(log.Split('\n', System.StringSplitOptions.RemoveEmptyEntries)));
    }

    [Fact]
    public void CharacterData_PerkChecks()
    {
        ItemTag sword = Tag("Sword"), bow = Tag("Bow");
        var character = Character(new() { perkType = K.PowerUpWeapon, weaponStatID = I.Damage, weaponCategory = sword, value = 5 },
            new() { perkType = K.PowerUpWeapon, weaponStatID = I.Damage, weaponCategory = bow, value = 9 }, new() { perkType = K.ForbidLifeSteal });
        W swordItem = Item<W>(sword), bowItem = Item<W>(bow);
        // The sword perk's 5 is returned for a sword; the bow item and the Range stat both report
        // false.
        Assert.Equal((true, 5f), (character.TryGetPerkPowerupBonus(I.Damage, new(swordItem), swordItem, out var v), v));
        Assert.Equal((false, false), (character.TryGetPerkPowerupBonus(I.Damage, new(bowItem), bowItem, out _),
            character.TryGetPerkPowerupBonus(I.Range, new(swordItem), swordItem, out _)));
        Assert.Equal((false, true, false), (character.ForbidRegenHealth, character.ForbidLifeSteal, character.HasOverhealBehavior));
        // HasPerk hands back the first perk of the type, perks[0], and null when none matches.
        Assert.Equal((true, character.perks[0]), (character.HasPerk(K.PowerUpWeapon, out var perk), perk));
        Assert.Equal((false, null), (character.HasPerk(K.OverhealBehavior, out perk), perk));

        var forbid = Character(new CharacterPerk { perkType = K.ForbidWeapon, forbidWeaponCategory = bow });
        var except = Character(new CharacterPerk { perkType = K.ForbidWeapon, exceptCategories = true, categories = new() { sword } });
        // ForbidWeapon with a category bars only that weapon category; with exceptCategories it
        // bars weapons outside the listed ones, while a plain item tagged bow stays usable.
        Assert.Equal((true, false, true, false, true), (forbid.CanUseItem(swordItem), forbid.CanUseItem(bowItem),
            except.CanUseItem(swordItem), except.CanUseItem(bowItem), except.CanUseItem(Item<InventoryItemData>(bow))));
    }
}
