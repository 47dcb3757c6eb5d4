// Stand-in for UnityEngine.AddressableAssets (Addressables, AssetReference) (Unity Addressables package), written for this build; not Unity's code.
using System;
using System.Collections.Generic;
using UnityEngine.ResourceManagement.AsyncOperations;

namespace UnityEngine.AddressableAssets
{
    public class InvalidKeyException : Exception
    {
        public object Key { get; private set; }
        public Type Type { get; private set; }

        public InvalidKeyException(object key, Type type)
            : base($"No Location found for Key={key}, Type={type}")
        {
            Key = key;
            Type = type;
        }
    }

    public static class Addressables
    {
        // The stand-in's catalogue: key -> asset. Filled by the host/tests through RegisterCatalogueEntry.
        private static readonly Dictionary<string, Object> Catalogue = new Dictionary<string, Object>();
        private static readonly List<AsyncOp> Pending = new List<AsyncOp>();
        private static readonly Dictionary<(string, Type), AsyncOp> Live = new Dictionary<(string, Type), AsyncOp>();
        private static readonly List<(AsyncOp op, Action call)> Deferred = new List<(AsyncOp, Action)>();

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
            if (key is AssetReference reference)
            {
                key = reference.RuntimeKey;
            }
            string keyString = key?.ToString() ?? "";
            if (Live.TryGetValue((keyString, typeof(TObject)), out var shared) && shared.Status != AsyncOperationStatus.Failed)
            {
                shared.RefCount++;
                return new AsyncOperationHandle<TObject>(shared);
            }
            var op = new AsyncOp { Key = key, ResultType = typeof(TObject), CreationFrame = Time.frameCount };
            Live[(keyString, typeof(TObject))] = op;
            Pending.Add(op);
            return new AsyncOperationHandle<TObject>(op);
        }

        public static void Release(AsyncOperationHandle handle)
        {
            if (!handle.IsValid())
            {
                Debug.LogError("Addressables.Release was called on an invalid operation handle.");
                return;
            }
            var op = handle.op;
            if (--op.RefCount > 0)
            {
                return;
            }
            op.Version++;
            Pending.Remove(op);
            Deferred.RemoveAll(d => d.op == op);
            foreach (var pair in new List<KeyValuePair<(string, Type), AsyncOp>>(Live))
            {
                if (pair.Value == op)
                {
                    Live.Remove(pair.Key);
                }
            }
        }

        // Called by the stand-in frame loop after LateUpdate: completes the loads started before this frame
        // and calls handlers added after completion.
        internal static void Tick()
        {
            foreach (var op in Pending.ToArray())
            {
                if (op.CreationFrame < Time.frameCount && !op.IsDone)
                {
                    Complete(op);
                }
            }
            var deferred = Deferred.ToArray();
            Deferred.Clear();
            foreach (var d in deferred)
            {
                Invoke(d.call);
            }
        }

        // Called by the stand-in frame loop's Reset.
        internal static void Reset()
        {
            foreach (var op in Live.Values)
            {
                op.Version++;
            }
            Catalogue.Clear();
            Pending.Clear();
            Live.Clear();
            Deferred.Clear();
        }

        internal static void Defer(AsyncOp op, Action call)
        {
            Deferred.Add((op, call));
        }

        internal static void Complete(AsyncOp op)
        {
            Pending.Remove(op);
            string keyString = op.Key?.ToString() ?? "";
            if (Catalogue.TryGetValue(keyString, out var asset) && asset != null && op.ResultType.IsInstanceOfType(asset))
            {
                op.Result = asset;
                op.Status = AsyncOperationStatus.Succeeded;
            }
            else
            {
                op.Result = null;
                op.Status = AsyncOperationStatus.Failed;
                op.Exception = new InvalidKeyException(op.Key, op.ResultType);
                Debug.LogError(op.Exception.Message);
            }
            op.IsDone = true;
            var callbacks = op.Callbacks.ToArray();
            op.Callbacks.Clear();
            foreach (var callback in callbacks)
            {
                Invoke(callback.call);
            }
        }

        private static void Invoke(Action call)
        {
            // Unity logs exceptions thrown by completion handlers instead of passing them on.
            try
            {
                call();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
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
            m_AssetGUID = guid ?? "";
        }

        public virtual object RuntimeKey => m_AssetGUID ?? "";

        public bool IsValid()
        {
            return m_Operation.IsValid();
        }

        // The stand-in takes any non-empty key as valid (Unity requires a GUID-shaped key).
        public virtual bool RuntimeKeyIsValid()
        {
            return !string.IsNullOrEmpty(RuntimeKey?.ToString());
        }

        public virtual AsyncOperationHandle<TObject> LoadAssetAsync<TObject>()
        {
            if (m_Operation.IsValid())
            {
                Debug.LogError("Attempting to load AssetReference that has already been loaded. Handle is exposed through getter OperationHandle");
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
