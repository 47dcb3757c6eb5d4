using System.Collections.Generic;
using UnityEngine;

namespace NORDEVEX
{
    /// <summary>
    /// Returns pooled objects to their pools once their delay has passed on the frame clock.
    /// </summary>
    public class DelayedPoolManager : MonoBehaviour
    {
        public static DelayedPoolManager Instance { get; private set; }

        private readonly List<(GameObject go, float time)> _pending = new List<(GameObject, float)>();

        private void Awake()
        {
            Instance = this;
        }

        public void AddToPoolLater(GameObject go, float seconds)
        {
            _pending.Add((go, Time.time + seconds));
        }

        private void Update()
        {
            for (int i = _pending.Count - 1; i >= 0; i--)
            {
                if (_pending[i].time > Time.time)
                    continue;
                PoolManager.ReturnToPool(_pending[i].go);
                _pending.RemoveAt(i);
            }
        }
    }
}
