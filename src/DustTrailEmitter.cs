/*
 * Spawns a dust effect at each emitted position and removes it after one second.
 */
using UnityEngine;

namespace NORDEVEX
{
    public class DustTrailEmitter : MovementEmitter
    {
        [SerializeField, Header("Prefabs")]
        private GameObject dustPrefab;

        [SerializeField]
        private bool usePool;
        
        protected override void Emit(Vector3 pos, Quaternion rot)
        {
            // With the pool on, the object goes back to its pool after the delay instead of being
            // destroyed.
            if (usePool)
            {
                GameObject go = (GameObject)PoolManager.GetPool(dustPrefab).RetrieveObject(pos, rot);
                DelayedPoolManager.Instance.AddToPoolLater(go, 1f);
            }
            else
            {
                GameObject go = Instantiate(dustPrefab, pos, rot);
                Destroy(go, 1f);
            }
        }
    }
}
