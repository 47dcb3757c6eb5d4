// Stand-in for UnityEngine.AddressableAssets (Addressables, AssetReference) (Unity Addressables package), written for this build; not Unity's code.
using System;
using System.Collections.Generic;
using UnityEngine.ResourceManagement.AsyncOperations;

namespace UnityEngine.AddressableAssets
{
    public static class Addressables
    {
        // The stand-in's catalogue: key -> asset. Filled by the host/tests through RegisterCatalogueEntry.
        private static readonly Dictionary<string, Object> Catalogue = new Dictionary<string, Object>();
        private static readonly List<AsyncOp> Pending = new List<AsyncOp>();

        // Stand-in API (not in Unity's Addressables): makes `key` load `asset`.
        public static void RegisterCatalogueEntry(string key, Object asset)
        {
            Catalogue[key] = asset;
        }

        // Stand-in API (not in Unity's Addressables): removes a key from the catalogue.
        public static void UnregisterCatalogueEntry(string key)
        {
            Catalogue.Remove(key);
        }

        public static AsyncOperationHandle<TObject> LoadAssetAsync<TObject>(object key)
        {
            var op = new AsyncOp { Key = key };
            Pending.Add(op);
            return new AsyncOperationHandle<TObject>(op);
        }

        public static void Release(AsyncOperationHandle handle)
        {
            handle.op.Version++;
        }

        // Called by the stand-in frame loop after LateUpdate: completes the loads started before.
        internal static void Tick()
        {
            foreach (var op in Pending.ToArray())
            {
                Complete(op);
            }
        }

        // Called by the stand-in frame loop's Reset.
        internal static void Reset()
        {
            Catalogue.Clear();
            Pending.Clear();
        }

        // A key missing from the catalogue completes with a null result.
        internal static void Complete(AsyncOp op)
        {
            Pending.Remove(op);
            if (Catalogue.TryGetValue(op.Key.ToString(), out var asset))
            {
                op.Result = asset;
            }
            op.IsDone = true;
            foreach (var callback in op.Callbacks)
            {
                callback();
            }
        }
    }

    [Serializable]
    public class AssetReference
    {
        [SerializeField]
        protected internal string m_AssetGUID = "";

        private AsyncOperationHandle m_Operation;

        public AssetReference(string guid)
        {
            m_AssetGUID = guid;
        }

        public virtual object RuntimeKey => m_AssetGUID;

        public bool IsValid()
        {
            return m_Operation.IsValid();
        }

        // The stand-in takes any non-empty key as valid (Unity requires a GUID-shaped key).
        public virtual bool RuntimeKeyIsValid()
        {
            return !string.IsNullOrEmpty(RuntimeKey.ToString());
        }

        // As in Unity, a reference whose load is still held refuses a second load with an invalid handle.
        public virtual AsyncOperationHandle<TObject> LoadAssetAsync<TObject>()
        {
            if (m_Operation.IsValid())
            {
                Debug.LogError("Attempting to load AssetReference that has already been loaded.");
                return default;
            }
            var handle = Addressables.LoadAssetAsync<TObject>(RuntimeKey);
            m_Operation = handle;
            return handle;
        }

        public virtual void ReleaseAsset()
        {
            if (!m_Operation.IsValid())
            {
                Debug.LogWarning("Cannot release a null or unloaded asset.");
                return;
            }
            Addressables.Release(m_Operation);
            m_Operation = default;
        }
    }

    [Serializable]
    public class AssetReferenceT<TObject> : AssetReference where TObject : Object
    {
        public AssetReferenceT(string guid) : base(guid)
        {
        }

        public virtual AsyncOperationHandle<TObject> LoadAssetAsync()
        {
            return LoadAssetAsync<TObject>();
        }
    }
}
