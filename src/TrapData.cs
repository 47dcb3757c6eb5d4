/*
 * Describes one trap type as a ScriptableObject asset. It holds damage values for the hero and for
 * enemies, damage reach, timing fields, a spawn height offset, and the prefabs used for its
 * attacks.
 */
using UnityEngine;

namespace NORDEVEX {
    [CreateAssetMenu(menuName = "Database/TrapData")]
    public class TrapData : ScriptableObject {
        public TrapID trapID;
        public StreamAnimationType streamAnimType;
        /// <summary>
        /// Each damage value is stored as a Vector2 with two components.
        /// </summary>
        public Vector2 damageToHero;
        public Vector2 damageToEnemy;
        public float radiusOfHeroDamage;
        public float areaOfEnemyDamage;
        public float cooldown;
        public float actionTime;
        public bool randomTimeStart;
        public float randomTime;
        public float posYOffsetWhenSpawn;
        [Space]
        public GameObject castingAttackPlayerPrefab;
        public GameObject castingAttackEnemyPrefab;
    }
}
