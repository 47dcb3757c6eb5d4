// Stand-in for UnityEngine.ResourceManagement.AsyncOperations (Addressables / ResourceManager), written for this build; not Unity's code.
using System;
using System.Collections.Generic;

namespace UnityEngine.ResourceManagement.AsyncOperations
{
    public enum AsyncOperationStatus
    {
        None,
        Succeeded,
        Failed
    }

    // One load; shared by every handle to it. Not Unity API.
    internal sealed class AsyncOp
    {
        internal object Key;
        internal Type ResultType;
        internal object Result;
        internal AsyncOperationStatus Status;
        internal Exception Exception;
        internal bool IsDone;
        internal int Version;
        internal int RefCount = 1;
        internal int CreationFrame;
        // Handlers in subscription order, keyed by the user's delegate so that "-=" finds them.
        internal readonly List<(Delegate key, Action call)> Callbacks = new List<(Delegate, Action)>();

        internal void AddCallback(Delegate key, Action call)
        {
            if (key == null)
            {
                return;
            }
            if (IsDone)
            {
                // As Unity does, a handler added after completion is called on the next ResourceManager update.
                UnityEngine.AddressableAssets.Addressables.Defer(this, call);
            }
            else
            {
                Callbacks.Add((key, call));
            }
        }

        internal void RemoveCallback(Delegate key)
        {
            int index = Callbacks.FindIndex(c => Equals(c.key, key));
            if (index >= 0)
            {
                Callbacks.RemoveAt(index);
            }
        }

        internal static Exception Invalid()
        {
            return new Exception("Attempting to use an invalid operation handle");
        }
    }

    public struct AsyncOperationHandle : IEquatable<AsyncOperationHandle>
    {
        internal readonly AsyncOp op;
        internal readonly int version;

        internal AsyncOperationHandle(AsyncOp op, int version)
        {
            this.op = op;
            this.version = version;
        }

        internal AsyncOp InternalOp
        {
            get
            {
                if (!IsValid())
                {
                    throw AsyncOp.Invalid();
                }
                return op;
            }
        }

        public bool IsValid()
        {
            return op != null && op.Version == version;
        }

        public bool IsDone => !IsValid() || op.IsDone;
        public object Result => InternalOp.Result;

        public object WaitForCompletion()
        {
            if (IsValid() && !op.IsDone)
            {
                UnityEngine.AddressableAssets.Addressables.Complete(op);
            }
            return IsValid() ? op.Result : null;
        }

        public bool Equals(AsyncOperationHandle other)
        {
            return op == other.op && version == other.version;
        }
    }

    public struct AsyncOperationHandle<TObject> : IEquatable<AsyncOperationHandle<TObject>>
    {
        internal readonly AsyncOp op;
        internal readonly int version;

        internal AsyncOperationHandle(AsyncOp op)
        {
            this.op = op;
            version = op.Version;
        }

        internal AsyncOp InternalOp
        {
            get
            {
                if (!IsValid())
                {
                    throw AsyncOp.Invalid();
                }
                return op;
            }
        }

        public static implicit operator AsyncOperationHandle(AsyncOperationHandle<TObject> handle)
        {
            return handle.op == null ? default : new AsyncOperationHandle(handle.op, handle.version);
        }

        public bool IsValid()
        {
            return op != null && op.Version == version;
        }

        public bool IsDone => !IsValid() || op.IsDone;
        public TObject Result => InternalOp.Result is TObject result ? result : default;

        public event Action<AsyncOperationHandle> CompletedTypeless
        {
            add
            {
                AsyncOperationHandle self = this;
                InternalOp.AddCallback(value, () => value(self));
            }
            remove
            {
                InternalOp.RemoveCallback(value);
            }
        }

        public TObject WaitForCompletion()
        {
            if (IsValid() && !op.IsDone)
            {
                UnityEngine.AddressableAssets.Addressables.Complete(op);
            }
            return IsValid() ? Result : default;
        }

        public bool Equals(AsyncOperationHandle<TObject> other)
        {
            return op == other.op && version == other.version;
        }

        public override bool Equals(object obj)
        {
            return obj is AsyncOperationHandle<TObject> other && Equals(other);
        }

        public override int GetHashCode()
        {
            return op == null ? 0 : op.GetHashCode() * 17 + version;
        }
    }
}
