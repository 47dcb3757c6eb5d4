/*
 * Moves the hero each frame from the horizontal and vertical input axes, turned to match the
 * camera, and drives the animator's Run, MoveSpeed, VelX and VelZ parameters. In twin-stick mode
 * the hero faces the provider's aiming target, and VelX/VelZ give the movement direction relative
 * to that facing; otherwise the hero faces where it moves. RunToLocation plays a scripted DOTween
 * run that blocks Update until it completes. FixedUpdate zeroes rigidbody velocity and LateUpdate
 * clamps the position to the level layout, so the transform writes here are what move the hero.
 */
using NORDEVEX.FSM;
using DG.Tweening;
using System;
using System.Linq;
using Unity.Mathematics;
using UnityEngine;
using UnityEngine.UI;
using VContainer;

namespace NORDEVEX
{
    public class HeroMovement : MonoBehaviour, IMovementUpdate
    {
        [SerializeField]
        private float speedRotate = 15;

        [SerializeField]
        private float protoSpeed = 6;

        [SerializeField]
        private Animator animator;

        [Inject]
        private IHeroMovementProvider _heroMovementProvider;

        [Inject]
        private ILevelLayoutProvider _levelLayoutProvider;

        [Inject]
        private ICharacterControlModeProvider _controlModeProvider;

        [Inject]
        private IGameStateProvider _gameStateProvider;

        [Inject]
        ICursorManager _cursorManager;
        
        /// <summary>
        /// Horizontal plane through the origin with an up normal; screen rays are intersected with
        /// it to find ground points.
        /// </summary>
        Plane _raycastPlane = new Plane(Vector3.up, Vector3.zero);

        /// <summary>
        /// Set to true when an axis is active while a key or button is held, and to false when an
        /// axis moves with none held; keyboard input is read raw and snapped to -1, 0 or 1.
        /// </summary>
        public bool UsingKeyBoard { get; private set; } = true;

        public event Action OnMovement;
        Rigidbody rg;
        Camera _lookCamera;

        public Transform MovementTransform => transform;

        Vector3 _mappedMovement;
        /// <summary>
        /// Set to 0.1 by every OnMovement and counted down in Update, so IsStationary turns true
        /// 0.1 seconds after the last moving frame.
        /// </summary>
        float _movementTimer;

        /// <summary>
        /// Seconds the movement direction has stayed within 0.1 on x and z of the previous frame's
        /// direction; reset by a direction change or by no input.
        /// </summary>
        float _accelerationTimer;
        Vector3 _currentMovementDirection;

        public bool IsStationary => _movementTimer <= 0 && !_movingToDefinedLocation;

        void Awake()
        {
            rg = GetComponent<Rigidbody>();
            _lookCamera = Camera.main;
            OnMovement += UpdateMovementTimer;
        }

        void UpdateMovementTimer()
        {
            _movementTimer = 0.1f;
        }

        bool _movingToDefinedLocation;
        public bool MovingToDefinedLocation => _movingToDefinedLocation;
        public float AccelerationTimer => _accelerationTimer;

        /// <summary>
        /// Cancels any velocity physics gives the rigidbody each step, so collisions do not keep
        /// pushing the hero.
        /// </summary>
        void FixedUpdate()
        {
            if(rg.velocity.magnitude > 0)
            {
                rg.velocity = Vector3.zero;
            }
        }

        /// <summary>
        /// Snaps to the sign and leaves 0 at 0, so a keyboard diagonal becomes (1, 1) before the
        /// length correction.
        /// </summary>
        public static void Remap(ref float value)
        {
            if (value > 0)
            {
                value = 1;
            }
            else if (value < 0)
            {
                value = -1;
            }
        }

        /// <summary>
        /// Editor view of the last movement direction, scaled by 10.
        /// </summary>
        void OnDrawGizmos()
        {
            Gizmos.color = new Color32(255, 128, 0, 255);
            Gizmos.DrawSphere(transform.position + _mappedMovement * 10, 0.3f);
            Gizmos.DrawRay(transform.position, _mappedMovement * 10);
        }

        /// <summary>
        /// Projects the hero to the screen, moves a quarter of the screen height up, and casts that
        /// point onto the ground plane. The angle between hero-to-that-point and world forward (+Z)
        /// is how far screen-up is turned from world forward. If the ray misses the plane,
        /// ScreenToWorldPoint of the same point is used instead.
        /// </summary>
        public float GetDirectionOffset()
        {
            var camera = _lookCamera;
            var heroPosition = transform.position.ToPinnedY();
            var heroPointerScreenPosition = camera.WorldToScreenPoint(heroPosition) + new Vector3(0f, Screen.height * 0.25f);
            
            var mousePosition = Vector3.zero;

            var heroForvardPosition = heroPosition + new Vector3(0, 0, 2f);
            var ray = camera.ScreenPointToRay(heroPointerScreenPosition);
            if (_raycastPlane.Raycast(ray, out var distance))
                mousePosition = ray.GetPoint(distance).ToPinnedY();
            else
                mousePosition = camera.ScreenToWorldPoint(heroPointerScreenPosition).ToPinnedY();

            var mouseToHeroDirection = (mousePosition - heroPosition).normalized;
            var heroForvardDirection = (heroForvardPosition - heroPosition).normalized;

            // Signed about the up axis, so the camera may turn either way from world forward.
            return Vector3.SignedAngle(mouseToHeroDirection, heroForvardDirection, Vector3.up);
        }       

        /// <summary>
        /// Pushes the hero out of a circle on the ground to its edge, along the centre-to-hero
        /// line. Example: centre (0,0,0), radius 3, hero at (1,0,0) moves to (3,0,0). The written y
        /// is 0; at the exact centre a random nearby point is picked instead.
        /// </summary>
        public void DenySpace(Vector3 position, float radius)
        {
            var heroPosition = transform.position;
            position.y = 0;
            heroPosition.y = 0;

            var distance = Vector3.Distance(heroPosition, position);

            if (distance >= radius)
                return;
            if(distance <= float.Epsilon)
            {
                transform.position = RGUtility.RandomPositionNearby(position, radius, radius);
                return;
            }

            var direction = heroPosition - position;

            transform.position = position + direction.normalized * radius;
        }        
        
        /// <summary>
        /// Outside the radius, moves the hero toward the centre by speed times frame time per call,
        /// e.g. speed 6 at 60 fps moves 0.1 units; inside, nothing happens. The flattened position
        /// with y 0 is written back.
        /// </summary>
        public void ClampWithinSpace(Vector3 position, float radius, float speed)
        {
            var heroPosition = transform.position;
            position.y = 0;
            heroPosition.y = 0;

            var distance = Vector3.Distance(heroPosition, position);

            if (distance <= radius)
                return;

            var direction = position - heroPosition;

            transform.position = heroPosition + direction.normalized * speed * Time.deltaTime;
        }

        /// <summary>
        /// Duration is distance over the speed-scaled move speed: 12 units at MoveSpeed 6 with
        /// speedupFactor 2 takes 1 second. The turn to face the target takes speedRotate * 0.015
        /// seconds (0.225 at 15) and is joined with the move, so both start together; the second
        /// turn, the Preview flag and the 0.4-second hold follow arrival.
        /// </summary>
        public Sequence RunToLocation(Vector3 targetPosition, Quaternion completeRotation, float speedupFactor, Action runCompleteCallback, bool turnOffCollider = false)
        {
            if(turnOffCollider)
            {
                rg.isKinematic = true;
            }
            
            var toTarget = targetPosition - transform.position;
            var distance = toTarget.magnitude;
            _movingToDefinedLocation = true;

            var moveSpeed = Mathf.Max(0, _heroMovementProvider.MoveSpeed) * speedupFactor;
            var moveSpeedMultiplier = Mathf.Max(0, _heroMovementProvider.MoveSpeedMultiplier) * speedupFactor;

            float duration = distance / moveSpeed;
            
            animator.SetBool("Run", true);
            animator.SetFloat("MoveSpeed", moveSpeedMultiplier);
            animator.SetFloat("VelX", 0);
            animator.SetFloat("VelZ", 1);

            return DOTween.Sequence()
                          .Append(transform.DORotateQuaternion(Quaternion.LookRotation(toTarget, Vector3.up), speedRotate * 0.015f).SetEase(Ease.Linear))
                          .Join(transform.DOMove(targetPosition, duration, false).SetEase(Ease.Linear))
                          .AppendCallback(() => animator.SetBool("Run", false))
                          .Append(transform.DORotateQuaternion(completeRotation, speedRotate * 0.015f).SetEase(Ease.Linear))
                          .AppendCallback(() => animator.SetBool("Preview", true))
                          .AppendInterval(0.4f)
                          .OnComplete(() =>
                          {
                              if (turnOffCollider)
                              {
                                  rg.isKinematic = false;
                              }
                              // Cleared only on completion, before the callback, so a run it
                              // starts keeps input blocked. A killed sequence leaves Update
                              // blocked and the rigidbody kinematic.
                              _movingToDefinedLocation = false;
                              runCompleteCallback?.Invoke();
                          });
        }
       
        void Update()
        {
            // A scripted run owns the transform; returning here also freezes _movementTimer.
            if(_movingToDefinedLocation)
            {
                return;
            }

            if(_movementTimer > 0)
            {
                _movementTimer -= Time.deltaTime;
            }

            // These early exits leave the animator parameters at their last values, unlike the
            // movement lock, which clears Run.
            if (_heroMovementProvider.IsHeroDead || _heroMovementProvider.StopInput)
                return;
            
            if (!_gameStateProvider.IsGameStateAllowsMovement)
                return;

            if (_heroMovementProvider.IsMovementLocked)
            {
                animator.SetBool("Run", false);
                return;
            }

            var speed = Mathf.Max(0, _heroMovementProvider.MoveSpeed);
            var moveSpeedMultiplier = Mathf.Max(0, _heroMovementProvider.MoveSpeedMultiplier);

            if (Input.GetAxisRaw("Horizontal") != 0f || Input.GetAxisRaw("Vertical") != 0f)
            {
                UsingKeyBoard = Input.anyKey;
            }

            float horizontal = UsingKeyBoard ? Input.GetAxisRaw("Horizontal") : Input.GetAxis("Horizontal");
            float vertical = UsingKeyBoard ? Input.GetAxisRaw("Vertical") : Input.GetAxis("Vertical");

            if (horizontal != 0 || vertical != 0)
            {
                if (UsingKeyBoard)
                {
                    Remap(ref horizontal);
                    Remap(ref vertical);
                }


                Vector3 movement = Vector3.zero;

                float inputLength = Mathf.Sqrt(horizontal * horizontal + vertical * vertical);

                // Scales each axis by its own magnitude over the input length when that length is
                // not near 1. Example: keyboard (1, 1) has length 1.414 and becomes (0.707,
                // 0.707), length 1; single-axis input of length 1 is left alone.
                if (inputLength > 0 && !Approximately(inputLength, 1, 0.1f))
                {
                    horizontal = horizontal * Mathf.Abs(horizontal) / inputLength;
                    vertical = vertical * Mathf.Abs(vertical) / inputLength;
                    
                }

                movement += Vector3.forward * vertical;
                movement += Vector3.right * horizontal;

                // Pin camera direction
                var camDirection = GetDirectionOffset();
                // Rotates by minus the camera offset so pushing up moves toward screen-up rather
                // than world +Z.
                movement = Quaternion.Euler(0, -camDirection, 0) * movement;


                var initialPos = transform.position;
                // Outside twin-stick mode the hero turns toward its own movement; with speed 0
                // this equals initialPos and the turn below is skipped.
                var lookAtPos = initialPos + movement * speed;
                if (TwinStickMode)
                {
                    lookAtPos = _heroMovementProvider.CurrentAimingTarget;

                    // Expresses the movement direction in the frame of the aim direction: aiming
                    // along +Z while moving along +X gives VelX 1 and VelZ 0.
                    CalcMovementVelocity(initialPos, lookAtPos, initialPos + movement,
                                         out float velX, out float velZ, out var rawVector);

                    animator.SetFloat("VelX", velX);
                    animator.SetFloat("VelZ", velZ);

                    lookAtPos.y = initialPos.y;
                }
                else
                {
                    animator.SetFloat("VelX", 0);
                    animator.SetFloat("VelZ", 1);
                }

                transform.position = initialPos + movement * speed * Time.deltaTime;
                if (lookAtPos != initialPos)
                {
                    // Lerp factor is speedRotate times frame time; at 15 and 60 fps it turns about
                    // a quarter of the remaining angle each frame.
                    transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(lookAtPos - initialPos, Vector3.up), speedRotate * Time.deltaTime);
                }

                _mappedMovement = movement;

                // Compares against the previous frame's direction on x and z only.
                if (Approximately(_currentMovementDirection, movement, 0.1f))
                {
                    _accelerationTimer += Time.deltaTime;
                }
                else
                {
                    _accelerationTimer = 0;
                }

                _currentMovementDirection = movement;

                OnMovement?.Invoke();
            }
            else
            {
                if(TwinStickMode)
                {
                    // With no input in twin-stick mode the hero still turns toward the aiming
                    // target.
                    var lookAtPos = _heroMovementProvider.CurrentAimingTarget;                   
                    var initialPos = transform.position;

                    lookAtPos.y = transform.position.y;
                    transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(lookAtPos - initialPos, Vector3.up), speedRotate * Time.deltaTime);
                }

                animator.SetFloat("VelX", 0);
                animator.SetFloat("VelZ", 0);
                _accelerationTimer = 0;
                _currentMovementDirection = Vector3.zero;
            }


            // Run follows whether any axis is non-zero after the keyboard remap.
            animator.SetBool("Run", horizontal != 0 || vertical != 0);
            animator.SetFloat("MoveSpeed", moveSpeedMultiplier);
        }

        /// <summary>
        /// Ignores y; both the x and z differences must be under the tolerance.
        /// </summary>
        public static bool Approximately(Vector3 v1, Vector3 v2, float allowedDifference)
        {
            return
                Mathf.Abs(v1.x - v2.x) < allowedDifference &&
                Mathf.Abs(v1.z - v2.z) < allowedDifference;
        }

        public static bool Approximately(float v1, float v2, float allowedDifference)
        {
            return
                Mathf.Abs(v1 - v2) < allowedDifference;
        }

        public bool TwinStickMode => _controlModeProvider.IsTwinStickMode;

        /// <summary>
        /// Runs after this frame's Update, so the input movement is clamped to the level layout
        /// before rendering.
        /// </summary>
        private void LateUpdate()
        {
            transform.position = _levelLayoutProvider.ClampPosition(transform.position);
        }

        /// <summary>
        /// Rotates the movement direction by the rotation that takes the look direction to +Z;
        /// rawVector keeps the whole rotated vector, and velX and velZ are its x and z.
        /// </summary>
        public static void CalcMovementVelocity(Vector3 heroPos, Vector3 lookAtPos, Vector3 moveTargetPos,
                                                out float velX, out float velZ, out Vector3 rawVector)
        {

            var lookDir = (lookAtPos - heroPos).normalized;
            var targetDir = (moveTargetPos - heroPos).normalized;

            var movDir = (Quaternion.FromToRotation(lookDir, Vector3.forward) * targetDir).normalized;
            rawVector = movDir;
            velX = movDir.x;
            velZ = movDir.z;
        }

        /// <summary>
        /// Returns where the mouse ray meets the ground plane, or one unit ahead of the hero when
        /// the ray misses it.
        /// </summary>
        public Vector3 GetCurrentLookTargetWorldPosition()
        {
            var mousePosition = Input.mousePosition;

            var ray = Camera.main.ScreenPointToRay(mousePosition);
            if (_raycastPlane.Raycast(ray, out var distance))
                return ray.GetPoint(distance).ToPinnedY();
            else
                return transform.position + transform.forward;
        }
    }
}
