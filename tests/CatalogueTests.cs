/*
 * Checks the lookup, pricing and formatting helpers on the game's data assets and small value
 * types: passives, characters, traps, props, break pieces, armory items, map pieces, stat formats,
 * animation states, term keys, routine descriptions, masks and sample streams. Each test fills in
 * only the fields a helper reads and compares several results at once as tuples. The constructor
 * fixes the current culture to the invariant one so numbers format as "1.3" whatever the machine's
 * locale.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Unity.Entities;
using Unity.Mathematics;
using UnityEngine;
using Xunit;

namespace NORDEVEX.Tests
{
    public class CatalogueTests : SceneTest
    {
        /// <summary>
        /// A do-nothing concrete NodeRoutine, needed only so Description can be called.
        /// </summary>
        class Routine : NodeRoutine { public override void Do(float arg1) { } }

        public CatalogueTests() => CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;

        [Fact]
        public void PassiveData_RowsPricesKeys_AndPowerUpList()
        {
            var row0 = new Economic { level = LevelPassive.Level0, baseUpgradePrice = 5 };
            var row2 = new Economic { level = LevelPassive.Level2, baseUpgradePrice = 20, value = -3 };
            var row5 = new Economic { level = LevelPassive.Level5, isPowerup = true, value = 1, powerup = new Powerup { value = -7 } };
            var luck = So<PassiveData>(p => { p.passiveID = PassiveID.Luck; p.listEconomic = new() { row0, row2, row5 }; });

            // With rows for levels 0, 2 and 5, level 4 resolves to the Level2 row, while level -1,
            // below every row, gets a row other than row0.
            Assert.Same(row2, luck.GetEconomicPassive(4));
            Assert.NotSame(row0, luck.GetEconomicPassive(-1));
            // Level 3 prices at 20; value -3 comes back as 3 unless the second argument is false;
            // the Level5 row is a power-up, so its powerup value -7 gives 7.
            Assert.Equal((20, 3f, -3f, 7f), (luck.GetUpgradePrice(3), luck.GetValuePassive(2), luck.GetValuePassive(2, false), luck.GetValuePassive(5)));
            // The test expects a refund of 25 (5 + 20) at level 2 and 0 at level 0.
            Assert.Equal((25, 0, "+"), (luck.GetPriceRefund(2), luck.GetPriceRefund(0), luck.GetStringPositive()));
            Assert.Equal(("PowerUpStat_MagicPower", "UI_Upgrade_Character_Luck_Name"), (PassiveData.GetPassiveKeyName(PassiveID.MagicPower), PassiveData.GetPassiveKeyName(PassiveID.Luck)));

            var armor = So<PassiveData>(p => p.passiveID = PassiveID.Armor);
            var manifest = So<PassiveDataManifest>(m => { m.list = new() { luck, armor }; m.limitPassivesForPowerUp = new() { PassiveID.Armor, PassiveID.Damage, PassiveID.Luck }; });
            // Damage has no PassiveData in list and is left out; armor comes before luck although
            // list holds luck first.
            Assert.Equal(new[] { armor, luck }, manifest.CreatePassiveListForPowerUps());
        }

        [Fact]
        public void CharacterManifest_FindAndRebuild()
        {
            var c = Enumerable.Range(1, 3).Select(i => So<CharacterData>(d => d.characterID = (CharacterID)i)).ToArray();
            var arch = So<CharacterArchetypeData>(a => a.aspects = new() { c[1], c[2] });
            var manifest = So<CharacterDataManifest>(m => { m.list = new() { c[0] }; m.archetypes = new() { arch };
                m.preunlockedCharacters = new() { c[0] }; m.CharacterDataDemos = new() { c[2] }; });

            // Find reaches c[2], which list lacks but an archetype and the demo list hold; an
            // unknown ID gives null, as does FindArchetype for a character in no archetype.
            Assert.Equal((c[0], c[2], null), (manifest.Find(c[0].characterID), manifest.Find(c[2].characterID), manifest.Find(CharacterID.Character9)));
            Assert.Equal((arch, null), (manifest.FindArchetype(c[1].characterID), manifest.FindArchetype(c[0].characterID)));
            manifest.TestUnlockCharacter();
            manifest.UpdateListCharacter();
            // After the two calls both lists hold only c[1], the first archetype aspect, and c[0]
            // is gone.
            Assert.Equal((c[1], c[1]), (manifest.preunlockedCharacters.Single(), manifest.list.Single()));
        }

        [Fact]
        public void TrapAndPropManifests()
        {
            var prefab = new GameObject("p");
            var traps = So<TrapDataManifest>(m => { m.trapList = new() { So<TrapData>(t => t.castingAttackEnemyPrefab = prefab) };
                m.trapCountRange = new() { new() { level = 0, trapMin = 2, trapMax = 4 }, new() { level = 1, trapMin = 3, trapMax = 3 } }; });
            // The single TrapData keeps its default ID, which the Spikes lookup finds; an unknown
            // ID gives null data, so the player-prefab lookup on it throws.
            Assert.Equal((prefab, null), (traps.GetEnemyAttackPrefab(TrapID.Spikes), traps.GetData((TrapID)9)));
            Assert.Throws<NullReferenceException>(() => traps.GetPlayerAttackPrefab((TrapID)9));
            // Level 8 has no row of its own and gives 3, as the level 1 row does.
            Assert.Equal(3, traps.GetTrapCount(8));
            // Level 0's range is inclusive at both ends: 200 draws must give exactly 2, 3 and 4.
            Assert.Equal(new[] { 2, 3, 4 }, Enumerable.Range(0, 200).Select(_ => traps.GetTrapCount(0)).Distinct().OrderBy(x => x));

            var props = So<EntityPropManifest>(m => { m.list = new() { new() { propID = EntityPropID.CrystalGreen, prefab = prefab } };
                m.breakablePickupProps = new() { new() { propID = EntityPropID.CrystalRed, entityType = BreakableEntityType.Gold10 }, new() { entityType = BreakableEntityType.Gold10 } }; });
            // CrystalRed appears only among breakable pickups, not in list, so it has no prefab.
            Assert.Equal((prefab, null), (props.GetPrefab(EntityPropID.CrystalGreen), props.GetPrefab(EntityPropID.CrystalRed)));
            // Two pickups share Gold10 and the first, CrystalRed, is returned.
            Assert.Equal(EntityPropID.CrystalRed, props.GetBreakableEntityTypeData(BreakableEntityType.Gold10).propID);
            var bossShot = new GameObject("bossShot");
            // list is replaced after earlier lookups and the new IDs are found, so lookups read
            // the current list rather than anything built from the old one.
            props.list = new() { new() { propID = EntityPropID.Nightmare_2_Tornado_OnDie, prefab = prefab }, new() { propID = EntityPropID.BossLevel10_DeathMage_Projectile_OnHit, prefab = bossShot } };
            Assert.Equal((prefab, bossShot), (props.GetPrefab(EntityPropID.Nightmare_2_Tornado_OnDie), props.GetPrefab(EntityPropID.BossLevel10_DeathMage_Projectile_OnHit)));
        }

        [Fact]
        public void BreakProps_MissingVariantGivesFirst()
        {
            List<BreakPieceData> first = new(), second = new();
            var manifest = So<BreakPropManifest>(m => m.breakPropsData = new() {
                new() { propID = EntityPropID.CrystalRed, numberBreakID = 1, breakPiecesData = first },
                new() { propID = EntityPropID.CrystalRed, numberBreakID = 2, breakPiecesData = second } });
            Assert.Same(second, manifest.GetListPiecesData(EntityPropID.CrystalRed, 2));
            // A break number with no entry, 5 or 0, falls back to the first entry for the prop; a
            // prop with no entries gives null.
            Assert.Same(first, manifest.GetListPiecesData(EntityPropID.CrystalRed, 5));
            Assert.Same(first, manifest.GetListPiecesData(EntityPropID.CrystalRed, 0));
            Assert.Null(manifest.GetListPiecesData(EntityPropID.CrystalGreen, 0));
        }

        [Fact]
        public void ArmoryItems_ConditionAndName()
        {
            var id = ItemID.None + 1;
            var req = new Requirement { material1 = 4, conditionUnlockItem = new() { conditionUnlock = ConditionUnlock.FinishQuest } };
            var armory = So<ArmoryRoomItemManifest>(m => m.lockItems = new() { new() { itemID = id, requirement = req } });
            Assert.Equal((req, true), (armory.GetConditionUnlock(id, out bool listed), listed));
            var none = armory.GetConditionUnlock(ItemID.None, out listed);
            // An unlisted ID gives a fresh requirement with zero material whose nested condition
            // is not null but None.
            Assert.Equal((false, 0, ConditionUnlock.None), (listed, none.material1, none.conditionUnlockItem.conditionUnlock));

            // Before the inventory manifest is registered with Resources, ItemData is null; the
            // later read finds "Sword", so the miss is not kept.
            Assert.Null(armory.lockItems[0].ItemData);
            Resources.Register("Manifests/InventoryItemManifest", So<InventoryItemManifest>(m => m.items = new() { So<InventoryItemData>(i => { i.ItemID = id; i.itemName = "Sword"; }) }));
            Assert.Equal(("Sword", null), (armory.lockItems[0].ItemData, new ArmoryRoomItemData().ItemData));
        }

        [Fact]
        public void MapLookups_FirstSetFallback()
        {
            var floor = new PieceData { numbersDoor = 1, prefabsDataSet = new() { new() { setID = 1 }, new() { setID = 2 } }, decorPrefabsDataSet = new() { new() { setID = 7 } } };
            var map = So<MapPiecesData>(m => { m.mapPiecesData = new() { floor, new() { pieceID = PieceID.WallUp }, new() { numbersDoor = 2 } }; m.setChanceData = new() { new() { setID = 3 } }; });
            Assert.Equal((true, false, true), (map.ContainID(PieceID.WallUp), map.ContainID(PieceID.WallDown), map.ContainSetData(3)));
            // A missing piece ID gives a piece with no prefab sets rather than null.
            Assert.Null(map.GetPieceDataByID(PieceID.WallDown).prefabsDataSet);
            // An unknown set ID falls back to the first set: 9 gives set 1 for prefabs and set 7
            // for decor.
            Assert.Equal((2, 1, 7), (floor.GetPiecePrefabDataSet(2).setID, floor.GetPiecePrefabDataSet(9).setID, floor.GetPieceDecorPrefabDataSet(9).setID));

            var mapData = So<MapData>(m => m.extraMapDatas = new() { new() { side = PlacePosition.Left, tileSize = 3 } });
            // A side with no extra data gives an entry with tile size 0.
            Assert.Equal((3, 0), (mapData.GetExtraMapDataBySide(PlacePosition.Left).tileSize, mapData.GetExtraMapDataBySide(PlacePosition.Up).tileSize));
        }

        [Fact]
        public void StatFormat_AndStateIndex()
        {
            var formats = So<WeaponStatFormatManifest>(m => m._weaponStatFormats = new() { new WeaponStatFormat(WeaponStatType.Damage, "0.0") });
            // Damage uses its "0.0" format, rounding 1.26 to 1.3; Range has no entry and prints
            // 1.26 as is.
            Assert.Equal(("1.3", "1.26"), (formats.GetWeaponStatFormat(WeaponStatType.Damage).GetStringValueWeaponStat(1.26f),
                formats.GetWeaponStatFormat(WeaponStatType.Range).GetStringValueWeaponStat(1.26f)));

            var states = new[] { AnimStateID.Idle, AnimStateID.Run, AnimStateID.Run }.Select(s => new AnimationStateInfo { stateID = s }).ToArray();
            var frames = So<FrameAnimationData>(f => f.animationStates = states.ToList());
            var desc = new AnimationDataDesc { states = new BlobArray<AnimationStateInfo>(states) };
            // Run appears twice and both lookups return its first index, 1; a missing state gives
            // -1.
            Assert.Equal((1, -1, 1, -1), (frames.GetStateIndex(AnimStateID.Run), frames.GetStateIndex(AnimStateID.Dead), desc.GetStateIndex(AnimStateID.Run), desc.GetStateIndex(AnimStateID.Dead)));
        }

        [Fact]
        public void TermKeys_SharedForms()
        {
            Assert.Equal(("Weapon_None_Name", "Item_None_Name"), (I2TermsUtility.GetTermItemName(So<InventoryWeaponData>()), I2TermsUtility.GetTermItemName(So<InventoryItemData>())));
            // The term is not the ID's name: DamagedPercentDynamic maps to the Damage key.
            Assert.Equal("PowerUpStat_Damage", I2TermsUtility.GetPowerup(nameof(PowerUpStatID.DamagedPercentDynamic)));
            // AttackSpeedBonus drops its suffix; the second argument adds "Based" for Damage but
            // leaves Range unchanged.
            Assert.Equal(("Item_Stat_AttackSpeed", "Item_Stat_DamageBased", "Item_Stat_Range"), (I2TermsUtility.GetItemStat(ItemStatID.AttackSpeedBonus),
                I2TermsUtility.GetItemStat(ItemStatID.Damage, true), I2TermsUtility.GetItemStat(ItemStatID.Range, true)));
        }

        [Fact]
        public void NodeRoutine_Descriptions()
        {
            var routine = So<Routine>(r => r.description = "Deal {0}");
            // 2.6 prints as 3: the value is rounded to a whole number before it fills the slot.
            Assert.Equal("Deal 3", routine.Description(new ParameterizedRoutine { value = 2.6f }));
            Assert.Equal("Deal 5", routine.Description(new ParameterizedRoutine { value = 5f }));
            string Text(float v, string plural) => routine.Description(new ParameterizedRoutine { value = v }, "{0} hit", plural);
            // The plural text is used for 2 only when one is given; with null the singular text
            // serves for every count.
            Assert.Equal(("1 hit", "2 hits", "2 hit"), (Text(1, "{0} hits"), Text(2, "{0} hits"), Text(2, null)));
        }

        [Fact]
        public void SmallTypes_TextAndEquality()
        {
            // A default GlobalGameData counts as null; a negative material1 alone makes it
            // non-null.
            Assert.Equal((true, false), (new GlobalGameData().IsNull(), new GlobalGameData { material1 = -1 }.IsNull()));
            // Each non-zero material becomes a signed amount with its icon, joined by a comma;
            // zero materials are omitted, as material2 in the second case.
            Assert.Equal(("+2 <sprite name=IconsRes_0>, -1 <sprite name=IconsRes_1>", "-2 <sprite name=IconsRes_0>"),
                (new GlobalGameData { material1 = 2, material2 = -1 }.ToIcon(), new GlobalGameData { material1 = -2 }.ToIcon()));
            Assert.Equal("StapleWave(3,Creep1,1.5)", new StapleWave { level = 3, enemyID = EnemyID.Creep1, bucketValue = 1.5f }.ToString());
            // PieceKey equality includes the piece, not only the cell.
            Assert.False(new PieceKey { key = Vector3Int.one, piece = PieceID.Floor }.Equals(new PieceKey { key = Vector3Int.one, piece = PieceID.WallUp }));
            Economic Row(float v) => new() { value = float.NaN, powerup = new Powerup { value = v } };
            // Both rows hold NaN values, yet equal powerup values still make them equal, so NaN
            // does not break Equals; only the powerup value tells them apart.
            Assert.Equal((true, false), (Row(1).Equals((object)Row(1)), Row(1).Equals(Row(2))));
        }

        [Fact]
        public void Mask_Streams_AndTargetOrder()
        {
            var mask = So<ScriptableMask>();
            Assert.Empty(mask.AllValues());
            // With no mask set, AllValues is empty but ContainsCell throws.
            Assert.Throws<NullReferenceException>(() => mask.ContainsCell(0, 0));
            mask.mask = new bool[2, 3];
            mask.mask[0, 0] = mask.mask[1, 2] = true;
            // With two rows, mask[0,0] comes out as (1,0) and mask[1,2] as (0,2): the first
            // coordinate counts rows from the last one, the second is the column; ContainsCell
            // reads the same way and returns false outside the grid.
            Assert.Equal(new[] { new Vector2Int(0, 2), new Vector2Int(1, 0) }, mask.AllValues());
            Assert.Equal((true, false, false, false), (mask.ContainsCell(0, 2), mask.ContainsCell(0, 0), mask.ContainsCell(2, 0), mask.ContainsCell(0, -1)));

            var stream = So<VectorStream>(s => s.stream = new[] { 0f, 10f, 20f, 40f });
            // VectorStream samples by element index with linear blending and clamping: 2.5 lies
            // halfway between 20 and 40, giving 30, while -3 and 9 clamp to the ends.
            Assert.Equal(new[] { 30f, 0f, 40f }, new[] { 2.5f, -3f, 9f }.Select(stream.Sample));
            var stream3 = So<VectorStream3>(s => s.stream = new[] { 0f, 1f, 2f, 4f, 8f }.Select(v => new float3(v, 0, -v)).ToArray());
            // VectorStream3 instead takes a 0 to 1 position over its 5 points: 0.625 × 4 = 2.5,
            // halfway between 2 and 4, gives 3.
            Assert.Equal(new[] { new float3(2, 0, -2), new float3(3, 0, -3), new float3(8, 0, -8) }, new[] { 0.5f, 0.625f, 1f }.Select(stream3.Sample));

            var targets = new[] { EntityPriority.Enemies, EntityPriority.Chest, EntityPriority.Boss }.Select(p => new CachedTarget { priority = p }).ToList();
            targets.Sort(new CachedTargetComparer());
            Assert.Equal(new[] { EntityPriority.Chest, EntityPriority.Boss, EntityPriority.Enemies }, targets.Select(t => t.priority));
            // A None character with a weapon set counts as null, while a default-constructed
            // selection does not.
            Assert.Equal((true, false), (new StarterSelectionData { characterID = CharacterID.None, weaponID = ItemID.None + 1 }.IsNull(), new StarterSelectionData().IsNull()));
        }
    }
}
