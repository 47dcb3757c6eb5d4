/*
 * ScriptableObject with empty hooks for run start, character and weapon readiness and run end;
 * subclasses override only the hooks they need.
 */
using UnityEngine;

namespace NORDEVEX
{
    public class CharacterBehavior : ScriptableObject
    {
        public virtual void OnRunReady(IGameStateProvider stateProvider, IUnlockStatusProvider unlockStatusProvider, ICharacterStatProvider characterStatProvider, ICharacterActor characterActor)
        {
            //--Do Nothing
        }
        public virtual void OnCharacterAndWeaponsReady(ICharacterActor characterActor)
        {
            //--Do Nothing
        }

        public virtual void OnRunEnd(IGameStateProvider stateProvider)
        {
            //--Do Nothing
        }
    }
}
