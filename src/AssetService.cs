/*
 * Loads enemy, enemy death and boss prefabs and character modification data through Addressables,
 * and keeps the handles so they can be fetched and released later. Enemy and death prefabs are
 * queued first by LoadEnemyAssets and LoadEnemyDeadAssets, which also map each enemy ID to its
 * reference. StartLoading then starts every queued load at once, tracks completions to update
 * LoadingProgress and raises eventAssetLoaded when the last one finishes. The prefab getters read
 * the handles that StartLoading stored, blocking on any load still running, so StartLoading must
 * run before they are called. Boss prefabs and modification data keep handles of their own and are
 * not counted in the progress.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;

namespace NORDEVEX
{
    public class AssetService
    {
        public struct ReferenceHandle
        {
            public AssetReference assetReference;
            public AsyncOperationHandle handle;
        }

        public struct ReferenceHandleT<TObject> where TObject : UnityEngine.Object
        {
            public AssetReferenceT<TObject> assetReference;
            public AsyncOperationHandle<TObject> handle;
        }

        /// <summary>
        /// Maps enemy ID to death prefab reference; several IDs may share one reference, and the
        /// prefab is loaded once per reference.
        /// </summary>
        private Dictionary<EnemyID, AssetReference> enemyDeathReferenceMap =
            new Dictionary<EnemyID, AssetReference>();

        private Dictionary<EnemyID, AssetReference> enemyReferenceMap = new Dictionary<EnemyID, AssetReference>();

        private Dictionary<EnemyID, ReferenceHandle> bossControllerReferenceMap =
            new Dictionary<EnemyID, ReferenceHandle>();

        /// <summary>
        /// Filled only by StartLoading, keyed by reference, so the ID maps resolve to a handle
        /// through the reference.
        /// </summary>
        private Dictionary<AssetReference, AsyncOperationHandle> loadedReferences =
            new Dictionary<AssetReference, AsyncOperationHandle>();

        /// <summary>
        /// References queued by the Load calls, waiting for StartLoading.
        /// </summary>
        private List<AssetReference> _loadingReferences = new List<AssetReference>();

        //  charId vs. ModificationData池
        public Dictionary<CharacterID, AsyncOperationHandle<CharacterModificationData>> _charModDataMap =
            new Dictionary<CharacterID, AsyncOperationHandle<CharacterModificationData>>();

        /// <summary>
        /// Modification data references loaded here, kept so ReleaseResouces can release them.
        /// </summary>
        private List<AssetReferenceT<CharacterModificationData>> _managedCharModData =
            new List<AssetReferenceT<CharacterModificationData>>();

        /// <summary>
        /// Number of loads from the last StartLoading that have not completed yet.
        /// </summary>
        private int _loadCount;
        public event Action eventAssetLoaded;
        private float _loadingProgress;

        /// <summary>
        /// Fraction of the last StartLoading batch that has completed, from 0 to 1, set by
        /// HandleOnCompleted.
        /// </summary>
        public float LoadingProgress => _loadingProgress;

        /// <summary>
        /// Returns a new list, so changes to it do not affect the map.
        /// </summary>
        public List<EnemyID> AllEnemyDeathID()
        {
            return enemyDeathReferenceMap.Keys.ToList();
        }

        /// <summary>
        /// Returns null for an ID never passed to LoadBossAsset; otherwise blocks until that load
        /// finishes.
        /// </summary>
        public GameObject GetBossControllerPrefab(EnemyID enemyID)
        {
            if (bossControllerReferenceMap.ContainsKey(enemyID))
            {
                var h = bossControllerReferenceMap[enemyID].handle;
                if (!h.IsDone) h.WaitForCompletion();
                return h.Result as GameObject;
            }

            return null;
        }

        /// <summary>
        /// Throws KeyNotFoundException if the ID was filtered out by LoadEnemyDeadAssets or if
        /// StartLoading has not run since it was queued.
        /// </summary>
        public GameObject GetEnemyDeathPrefab(EnemyID enemyID)
        {
            var assetReference = enemyDeathReferenceMap[enemyID];
            var op = loadedReferences[assetReference];
            if (!op.IsDone)
                op.WaitForCompletion();
            return op.Result as GameObject;
        }

        public GameObject GetEnemyPrefab(EnemyID enemyID)
        {
            var assetReference = enemyReferenceMap[enemyID];
            var op = loadedReferences[assetReference];
            if (!op.IsDone)
                op.WaitForCompletion();
            return op.Result as GameObject;
        }

        /// <summary>
        /// Only IDs in filteredIdSet with a non-null prefab reference are mapped; calling again for
        /// the same ID replaces its reference. Nothing is loaded here, the references only join the
        /// queue for StartLoading.
        /// </summary>
        public void LoadEnemyAssets(EnemyManifest manifest, HashSet<EnemyID> filteredIdSet)
        {
            List<AssetReference> loadPrefabRefs = new List<AssetReference>();
            foreach (var edata in manifest.list)
            {
                if (filteredIdSet.Contains(edata.enemyID) && edata.entityPrefabRef != null)
                {
                    enemyReferenceMap[edata.enemyID] = edata.entityPrefabRef;
                    // Several IDs can share one prefab; it is queued once per call, and duplicates
                    // across calls are removed by StartLoading.
                    if (!loadPrefabRefs.Contains(edata.entityPrefabRef))
                    {
                        loadPrefabRefs.Add(edata.entityPrefabRef);
                    }
                }
            }

            Debug.Log($"Will Load EnemyData Prefab count: {loadPrefabRefs.Count}");
            _loadingReferences.AddRange(loadPrefabRefs);
        }

        /// <summary>
        /// Same flow as LoadEnemyAssets, for the death prefabs.
        /// </summary>
        public void LoadEnemyDeadAssets(EnemyDeathManifest edManifest, HashSet<EnemyID> filteredIdSet)
        {
            List<AssetReference> loadPrefabRefs = new List<AssetReference>();
            foreach (var ed in edManifest.list)
            {
                if (filteredIdSet.Contains(ed.enemyID) && ed.prefabRef != null)
                {
                    enemyDeathReferenceMap[ed.enemyID] = ed.prefabRef;
                    if (!loadPrefabRefs.Contains(ed.prefabRef))
                    {
                        loadPrefabRefs.Add(ed.prefabRef);
                    }
                }
            }

            Debug.Log($"Will Load EnemyDeath Prefab count: {loadPrefabRefs.Count}");

            _loadingReferences.AddRange(loadPrefabRefs);
        }

        /// <summary>
        /// The first reference given for an enemy ID wins; later calls for that ID are ignored.
        /// </summary>
        public void LoadBossAsset(EnemyID enemyID, AssetReference assetReference)
        {
            if (bossControllerReferenceMap.ContainsKey(enemyID))
                return;

            // The load starts at once and is not tied to the completion counter, so it has no
            // effect on LoadingProgress or eventAssetLoaded.
            AsyncOperationHandle<GameObject> op = assetReference.LoadAssetAsync<GameObject>();

            bossControllerReferenceMap[enemyID] = new ReferenceHandle()
                { assetReference = assetReference, handle = op };
        }

        /// <summary>
        /// Returns null when the character has modification data turned off. Results are cached per
        /// character ID, so a second character data with the same ID gets the first one's result.
        /// </summary>
        public CharacterModificationData LoadModificationData(CharacterData charData)
        {
            if (!charData.useModificationData)
            {
                Debug.Log("No mod data enabled");
                return null;
            }

            if (_charModDataMap.ContainsKey(charData.characterID))
            {
                var cacheH = _charModDataMap[charData.characterID];
                if (!cacheH.IsDone) cacheH.WaitForCompletion();
                return cacheH.Result;
            }

            // Unlike the prefabs, this load blocks the caller until the asset is ready.
            var op = charData.modificationData.LoadAssetAsync();
            _charModDataMap.Add(charData.characterID, op);
            _managedCharModData.Add(charData.modificationData);
            op.WaitForCompletion();
            return op.Result;
        }

        public void StartLoading()
        {
            // A reference queued by both Load calls, or loaded by an earlier StartLoading, loads once.
            _loadingReferences = _loadingReferences.Distinct().Where(r => !loadedReferences.ContainsKey(r)).ToList();
            // With nothing new to load, the event fires at once and LoadingProgress keeps its last
            // value.
            _loadCount = _loadingReferences.Count;
            if (_loadCount == 0)
            {
                eventAssetLoaded?.Invoke();
                return;
            }

            foreach (var reference in _loadingReferences)
            {
                var op = reference.LoadAssetAsync<GameObject>();
                // The handle is stored before it completes so the getters can wait on it with
                // WaitForCompletion.
                loadedReferences[reference] = op;
                op.CompletedTypeless += HandleOnCompleted;
            }
        }

        private void HandleOnCompleted(AsyncOperationHandle handle)
        {
            _loadCount--;
            if (_loadingReferences.Count > 0)
            {
                // With 4 queued references, after the first completion _loadCount is 3 and
                // progress is 1 - 3/4 = 0.25; after the last it is 1.
                _loadingProgress = 1.0f - (_loadCount / (float)_loadingReferences.Count);
            }

            // The event fires once, when the last load of the batch completes.
            if (_loadCount == 0)
                eventAssetLoaded?.Invoke();
        }

        /// <summary>
        /// Releases through each AssetReference held in the ID maps, the boss map and the
        /// modification data list.
        /// </summary>
        public void ReleaseResouces()
        {
            foreach (var reference in enemyDeathReferenceMap.Values) reference.ReleaseAsset();
            foreach (var reference in enemyReferenceMap.Values) reference.ReleaseAsset();
            foreach (var pair in bossControllerReferenceMap)
            {
                pair.Value.assetReference.ReleaseAsset();
            }

            foreach (var charModRef in _managedCharModData)
            {
                charModRef.ReleaseAsset();
            }
        }
    }
}
