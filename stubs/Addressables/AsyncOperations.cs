// Stand-in for UnityEngine.ResourceManagement.AsyncOperations (Addressables / ResourceManager), written for this build; not Unity's code.
using System;
using System.Collections.Generic;

namespace UnityEngine.ResourceManagement.AsyncOperations
{
    // One load; shared by every handle to it. Not Unity API.
    internal sealed class AsyncOp
    {
        internal object Key;
        internal object Result;
        internal bool IsDone;
        internal int Version;
        // Handlers in subscription order.
        internal readonly List<Action> Callbacks = new List<Action>();
    }

    public struct AsyncOperationHandle
    {
        internal readonly AsyncOp op;
        internal readonly int version;

        internal AsyncOperationHandle(AsyncOp op, int version)
        {
            this.op = op;
            this.version = version;
        }

        public bool IsValid()
        {
            return op != null && op.Version == version;
        }

        public bool IsDone => op.IsDone;
        public object Result => op.Result;

        public object WaitForCompletion()
        {
            UnityEngine.AddressableAssets.Addressables.Complete(op);
            return op.Result;
        }
    }

    public struct AsyncOperationHandle<TObject>
    {
        internal readonly AsyncOp op;
        internal readonly int version;

        internal AsyncOperationHandle(AsyncOp op)
        {
            this.op = op;
            version = op.Version;
        }

        public static implicit operator AsyncOperationHandle(AsyncOperationHandle<TObject> handle)
        {
            return new AsyncOperationHandle(handle.op, handle.version);
        }

        public bool IsDone => op.IsDone;
        public TObject Result => op.Result is TObject result ? result : default;

        public event Action<AsyncOperationHandle> CompletedTypeless
        {
            add
            {
                AsyncOperationHandle self = this;
                op.Callbacks.Add(() => value(self));
            }
            // Removing a handler does nothing here, unlike Addressables, which unsubscribes it.
            remove
            {
            }
        }

        public TObject WaitForCompletion()
        {
            // Unlike Addressables, which completes an operation once, this stub reruns every
            // completion handler each time it is called.
            UnityEngine.AddressableAssets.Addressables.Complete(op);
            return Result;
        }
    }
}
