/*
 * A serializable entry that pairs an ability spawn ID with its entity and indicator prefabs, spawn
 * info and combo projectile info. Its private helpers use reflection to find a prefab component
 * whose type name ends in BreakablePropComponentAuthoring and to read or write that component's
 * public hp field.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

namespace NORDEVEX
{
    [System.Serializable]
    public class UnitAbilityItem
    {
        public AbilitySpawnID spawnID;
        public GameObject entityPrefab;
        public GameObject indicatorPrefab;
        public AbilitySpawnInfo spawnInfo;
        public List<ComboAttackProjectileInfo> comboAttackProjectileInfo;

        /// <summary>
        /// Reads hp into a local and logs when the prefab has no such component; a null prefab is
        /// skipped without a log.
        /// </summary>
        private void ExamineHealth()
        {
            if (entityPrefab != null)
            {
                var authoringComponent = GetAuthoringComponent(entityPrefab, "BreakablePropComponent");
                if (authoringComponent)
                {
                    var type = authoringComponent.GetType();
                    var fieldHP = type.GetField("hp");
                    var v = (float)fieldHP.GetValue(authoringComponent);
                }
                else
                {
                    Debug.Log("No Component Found in " + entityPrefab);
                }
            }
        }

        /// <summary>
        /// Writes the value onto the prefab's authoring component and logs it; returns without a
        /// log when no component is found.
        /// </summary>
        private void SetHealth(float value)
        {
            if (entityPrefab == null) return;

            var authoringComponent = GetAuthoringComponent(entityPrefab, "BreakablePropComponent");
            if (authoringComponent)
            {
                var type = authoringComponent.GetType();
                var fieldHP = type.GetField("hp");
                fieldHP.SetValue(authoringComponent, value);

                Debug.Log("Updated Health Value => " + value.ToString());
            }
        }

        /// <summary>
        /// Matches on the end of the full type name, so any namespace prefix is accepted, and
        /// returns the first match in GetComponents order, or null.
        /// </summary>
        private Component GetAuthoringComponent(GameObject gameObject, string componentTypeName)
        {
            var fullName = $"{componentTypeName}Authoring";
            
            foreach (var component in gameObject.GetComponents<Component>())
            {
                var type = component.GetType();

                if (type.ToString().EndsWith(fullName))
                {
                    return component;
                }
            }

            return null;
        }
    }
}
