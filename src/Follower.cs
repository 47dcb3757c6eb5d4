/*
 * Moves its GameObject smoothly toward the Hero's camera tracking position plus an offset, once
 * per frame after Update. It stops while the hero is dead and raises eventFollowTransformUpdated
 * after each move. In Awake the offset is set to the object's own starting world position.
 */
using System;
using UnityEngine;

namespace NORDEVEX {
    public class Follower : MonoBehaviour {

        public System.Action eventFollowTransformUpdated;

        /// <summary>
        /// Writing this field directly leaves StableOffset unchanged; only the Offset setter and
        /// Awake update both values.
        /// </summary>
        [SerializeField] public Vector3 offset;
        [SerializeField]
        private float speed;

        private Hero hero;
        private Vector3 _initialOffset;

        public Vector3 StableOffset => _initialOffset;

        public Vector3 Offset {
            get => offset;
            set {
                this.offset = value;
                _initialOffset = value;
            }
        }

        private void Awake() {
            // Takes the first Hero that Unity finds in the loaded scenes; LateUpdate reads it
            // every frame.
            hero = FindObjectOfType<Hero>();
            offset = transform.position;
            _initialOffset = this.offset;
        }

        private void LateUpdate() {
            if (hero.IsDie)
                return;
            // Lerp clamps its factor to 0..1, so each frame covers speed times deltaTime of the
            // remaining gap. For example, speed 5 at 0.02 s covers 10% of the gap, and a factor of
            // 1 or more snaps straight to the target.
            transform.position = Vector3.Lerp(transform.position, hero.CameraTrackingPosition() + offset, Time.deltaTime * speed);
            eventFollowTransformUpdated?.Invoke();
        }
    }
}
