/*
 * Checks inventory item data and its helpers: grid footprints and rotation, tiered value lookups,
 * damage formatting, tier settings, tags and combination rules, item filters, the item manifest,
 * power-up stat metadata and runtime bonus keys. Objects come from the helper factories Item, Tag
 * and So. Single-letter aliases name the long types. Each test builds its own objects; the only
 * shared value is the static order in Dirs.
 */
using System.Collections.Generic;
using System.Linq;
using NORDEVEX.Collector;
using UnityEngine;
using Xunit;
using static NORDEVEX.Tests.StatTests;
using D = NORDEVEX.InventoryItemData;
using I = NORDEVEX.ItemStatID;
using K = NORDEVEX.CharacterPerk.PerkType;
using P = NORDEVEX.PowerUpStatID;
using W = NORDEVEX.InventoryWeaponData;
using R = NORDEVEX.ItemRarity;
using T = NORDEVEX.CombinationTarget.TargetType;
using V = UnityEngine.Vector2Int;

namespace NORDEVEX.Tests;

public class ItemTests : SceneTest
{
    /// <summary>
    /// Each entry is a quarter turn on from the one before, matching the expected angles 0, 90, 180
    /// and 270.
    /// </summary>
    private static readonly Dir[] Dirs = { Dir.Down, Dir.Left, Dir.Up, Dir.Right };

    /// <summary>
    /// Creates a weapon through Item and sets its name and item ID. The filter tests match on the
    /// name.
    /// </summary>
    private static W Weapon(string name, ItemID id, params ItemTag[] tags)
    {
        var weapon = Item<W>(tags);
        (weapon.name, weapon.ItemID) = (name, id);
        return weapon;
    }

    [Fact]
    public void GridGeometry_TurnsAQuarterPerDir_AndSwapsSizeOnQuarterTurns()
    {
        var item = Item<D>();
        (item.width, item.height) = (3, 2);
        // Turning goes Down, Left, Up, Right and back to Down. The out-of-range value (Dir)9 is
        // expected to give Left.
        Assert.Equal(new[] { Dir.Left, Dir.Up, Dir.Right, Dir.Down, Dir.Left }, Dirs.Append((Dir)9).Select(D.GetNextDir));
        Assert.Equal(new V[] { new(0, -1), new(-1, 0), new(0, 1), new(1, 0) }, Dirs.Select(D.GetDirForwardVector));
        Assert.Equal(new[] { 0, 90, 180, 270 }, Dirs.Select(item.GetRotationAngle));
        // For a 3 by 2 item, the offsets expected for Down, Left, Up and Right are (0,0), (0,3),
        // (3,2) and (2,0).
        Assert.Equal(new V[] { new(0, 0), new(0, 3), new(3, 2), new(2, 0) }, Dirs.Select(item.GetRotationOffset));
        Assert.Equal(new V[] { new(3, 2), new(2, 3), new(3, 2), new(2, 3) }, Dirs.Select(item.GetGridSize));
        // Facing Left at (5,1), the footprint is 2 by 3, covering x 5 to 6 and y 1 to 3: six
        // cells.
        Assert.Equal(new V[] { new(5, 1), new(5, 2), new(5, 3), new(6, 1), new(6, 2), new(6, 3) }, item.GetGridPositionList(new V(5, 1), Dir.Left));
    }

    [Fact]
    public void MaskedFootprint_RotatesLikeTheRectangle_AndNeedsHasMask()
    {
        var item = Item<D>();
        (item.width, item.height) = (3, 2);
        item.mask = So<ScriptableMask>();
        item.mask.mask = new bool[3, 2];
        item.mask.mask[0, 1] = true;
        var at = new V(4, 4);
        // The mask is ignored until hasMask is set, so the footprint is still the full six cells.
        Assert.Equal(6, item.GetGridPositionList(at, Dir.Up).Count);
        item.hasMask = true;
        // With hasMask set, only the single marked cell remains. From the origin it sits at (0,0),
        // (0,2), (2,1) and (1,0) for Down, Left, Up and Right.
        Assert.Equal(new V[] { new(0, 0), new(0, 2), new(2, 1), new(1, 0) }, Dirs.Select(d => item.GetGridPositionList(at, d).Single() - at));

        // A mask with every cell set must give the same cells as the unmasked rectangle in every
        // direction. Both lists are sorted by x*10+y, so the order they come out in does not
        // matter.
        for (int x = 0; x < 3; x++) for (int y = 0; y < 2; y++) item.mask.mask[x, y] = true;
        foreach (var dir in Dirs)
        {
            var masked = item.GetGridPositionList(at, dir).OrderBy(c => c.x * 10 + c.y).ToList();
            item.hasMask = false;
            Assert.Equal(item.GetGridPositionList(at, dir).OrderBy(c => c.x * 10 + c.y), masked);
            item.hasMask = true;
        }
    }

    [Fact]
    public void TierLookups_ExactThenNearestLowerThenDefault()
    {
        var values = new List<TieredValue> { new() { tier = R.Tier3, value = 30 }, new() { tier = R.Tier1, value = 10 }, new() { tier = R.Tier3, value = 99 } };
        // Tier1 and Tier3 match exactly. Tier2 takes 10 from the nearest lower tier, Tier1, and
        // Tier5 takes 30. Of the two Tier3 entries, the first one (30) is the one used.
        Assert.Equal(new[] { 10f, 10f, 30f, 30f }, new[] { R.Tier1, R.Tier2, R.Tier3, R.Tier5 }.Select(r => D.GetTieredValue(values, r, -1)));
        // With only a Tier3 entry, Tier2 has no entry at or below it, so the default -1 comes
        // back.
        Assert.Equal(-1f, D.GetTieredValue(values.Take(1).ToList(), R.Tier2, -1));

        var item = Item<D>();
        // No prices gives 0. A single Tier1 price of 5 also covers Tier2.
        Assert.Equal(0, item.Price(R.Tier2));
        item.prices = new() { new() { tier = R.Tier1, value = 5 } };
        Assert.Equal(5, item.Price(R.Tier2));

        var keyed = new List<KeyedTieredValue> { new() { itemStatID = I.Range, value = 2 }, new() { tier = R.Tier2, itemStatID = I.Pierce, value = 4 } };
        // The Range entry has no tier set and is found for Tier3. Pierce exists only at Tier2, so
        // a Tier1 lookup finds nothing and returns false with 0.
        Assert.Equal((true, 2f), (D.GetKeyedTieredValue(keyed, R.Tier3, I.Range, out var r), r));
        Assert.Equal((false, 0f), (D.GetKeyedTieredValue(keyed, R.Tier1, I.Pierce, out r), r));

        var blocks = new List<TieredBlockValue> { new() { tier = R.Tier2, value = 3 } };
        // Tier4 finds the Tier2 block itself, not a copy. Tier1 has nothing at or below it and
        // gets a block whose value is 0.
        Assert.Same(blocks[0], D.GetTieredBlock(blocks, R.Tier4, 8));
        Assert.Equal(0f, D.GetTieredBlock(blocks, R.Tier1, 8).value);
        var damages = new List<TieredDamage> { new() { tier = R.Tier2, baseDamage = 6 } };
        Assert.Same(damages[0], D.GetTieredDamage(damages, R.Tier3, 1));
        // With nothing at or below Tier1, the fallback damage takes its base damage of 4 from the
        // last argument and a strength scale of 1.
        var fallback = D.GetTieredDamage(damages, R.Tier1, 4);
        Assert.Equal((4f, 1f), (fallback.baseDamage, fallback.strengthScale));

        var des = new List<CustomDesData> { new() { type = CustomDesType.IceDamage, value = 5, duration = 3, hasDuration = true } };
        // The expected IceDamage results are 15 with the out duration 3, and 5 when the last
        // argument is false. An absent FireDamage entry gives 1 with duration 0.
        Assert.Equal((15f, 3f, 5f), (D.GetCustomDesValue(des, 1, CustomDesType.IceDamage, out var d), d, D.GetCustomDesValue(des, 1, CustomDesType.IceDamage, out _, false)));
        Assert.Equal((1f, 0f), (D.GetCustomDesValue(des, 1, CustomDesType.FireDamage, out d), d));
    }

    [Fact]
    public void TieredDamage_FormatValue_TierSetting_AndKillCount()
    {
        var damage = new TieredDamage { tier = R.Tier2, baseDamage = 12.6f, strengthScale = 0.5f, dexterityScale = 0.25f, additionalScaleID = P.Armor, additionalScale = 2 };
        var clone = damage.Clone();
        // Changing additionalScale leaves the clone equal to the original, with the same hash.
        // Changing magicScale breaks equality.
        clone.additionalScale = 7;
        Assert.Equal((true, damage.GetHashCode()), (damage.Equals((object)clone), clone.GetHashCode()));
        clone.magicScale = 0.1f;
        Assert.False(damage.Equals(clone));
        // The base damage of 12.6 prints as 13, and each scale prints as a percentage. magicScale
        // was never set, so it shows 0% MAG.
        Assert.Equal("13, 50% STR 25% PRJ 0% MAG", damage.PrettyPrint());
        Assert.Equal("50% <sprite name=ICON_MeleePower>, 25% <sprite name=ICON_ProjectilePower>", damage.ToIcon());
        Assert.Equal(("13", "1.5"), (ItemPowerUp.FormatValue(I.Damage, 12.7f), ItemPowerUp.FormatValue(I.AttackSpeed, 1.5f)));

        var fixedTier = new ItemTierSetting { fixedTierItem = true, fixedTier = R.Tier3, hasMinimumTier = true, mininumTier = R.Tier4 };
        var minimum = new ItemTierSetting { hasMinimumTier = true, mininumTier = R.Tier2 };
        // A fixed-tier setting rejects both Tier3 and Tier4 here. A Tier2 minimum rejects Tier1
        // and accepts Tier2.
        Assert.Equal((false, false, false, true), (fixedTier.IsTierAllowed(R.Tier3), fixedTier.IsTierAllowed(R.Tier4), minimum.IsTierAllowed(R.Tier1), minimum.IsTierAllowed(R.Tier2)));
        // The fixed tier, Tier3, wins over the Tier4 minimum. An empty setting gives Tier1.
        Assert.Equal((R.Tier3, R.Tier2, R.Tier1), (fixedTier.MinimumValidRarity(), minimum.MinimumValidRarity(), new ItemTierSetting().MinimumValidRarity()));

        var weapon = Item<W>();
        // A negative kill bonus does not count as a kill-count weapon; a positive attack-speed
        // bonus does.
        weapon.damageBonusPerKill = -1;
        Assert.False(weapon.IsKillCount());
        weapon.attackSpeedBonusPerKill = 0.1f;
        Assert.True(weapon.IsKillCount());
    }

    [Fact]
    public void ItemTags_PowerUps_AndCombinationRuleRejectsExclusiveFirst()
    {
        ItemTag fire = Tag("Fire"), ice = Tag("Ice"), meta = Tag("Meta"), hidden = Tag("Hidden");
        meta.forceVisible = true;
        var item = Item<D>(fire, ice);
        item.metaTags.AddRange(new[] { meta, hidden });
        item.powerups.Add(new Powerup { powerupStatID = P.Armor, value = 1 });
        // The meta tag is listed only because forceVisible is set. HasTag still finds the hidden
        // meta tag.
        Assert.Equal(new[] { "ItemTag_Fire", "ItemTag_Ice", "ItemTag_Meta" }, item.ListKeyTag());
        Assert.Equal((true, true, false), (item.HasTag(hidden), item.HasTag(ice), item.HasTag(Tag("Other"))));
        Assert.Equal((true, false), (item.HasPowerUp(P.Armor), item.HasPowerUp(P.Luck)));

        var other = Item<D>(ice);
        var rule = new CombinationRule
        {
            targets = new() { new() { targetType = T.Tag, tag = ice }, new() { targetType = T.Item, item = item } },
            exclusiveTargets = new() { new() { targetType = T.Tag }, new() { targetType = T.Item, item = other } },
        };
        // The item itself matches. The other item is turned away by its exclusive Item target, and
        // a fire-only item matches no target. The exclusive Tag target with no tag set does not
        // reject the item.
        Assert.Equal((true, false, false), (rule.Match(new(item)), rule.Match(new(other)), rule.Match(new(Item<D>(fire)))));
        // Once the item's own hidden meta tag is made exclusive, the item no longer matches. With
        // exclusiveTargets set to null, it matches again.
        rule.exclusiveTargets = new() { new() { targetType = T.Tag, tag = hidden } };
        Assert.False(rule.Match(new(item)));
        rule.exclusiveTargets = null;
        Assert.True(rule.Match(new(item)));
    }

    [Fact]
    public void ItemFilter_WhitelistFirst_ThenAccessoryBan_RejectRules_AndWeaponTags()
    {
        ItemTag blade = Tag("Blade"), cursed = Tag("Cursed");
        var filter = So<ItemFilter>();
        var ring = Item<D>();
        ring.ItemID = ItemID.Sword1;
        W sword = Weapon("Sword", ItemID.Sword3, blade), staff = Weapon("Staff", 0), axe = Weapon("Axe_Old", 0, blade),
                            bow = Weapon("Bow", 0, blade), dagger = Weapon("Dagger", 0, blade);
        dagger.metaTags.Add(cursed);
        filter.whiteList = new() { sword, ring };
        // Before isFilterEnabled is set, both a weapon and a plain item pass.
        Assert.True(filter.IsValid(staff) && filter.IsValid(Item<D>()));

        (filter.isFilterEnabled, filter.filterWeaponTags, filter.weaponTags) = (true, true, new());
        filter.rejectRules = new() { new() { item = sword }, new() { pattern = "_Old$" }, new() { metaTag = cursed } };
        // The whitelist is checked first, so the sword passes even though a reject rule names it.
        // A plain item fails. The untagged staff passes while weaponTags is empty.
        Assert.Equal((true, true, false, true), (filter.IsValid(ring), filter.IsValid(sword), filter.IsValid(Item<D>()), filter.IsValid(staff)));
        // The axe is rejected by the name pattern "_Old$", and the dagger by its cursed meta tag.
        // The bow has neither and passes.
        Assert.Equal((false, true, false), (filter.IsValid(axe), filter.IsValid(bow), filter.IsValid(dagger)));
        (filter.allowAccessory, filter.weaponTags) = (true, new() { blade });
        // Once weaponTags holds blade, the untagged staff fails and the bow passes.
        Assert.Equal((false, true, false), (filter.IsValid(staff), filter.IsValid(bow), filter.IsValid(Item<D>())));

        filter.SortWhiteList();
        // Sorting puts the ring, whose ID is Sword1, ahead of the Sword3 sword.
        Assert.Equal(new D[] { ring, sword }, filter.whiteList);
    }

    [Fact]
    public void Manifest_SortsFindsAndListsWeaponComponents()
    {
        var manifest = So<InventoryItemManifest>();
        W weapon = Weapon("W", ItemID.Sword2), part = Weapon("P", ItemID.Sword3);
        var ring = Item<D>();
        ring.ItemID = ItemID.Sword1;
        (weapon.hasComponent, weapon.componentData) = (true, new() { components = new() { part } });
        (part.hasComponent, part.componentData) = (true, new() { components = new() });
        manifest.items = new() { weapon, part, ring };
        manifest.PostProcess();
        // PostProcess orders the items Sword1, Sword2, Sword3 as listed.
        Assert.Equal(new D[] { ring, weapon, part }, manifest.items);
        Assert.Same(part, manifest.GetItem(ItemID.Sword3));
        Assert.Null(manifest.GetItem(ItemID.None));
        // AllItems lists part twice: once as an item and once as the weapon's component.
        Assert.Equal(new D[] { ring, weapon, part, part }, manifest.AllItems());
    }

    [Fact]
    public void Powerup_DisplayModesSuffixesAndStatTables()
    {
        Assert.Equal(new[] { StatDisplayMode.Range, StatDisplayMode.Chance, StatDisplayMode.Percentage, StatDisplayMode.None, StatDisplayMode.Float },
            new[] { P.Range, P.DamageOverTimeBonus, P.MoveSpeed, P.Bigger, P.Armor }.Select(Powerup.GetDisplayMode));
        Assert.Equal(("%", "", "%", ""), (Powerup.GetSuffix(P.CritChance), Powerup.GetSuffix(P.Damage, true), Powerup.GetPowerUpStaticSuffix(P.AreaOfEffect), Powerup.GetPowerUpStaticSuffix(P.Damage)));
        Assert.Equal(("%", "", ""), (Powerup.GetSuffix(I.CritChange), Powerup.GetSuffix(I.Damage, true), Powerup.GetSuffix(I.Range)));
        // Expected values, in order: EliteCount uses reverse colour, Damage does not, Damage is a
        // float stat, Dash is not plural, Damage is not additive, and AttackSpeed is subtractive.
        Assert.Equal((true, false, true, false, false, true), (Powerup.IsUseReverseColor(P.EliteCount), Powerup.IsUseReverseColor(P.Damage), Powerup.IsFloatStat(P.Damage),
            Powerup.IsFluralStat(P.Dash), Powerup.IsAdditiveModifierStat(P.Damage), Powerup.IsSubtractiveModifierStat(P.AttackSpeed)));
        foreach (P id in System.Enum.GetValues(typeof(P)))
        {
            // Only IDs above None up to AttackNullifyCount have a collector event. That event is
            // Stat_None moved forward by the ID's integer value; every other ID gives None.
            bool statEvent = id > P.None && id <= P.AttackNullifyCount;
            Assert.Equal(statEvent, Powerup.StatIDToCollectorEventType(id, out var eventType));
            Assert.Equal(statEvent ? CollectorEventType.Stat_None + (int)id : CollectorEventType.None, eventType);
        }
        var powerup = new Powerup { powerupStatID = P.Damage, value = 5 };
        // The clone must equal the original power-up.
        Assert.Equal((powerup, "POWERUP(Damage, val 5 )"), (powerup.Clone(), powerup.ToString()));
    }

    [Fact]
    public void BonusPowerUpRuntimeTypes_Equality()
    {
        var resolver = So<SetBonusResolver>();
        var item = new InstancedItem(Item<D>());
        BonusPowerUpRuntimeType Key(DynamicPowerUpResolver r, InstancedItem i) => new BonusPowerUpRuntimeDynamicResolverType(r, i);
        BonusPowerUpRuntimeType Perk(bool on, K k) => new BonusPowerUpRuntimeCharacterPerkType(on, k);
        var (key, perk) = (Key(resolver, item), Perk(true, K.ForbidStat));
        // Dynamic-resolver keys are equal only for the same resolver and the same InstancedItem. A
        // new InstancedItem over the same data does not match.
        Assert.Equal((true, false, false), (key.Equals(Key(resolver, item)), key.Equals(Key(resolver, new(item.ItemData))), key.Equals(Key(So<SetBonusResolver>(), item))));
        Assert.Equal((true, false, false, false), (perk.Equals(Perk(true, K.ForbidStat)), perk.Equals(Perk(false, K.ForbidStat)),
            perk.Equals(Perk(true, K.None)), perk.Equals(key)));
        // The duplicate key and the duplicate perk collapse in the set, leaving 2 entries.
        Assert.Equal(2, new HashSet<BonusPowerUpRuntimeType> { key, Key(resolver, item), perk, Perk(true, K.ForbidStat) }.Count);
    }
}
