/*
 * Defines two enemy death records. The runtime record holds an ID, location, experience and elite
 * flag. The serializable record holds an ID, an Addressables prefab reference and a frame count.
 */
using Unity.Mathematics;
using UnityEngine.AddressableAssets;

namespace NORDEVEX
{
    public struct EnemyDeathData
    {
        public EnemyID enemyID;
        public float3 location;
        public int exp;
        public bool isElite;
    }

    [System.Serializable]
    public struct EnemyDeathInfo
    {
        public EnemyID enemyID;
        public AssetReference prefabRef;
        public float frameCount;
    }
}
