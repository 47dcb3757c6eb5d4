/*
 * Abstract base asset for item behaviours. Every hook is a virtual no-op, so a subclass overrides
 * only the events it reacts to: level start and end, dodge, elite kills, received damage and
 * per-update ticks. By default ResolveHealingEffect passes the healing factor through unchanged
 * and leaves the reference clamp alone.
 */
using NORDEVEX;
using UnityEngine;

namespace NORDEVEX
{
    public abstract class ItemBehaviorRoutine : ScriptableObject
    {
        /// <summary>
        /// The field is protected so subclasses can set it, and outsiders read it through
        /// IsTranslate.
        /// </summary>
        protected bool isTranslate = false;

        public bool IsTranslate => isTranslate;

        /// <summary>
        /// Defaults to false, and subclasses override it to report true.
        /// </summary>
        public virtual bool IsContinuousUpdating { get { return false; } }

        public virtual string Description()
        {
            return "";
        }

        public virtual void OnLevelStart(InstancedItem sourceItem)
        {
            
        }
        public virtual void OnLevelEnd(InstancedItem sourceItem)
        {
            
        }

        public virtual void OnDodge(ICharacterStatProvider statProvider, ICharacterActor characterActor, InstancedItem instancedItem)
        {
            
        } 

        public virtual void OnEliteKilled(ICharacterStatProvider statProvider, ICharacterActor characterActor, InstancedItem instancedItem, int count)
        {
            
        }

        /// <summary>
        /// healingFactorMaxClamp is passed by reference, so an override can tighten or loosen the
        /// cap as well as return a new factor. The base version changes neither.
        /// </summary>
        public virtual float ResolveHealingEffect(InstancedItem sourceItem, HealthRestorationSource restorationSource, float currentHealingFactor, ref float healingFactorMaxClamp)
        {
            return currentHealingFactor;
        }

        public virtual void OnReceiveDamage(ICharacterStatProvider statProvider, ICharacterActor characterActor, InstancedItem instancedItem)
        {
        }

        public virtual void OnUpdate(ICharacterStatProvider statProvider, ICharacterActor characterActor, InstancedItem instancedItem)
        {
            
        }
    }
}
