/*
 * Checks how the asset service queues and loads addressable prefabs and data, and how character
 * modification data changes a character's parts. Each test registers assets under catalogue keys
 * with Addressables.RegisterCatalogueEntry and points ScriptableObject data at those keys through
 * AssetReferences, built by the helpers Ref, Enemy and Part. The loading tests call the Load
 * methods, then StartLoading, then run frames through FrameLoop before checking prefabs,
 * LoadingProgress and how often eventAssetLoaded fired. Release is checked through IsValid on the
 * loaded references.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.AddressableAssets;
using Xunit;

namespace NORDEVEX.Tests
{
    public class AssetTests : SceneTest
    {
        /// <summary>
        /// Registers asset under key only when one is given, so Ref(key, null) yields a reference
        /// whose key has no catalogue entry and whose load fails, as "missing" does below.
        /// </summary>
        static AssetReference Ref(string key, Object asset)
        {
            if (asset != null) Addressables.RegisterCatalogueEntry(key, asset);
            return new AssetReference(key);
        }

        /// <summary>
        /// Builds EnemyData holding only the ID and the prefab reference; a null reference gives an
        /// enemy with nothing to load, as Ghoul_1 below.
        /// </summary>
        static EnemyData Enemy(EnemyID id, AssetReference prefab)
        {
            var data = ScriptableObject.CreateInstance<EnemyData>();
            data.enemyID = id;
            data.entityPrefabRef = prefab;
            return data;
        }

        [Fact]
        public void AssetService_QueuesFilteredPrefabsOnce_ProgressCountsFailures_OneEvent()
        {
            var enemyPrefab = new GameObject("enemy");
            var deathPrefab = new GameObject("death");
            var shared = Ref("enemy", enemyPrefab);
            var manifest = ScriptableObject.CreateInstance<EnemyManifest>();
            manifest.list = new List<EnemyData>
            {
                Enemy(EnemyID.Creep1, shared), Enemy(EnemyID.Creep2, shared),
                Enemy(EnemyID.Creep3, Ref("other", new GameObject("other"))),
                Enemy(EnemyID.Ghoul_1, null), Enemy(EnemyID.Mosquito_1, Ref("missing", null)),
            };
            var deaths = ScriptableObject.CreateInstance<EnemyDeathManifest>();
            deaths.list = new List<EnemyDeathInfo>
            {
                new EnemyDeathInfo { enemyID = EnemyID.Creep1, prefabRef = Ref("death", deathPrefab) },
                new EnemyDeathInfo { enemyID = EnemyID.Creep3, prefabRef = Ref("death3", deathPrefab) },
                new EnemyDeathInfo { enemyID = EnemyID.Creep2, prefabRef = shared },
            };
            // Creep3 is outside the filter, so neither its enemy nor its death entry may be
            // loaded; Ghoul_1 is inside but has no reference to queue.
            var filter = new HashSet<EnemyID> { EnemyID.Creep1, EnemyID.Creep2, EnemyID.Ghoul_1, EnemyID.Mosquito_1 };

            var service = new AssetService();
            int loaded = 0;
            service.eventAssetLoaded += () => loaded++;
            service.LoadEnemyAssets(manifest, filter);
            service.LoadEnemyDeadAssets(deaths, filter);
            // Death IDs come back filtered and in manifest order: Creep1, Creep3, Creep2 becomes
            // Creep1, Creep2.
            Assert.Equal(new[] { EnemyID.Creep1, EnemyID.Creep2 }, service.AllEnemyDeathID());
            // Before StartLoading no prefab is keyed yet, so even a filtered enemy throws.
            Assert.Throws<KeyNotFoundException>(() => service.GetEnemyPrefab(EnemyID.Creep1));

            service.StartLoading();
            // Three queued (the prefab shared by enemies and a death once, the missing one, the death prefab); the getter waits for its load.
            Assert.Same(enemyPrefab, service.GetEnemyPrefab(EnemyID.Creep2));
            // Only the awaited shared load has finished: 1 of 3, about 0.33333, compared to five
            // decimals.
            Assert.Equal(1f / 3f, service.LoadingProgress, 5);
            // The event waits for the whole queue, so one finished load does not raise it.
            Assert.Equal(0, loaded);

            // Running the frames completes the other two loads; the missing key fails yet still
            // counts, which is why progress reaches 3 of 3 and the event fires once.
            FrameLoop.Run(3, 0.1f);
            Assert.Equal(1f, service.LoadingProgress, 5);
            Assert.Equal(1, loaded);
            Assert.Same(enemyPrefab, service.GetEnemyPrefab(EnemyID.Creep1));
            Assert.Same(deathPrefab, service.GetEnemyDeathPrefab(EnemyID.Creep1));
            // The failed load leaves Mosquito_1 keyed with a null prefab, while Creep3 (filtered
            // out) and Ghoul_1 (no reference) were never keyed and throw.
            Assert.Null(service.GetEnemyPrefab(EnemyID.Mosquito_1));
            Assert.Throws<KeyNotFoundException>(() => service.GetEnemyPrefab(EnemyID.Creep3));
            Assert.Throws<KeyNotFoundException>(() => service.GetEnemyPrefab(EnemyID.Ghoul_1));
            // Creep2's death entry reuses the shared reference, so its death prefab is the enemy
            // prefab, loaded once for both.
            Assert.Same(enemyPrefab, service.GetEnemyDeathPrefab(EnemyID.Creep2));
            Assert.Throws<KeyNotFoundException>(() => service.GetEnemyDeathPrefab(EnemyID.Creep3));
            // A second start has nothing new to load and reports at once.
            service.StartLoading();
            Assert.Equal(2, loaded);
        }

        [Fact]
        public void AssetService_NothingQueuedFiresAtOnce_FirstBossWins_ReleaseDropsEveryHandle()
        {
            var service = new AssetService();
            int loaded = 0;
            service.eventAssetLoaded += () => loaded++;
            // With an empty queue the event is raised inside StartLoading itself.
            service.StartLoading();
            Assert.Equal(1, loaded);

            var boss = new GameObject("boss");
            var first = Ref("boss", boss);
            service.LoadBossAsset(EnemyID.BOSS_LEVEL_10, first);
            // A second boss reference for the same ID is ignored: the getter still returns the
            // first one's prefab, available without running frames.
            service.LoadBossAsset(EnemyID.BOSS_LEVEL_10, Ref("boss2", new GameObject("boss2")));
            Assert.Same(boss, service.GetBossControllerPrefab(EnemyID.BOSS_LEVEL_10));
            // An ID with no boss load gives null, unlike the enemy getters, which throw
            // KeyNotFoundException.
            Assert.Null(service.GetBossControllerPrefab(EnemyID.FINAL_BOSS));

            var enemy = Ref("enemy", new GameObject("enemy"));
            var manifest = ScriptableObject.CreateInstance<EnemyManifest>();
            manifest.list = new List<EnemyData> { Enemy(EnemyID.Creep1, enemy), Enemy(EnemyID.Creep2, enemy) };
            service.LoadEnemyAssets(manifest, new HashSet<EnemyID> { EnemyID.Creep1, EnemyID.Creep2 });
            service.StartLoading();
            FrameLoop.Step(0.1f);
            var character = ScriptableObject.CreateInstance<CharacterData>();
            character.useModificationData = true;
            character.modificationData = new AssetReferenceT<CharacterModificationData>("mod");
            Addressables.RegisterCatalogueEntry("mod", ScriptableObject.CreateInstance<CharacterModificationData>());
            service.LoadModificationData(character);

            // Release must invalidate every reference the service loaded, whichever Load method
            // queued or fetched it.
            service.ReleaseResouces();
            Assert.False(first.IsValid());
            Assert.False(enemy.IsValid());
            Assert.False(character.modificationData.IsValid());
        }

        [Fact]
        public void AssetService_LoadModificationData_NullWhenUnused_LoadsOnceThenCached()
        {
            var service = new AssetService();
            var character = ScriptableObject.CreateInstance<CharacterData>();
            character.characterID = CharacterID.Character3;
            character.modificationData = new AssetReferenceT<CharacterModificationData>("mod");
            var data = ScriptableObject.CreateInstance<CharacterModificationData>();
            Addressables.RegisterCatalogueEntry("mod", data);
            // useModificationData is still false, so nothing is loaded even though the key is
            // registered.
            Assert.Null(service.LoadModificationData(character));

            character.useModificationData = true;
            Assert.Same(data, service.LoadModificationData(character));
            // With the catalogue entry gone the next call still returns the same data, so the
            // first successful load is kept and reused.
            Addressables.UnregisterCatalogueEntry("mod");
            Assert.Same(data, service.LoadModificationData(character));
        }

        /// <summary>
        /// Adds a child called name under parent with a T renderer using material as its shared
        /// material; active false deactivates only that child, after the material is set.
        /// </summary>
        static Renderer Part<T>(Transform parent, string name, Material material, bool active = true) where T : Renderer
        {
            var go = new GameObject(name);
            go.transform.SetParent(parent);
            var renderer = go.AddComponent<T>();
            renderer.sharedMaterial = material;
            go.SetActive(active);
            return renderer;
        }

        [Fact]
        public void CharacterModificationData_SetsMaterialsBelowNamedParts_AndVisibility()
        {
            var original = new Material(Shader.Find("Standard"));
            var red = new Material(original) { name = "red" };
            var blue = new Material(original) { name = "blue" };
            var root = new GameObject("character").transform;
            var body = Part<MeshRenderer>(root, "Body", original);
            var skin = Part<SkinnedMeshRenderer>(body.transform, "Skin", original);
            var hat = Part<MeshRenderer>(root, "Hat", original, active: false);
            var cape = Part<MeshRenderer>(root, "Cape", original);
            var armor = new GameObject("Armor").transform;
            armor.SetParent(root);
            var plate = Part<MeshRenderer>(armor, "Plate", original);

            var mod = ScriptableObject.CreateInstance<CharacterModificationData>();
            // Names are resolved as paths from root: the test expects the Skin entry, which sits
            // under Body rather than root, to change nothing, while "Armor/Plate" reaches the
            // nested part.
            mod.entries = new List<ModificationEntry>
            {
                new ModificationEntry { name = "Body", material = red, visibility = true },
                new ModificationEntry { name = "Hat", material = blue, visibility = true },
                new ModificationEntry { name = "Cape", material = null, visibility = false },
                new ModificationEntry { name = "Skin", material = blue, visibility = false },
                new ModificationEntry { name = "Armor/Plate", material = red, visibility = false },
            };
            mod.ApplyModification(root);

            // Body's material reaches every renderer below it, so Skin gets red and stays active.
            Assert.Same(red, body.sharedMaterial);
            Assert.Same(red, skin.sharedMaterial);
            Assert.True(skin.gameObject.activeSelf);
            // Hat started inactive; visibility true turns it on besides giving it blue.
            Assert.Same(blue, hat.sharedMaterial);
            Assert.True(hat.gameObject.activeSelf);
            // A null material keeps the part's own material, but visibility false still hides
            // Cape.
            Assert.Same(original, cape.sharedMaterial);
            Assert.False(cape.gameObject.activeSelf);
            Assert.Same(red, plate.sharedMaterial);
            Assert.False(plate.gameObject.activeSelf);
        }

        [Fact]
        public void Hero_PostSelectInitialization_Brightness_AndTexturesUnlessModificationDataInUse()
        {
            var go = new GameObject("hero");
            var renderer = Part<MeshRenderer>(go.transform, "Body", new Material(Shader.Find("Uber")));
            var hero = go.AddComponent<Hero>();
            // The private Hero fields are set by reflection; a renamed field makes GetField return
            // null and SetValue throw NullReferenceException.
            foreach (var (field, value) in new (string, object)[] { ("updateMaterialBrightness", true), ("materialBrightness", 0.6f) })
                typeof(Hero).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(hero, value);

            var texture = new Texture2D(2, 2);
            var character = ScriptableObject.CreateInstance<CharacterData>();
            character.modifications = new List<CharacterModification>
            {
                new CharacterModification { modMaterial = true, materialProperty = "_MainTex", texture = texture },
                new CharacterModification { modMaterial = false, materialProperty = "_NormalMap", texture = texture },
            };
            character.useModificationData = true;
            character.modificationData = new AssetReferenceT<CharacterModificationData>("mod");
            hero.PostSelectInitialization(character);
            // Brightness 0.6 is written to the renderer's shared material; the "mod" key counts as
            // modification data in use although it has no catalogue entry, so the texture entries
            // are skipped.
            Assert.Equal(0.6f, renderer.sharedMaterial.GetFloat("_Brightness"), 5);
            Assert.Null(renderer.sharedMaterial.GetTexture("_MainTex"));

            // An empty key is no valid modification data, so the per-material textures apply.
            character.modificationData = new AssetReferenceT<CharacterModificationData>("");
            hero.PostSelectInitialization(character);
            Assert.Same(texture, renderer.sharedMaterial.GetTexture("_MainTex"));
            // Only the entry with modMaterial true sets its texture; the _NormalMap entry leaves
            // the material alone.
            Assert.Null(renderer.sharedMaterial.GetTexture("_NormalMap"));
        }
    }
}
