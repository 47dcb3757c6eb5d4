/*
 * Plays the configured character sound through the shared container's ICharacterActor each time
 * the base emitter fires; position and rotation are ignored.
 */
using UnityEngine;
using VContainer;

namespace NORDEVEX
{
    public class MovementSFXEmitter : MovementEmitter
    {
        [SerializeField]
        private CharacterSoundID soundID;
        
        private ICharacterActor _characterActor;
        
        protected override void Start()
        {
            base.Start();
            _characterActor = CoreLifetimeScope.SharedContainer.Resolve<ICharacterActor>();
        }

        protected override void Emit(Vector3 pos, Quaternion rot)
        {
            _characterActor.PlayCharacterSound(soundID);
        }
    }
}
