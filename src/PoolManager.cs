using System.Collections.Generic;
using UnityEngine;

namespace NORDEVEX
{
    /// <summary>
    /// One pool per prefab: hands out an inactive pooled instance, or a new one when none is free.
    /// </summary>
    public class PoolManager
    {
        private static readonly Dictionary<GameObject, PoolManager> Pools = new Dictionary<GameObject, PoolManager>();
        private static readonly Dictionary<GameObject, PoolManager> PoolOfInstance = new Dictionary<GameObject, PoolManager>();

        private readonly GameObject _prefab;
        private readonly Stack<GameObject> _free = new Stack<GameObject>();

        private PoolManager(GameObject prefab)
        {
            _prefab = prefab;
        }

        public static PoolManager GetPool(GameObject prefab)
        {
            if (!Pools.TryGetValue(prefab, out var pool))
            {
                pool = new PoolManager(prefab);
                Pools[prefab] = pool;
            }
            return pool;
        }

        public Object RetrieveObject(Vector3 position, Quaternion rotation)
        {
            if (_free.Count > 0)
            {
                var pooled = _free.Pop();
                pooled.transform.position = position;
                pooled.transform.rotation = rotation;
                pooled.SetActive(true);
                return pooled;
            }

            var created = Object.Instantiate(_prefab, position, rotation);
            PoolOfInstance[created] = this;
            return created;
        }

        /// <summary>
        /// Deactivates the instance and makes it free again in the pool it came from.
        /// </summary>
        internal static void ReturnToPool(GameObject instance)
        {
            instance.SetActive(false);
            PoolOfInstance[instance]._free.Push(instance);
        }
    }
}
