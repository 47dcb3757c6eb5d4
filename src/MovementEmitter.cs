/*
 * Base for effects that fire at intervals of distance as an object moves. On Start it finds the
 * first sibling component implementing IMovementUpdate and subscribes to its OnMovement event.
 * Each event subtracts the distance travelled, and once that budget goes negative it is reset and
 * Emit receives the position and the mover's rotation offset by rotateAxis. OnDestroy
 * unsubscribes.
 */
using UnityEngine;

namespace NORDEVEX
{
    public abstract class MovementEmitter : MonoBehaviour
    {
        [Header("Movement Configuration")]
        [SerializeField] private float emitDistance = 1;
        [SerializeField] private float emitDistanceJitter = 0.5f;
        [SerializeField] private Vector3 rotateAxis = Vector3.zero;

        private IMovementUpdate _mover;
        private Vector3 _lastPosition;
        private float _distanceToNextEmit;
        private float _lastEmitTime;

        IMovementUpdate FindMover()
        {
            var comps = GetComponents<Component>();
            foreach (var comp in comps)
            {
                if (comp is IMovementUpdate mover)
                    return mover;
            }

            return null;
        }
        protected virtual void Start()
        {
            _mover = FindMover();
            if (_mover == null)
            {
                Debug.LogError($"Can't find target mover.");
                return;
            }
            _mover.OnMovement += HandleMovement;

            _lastPosition = (_mover.MovementTransform != null) ? _mover.MovementTransform.position : Vector3.zero;
            // Starting at 0 makes the first movement event that covers any distance emit at once.
            _distanceToNextEmit = 0;
        }
        private void OnDestroy()
        {
            if(_mover != null) _mover.OnMovement -= HandleMovement;
        }
        void HandleMovement()
        {
            var tr = _mover.MovementTransform;
            var pos = tr.position;

            float dist = Vector3.Distance(pos, _lastPosition);
            _distanceToNextEmit -= dist;
            _lastPosition = pos;

            if(_distanceToNextEmit < 0)
            {
                // With emitDistance 1 and jitter 0.5, the next gap falls between 0.5 and 1.5; any
                // overshoot past zero is discarded.
                _distanceToNextEmit = emitDistance + Random.Range(-emitDistanceJitter, emitDistanceJitter);
                Emit(pos, tr.rotation * Quaternion.Euler(rotateAxis));
            }
        }

        protected virtual void Emit(Vector3 pos, Quaternion rot) {}

    }
}
