/*
 * Drives the player hero's presentation and life cycle on top of Character: an immunity countdown
 * that feeds shader properties each frame, death and revive sequences run as coroutines that raise
 * completion flags, and tweens for the point light and whole-body alpha fade. SetImmunity sets
 * _immunityTimer and, with flash, the reference length totalTimeImmunity. Update counts the timer
 * down and switches from the noise-emission curve to the flicker curve in the last 2.75 seconds.
 * Revival runs in two steps: OnWillRevive speeds up the animator and lowers the game time-scale
 * multiplier, and Revive later restores both, grants revival immunity and restores health.
 * Initialize supplies _revivalImmunityTime, which Revive passes to SetImmunity.
 */
using System.Collections;
using System.Collections.Generic;
using NORDEVEX.FSM;
using DG.Tweening;
using TrailsFX;
using UnityEngine;
using VContainer;

namespace NORDEVEX
{
    public class Hero : Character
    {
        [SerializeField]
        private float timeDeath = 2.0f;

        [Header("Setup Revive")]
        [SerializeField]
        private float timeRevive = 0.5f;

        [SerializeField]
        private float timeSpawnVFXRevive = 0.3f;

        [SerializeField]
        private float timeFade = 0.3f;

        [Header("Falldown Dust")]
        [SerializeField]
        private float falldownDustDelay = 0.1f;

        [SerializeField]
        private AnimationCurve immunityAnimCurve = default;

        [SerializeField]
        private AnimationCurve immunityFlickerCurve = default;

        [SerializeField]
        private Vector3 falldownDustForwardOffset;

        [SerializeField]
        private GameObject falldownDustPrefab = default; 
        
        [SerializeField]
        private GameSoundID falldownSfx = GameSoundID.sfx_hero_falldown;

        [SerializeField]
        private ShakeType falldownShakeType;

        [Header("Initialization Settings")]
        [SerializeField]
        private bool updateMaterialBrightness = false;

        [SerializeField]
        private float materialBrightness = 1f;

        /// <summary>
        /// Steps played in order by HitEmissionWhite on each hit; the last step's emission stays on
        /// _MainColor.
        /// </summary>
        [SerializeField]
        private HitEmission[] hitEmissions = null;

        /// <summary>
        /// Animator speed saved by SetAnim before it multiplies it by 10; Revive restores it,
        /// falling back to 1 if it is zero or less.
        /// </summary>
        private float _defaultAnimationSpeed;

        [Inject]
        ICharacterActor _characterActor;

        [Inject]
        ISoundPlayer _soundPlayer;

        [Inject]
        ICharacterStatProvider _characterStatProvider;

        [Inject]
        IHeroSystemStat _heroSystemStat;

        [Inject]
        IPauseGame _pauseGame;

        [Inject]
        IGameStateProvider _gameStateProvider;

        private Animator animator;
        private Light pointLight;
        private Sequence _sequenceTimeScale;
        private Tween _lightTween;
        private Tween _fadeTween;
        private float _lightOriginalIntensity;
        private float _characterTransparency;

        // New VFX Immnunity
        private float totalTimeImmunity = 0; 
        /// <summary>
        /// Seconds of timed immunity left; Update counts it down each frame while it is above zero.
        /// </summary>
        private float _immunityTimer = 0;

        public AnimationCurve SetImmunityAnimationCurve
        {
            set => immunityAnimCurve = value;
        }        
        
        public AnimationCurve SetImmunityFlickerAnimationCurve
        {
            set => immunityFlickerCurve = value;
        }

        /// <summary>
        /// Keeps IsInvulnerability true regardless of the timer; Update reads only _immunityTimer,
        /// so this flag alone shows no immunity VFX.
        /// </summary>
        private bool _permanentImmunity;

        public bool PermanentImmunity
        {
            get => _permanentImmunity; 
            set => _permanentImmunity = value;
        }
        public float ImmunnityTimer
        {
            get => _immunityTimer;
            set => _immunityTimer = value;
        }

        // Returns true if the Hero has any immunity activated
        public bool IsInvulnerability
        {
            get => _immunityTimer > 0 || _permanentImmunity;
        }

        /// <summary>
        /// Keeps the longer of the current and new durations, and a zero duration always clears.
        /// Example: with 3 seconds left, SetImmunity(1, true) leaves the timer at 3 and restarts
        /// the VFX scaled to 3; SetImmunity(5, false) sets 5 without touching totalTimeImmunity.
        /// </summary>
        public void SetImmunity(float duration, bool flash)
        {
            if (duration == 0)
                _immunityTimer = 0;

            if (_immunityTimer > duration)
            {
                if (flash)
                    EnableVFXImmunity(_immunityTimer);
                    
                return;
            }

            _immunityTimer = duration;

            if (flash)
                EnableVFXImmunity(duration);
        }

        public List<Material> materials;

        /// <summary>
        /// Duration handed to SetImmunity at the end of Revive; set by Initialize.
        /// </summary>
        private float _revivalImmunityTime;
        private Transform _overrideTrackingTransform;

        public Transform OverrideTrackingTransform => _overrideTrackingTransform;

        protected override void Awake()
        {
            base.Awake();
            animator = GetComponent<Animator>();
            pointLight = GetComponentInChildren<Light>();
            if (pointLight != null)
            {
                _lightOriginalIntensity = pointLight.intensity;
            }
        }

        /// <summary>
        /// Complete jumps each tween to its end value and runs its OnComplete, so a pending fade
        /// callback still fires before the references are dropped.
        /// </summary>
        protected void OnDestroy()
        {
            _lightTween?.Complete();
            _fadeTween?.Complete();
            _lightTween = null;
            _fadeTween = null;
        }

        /// <summary>
        /// Applies the optional brightness first, then per-modification textures only when the
        /// character is not using modification data with a valid runtime key.
        /// </summary>
        public void PostSelectInitialization(CharacterData characterData)
        {
            if (updateMaterialBrightness)
            {
                SetMaterialProperty("_Brightness", materialBrightness);
            }

            if (characterData.useModificationData && characterData.modificationData.RuntimeKeyIsValid())
                return;

            foreach (var mod in characterData.modifications)
            {
                if (mod.modMaterial)
                {
                    SetMaterialProperty(mod.materialProperty, mod.texture);
                }
            }

        }

        /// <summary>
        /// Enables emission, clears any running immunity, sets the flicker tint and stores the
        /// revival immunity length Revive will use.
        /// </summary>
        public void Initialize(float revivalImmunityTime, Color flickerColor)
        {
            SetMaterialProperty("_EMISSION", true);
           
            _immunityTimer = 0;
            SetMaterialProperty("_FlickerLifetime", 1);
            SetMaterialProperty("_MainColor", flickerColor);
            _revivalImmunityTime = revivalImmunityTime;
        }

        /// <summary>
        /// Records the length the noise-emission curve is scaled against and turns the noise
        /// emission on in its opening phase.
        /// </summary>
        void EnableVFXImmunity(float duration)
        {
            totalTimeImmunity = duration;

            SetMaterialProperty("_ENABLEEMISSIONNOISE", true);
            SetMaterialProperty("_IsEmissionNoiseEnding", 0);
        }

        /// <summary>
        /// Elapsed fraction of the whole immunity period. Example: totalTimeImmunity 5 with 4
        /// seconds left gives (5 - 4) / 5 = 0.2 on immunityAnimCurve.
        /// </summary>
        void SetImmunityVFX()
        {
            float _timerPercent = (totalTimeImmunity - _immunityTimer) / totalTimeImmunity;
            float value = immunityAnimCurve.Evaluate(_timerPercent);
            SetMaterialProperty("_NoiseEmissionPower", value);
        }

        /// <summary>
        /// Elapsed fraction of a closing window of the given length. Example: duration 2.75 with
        /// 1.375 seconds left gives (2.75 - 1.375) / 2.75 = 0.5 on immunityFlickerCurve; it also
        /// marks the emission noise as ending.
        /// </summary>
        void SetImmunityFlicker(float duration)
        {
            float _timerPercent = (duration - _immunityTimer) / duration;
            float value = immunityFlickerCurve.Evaluate(_timerPercent);
            SetMaterialProperty("_FlickerValue", value);

            SetMaterialProperty("_IsEmissionNoiseEnding", 1);
        }

        void DisableVFXImmunity()
        {
            SetMaterialProperty("_ENABLEEMISSIONNOISE", false);
        }

        /// <summary>
        /// Camera tracking follows _overrideTrackingTransform when one is set, otherwise the hero
        /// itself; the three tracking methods share this rule.
        /// </summary>
        public Vector3 CameraTrackingPosition()
        {
            if(_overrideTrackingTransform != null)
            {
                return _overrideTrackingTransform.transform.position;
            }

            return transform.position;
        }

        public Vector3 CameraTrackingForward()
        {
            if (_overrideTrackingTransform != null)
            {
                return _overrideTrackingTransform.transform.forward;
            }

            return transform.forward;
        }

        public Quaternion CameraTrackingRotation()
        {
            if (_overrideTrackingTransform != null)
            {
                return _overrideTrackingTransform.transform.rotation;
            }

            return transform.rotation;
        }

        private void Update()
        {                       
            // New Immunity System
            if (_immunityTimer > 0)
            {
                // Counts down with scaled frame time; the checks below read the value after this
                // frame's decrement.
                _immunityTimer -= Time.deltaTime;                                               
                
                // Flickering effect
                if (_immunityTimer < 2.75f)
                {
                    // Below 2.75 seconds left, the flicker curve runs over a fixed 2.75-second
                    // window rather than over the whole duration.
                    SetImmunityFlicker(2.75f);
                    
                }
                else
                {
                    SetImmunityVFX();
                }

                // Runs on the frame the timer crosses zero, turning off both flicker and noise
                // emission.
                if (_immunityTimer <= 0)
                {
                    SetMaterialProperty("_EnableFlicker", 0);                    
                    DisableVFXImmunity();
                }
            }
            else
            {
                // Runs every frame with no timed immunity, so noise emission enabled by
                // SetImmunity with a zero duration is switched off on the next frame.
                DisableVFXImmunity();
            }            
        }

        protected override void OnDidDie()
        {
            
        }

        protected override void OnWillDie()
        {
            // Runs the death sequence as a coroutine; completion is reported through
            // willDieCompleted after timeDeath seconds.
            StartCoroutine(WillDieHandler());
        }

        IEnumerator WillDieHandler()
        {
            animator.SetBool("Death", true);
            StartCoroutine(SpawnDeathEffect());
            yield return new WaitForSeconds(timeDeath);
            willDieCompleted = true;
        }

        /// <summary>
        /// Waits for the revive animation to finish, then undoes SetAnim's animator speed-up and
        /// time-scale tween before restoring health, flags and game state.
        /// </summary>
        public override IEnumerator Revive() 
        {                

            _soundPlayer.PlayUISound(GameSoundID.sfx_hero_revive);

            animator.SetBool("Death", false);

            // Revive is cleared here, so the wait below ends once layer 0 is out of the FallDown
            // state, unless Revive is set again meanwhile.
            animator.SetBool("Revive", false);
            yield return new WaitUntil(() => 
            {
                if(animator != null)
                {

                    if (!animator.GetBool("Revive") && !animator.GetCurrentAnimatorStateInfo(0).IsName("FallDown"))              
                        return true;
                    else
                        return false;
                }
                else
                {
                    animator.speed = _defaultAnimationSpeed;

                    if (animator.speed <= 0)
                    {
                        animator.speed = 1;
                    }

                    if (_sequenceTimeScale != null)
                    {
                        _sequenceTimeScale.Kill();
                        _sequenceTimeScale = null;
                    }

                    _pauseGame.TimescaleMultiplier = 1;

                    return true;
                }
            }
            );

            // _defaultAnimationSpeed is 0 if SetAnim never ran, which the check below turns into
            // speed 1.
            animator.speed = _defaultAnimationSpeed;

            if (animator.speed <= 0)
            {
                animator.speed = 1;
            }

            if (_sequenceTimeScale != null)
            {
                _sequenceTimeScale.Kill();
                _sequenceTimeScale = null;
            }

            _pauseGame.TimescaleMultiplier = 1;

            // Grants the revival immunity from Initialize with the VFX on; SetImmunity keeps a
            // longer timer if one is already running.
            SetImmunity(_revivalImmunityTime, true);

            // Revives at a fraction of max health. Example: MaxHealth 200 and ratioReduceHealth
            // 0.5 give 100.
            _characterStatProvider.Health = _characterStatProvider.MaxHealth * _gameStateProvider.GameConfig.ratioReduceHealth;
            _characterStatProvider.EmitEventHealthUpdated();
            _characterStatProvider.EmitEventReviveUpdated();

            _characterActor.IsMovementLocked = false;
            _characterActor.IsReviving = false;
            _heroSystemStat.IsHeroDead = false;
            _heroSystemStat.IsHeroReviving = false;

            // Returns the game state machine to normal only if it is in DEAD, leaving any other
            // state alone.
            if(GameStateMachine.Instance.CurrentStateID == StateID.DEAD)
            {
                GameStateMachine.Instance.ForceChangeState(GameStateMachine.Instance.stateNormal);
            }
        }

        protected override void OnRevived()
        {
            _characterActor.Revive();
        }

        // Handler
        protected override void OnWillRevive()
        {                        
            StartCoroutine(WillReviveHandler());
          
        }

        /// <summary>
        /// Starts the animation and VFX timer, plays the start sound, and after timeRevive seconds
        /// sets willReviveCompleted; the VFX coroutine runs on independently.
        /// </summary>
        IEnumerator WillReviveHandler()
        {
            SetAnim();
            StartCoroutine(SpawnVFX());
            _soundPlayer.PlayUISound(GameSoundID.sfx_hero_start_revive);
            yield return new WaitForSeconds(timeRevive);
            willReviveCompleted = true;
        }

        /// <summary>
        /// Example: animator speed 1 is saved and raised to 10. If the saved speed is 0 the product
        /// is 0, and speed becomes 1.
        /// </summary>
        void SetAnim()
        {
            animator.SetBool("Revive", true);
            animator.SetTrigger("SetRevive");
            _defaultAnimationSpeed = animator.speed;
            animator.speed = _defaultAnimationSpeed * 10; 


            if (animator.speed <= 0)
            {
                animator.speed = 1;
            }

            // Kills a tween left from an earlier revive and resets the multiplier, so the new
            // tween starts from 1.
            if (_sequenceTimeScale != null)
            {
                _sequenceTimeScale.Kill();
                _sequenceTimeScale = null;
                _pauseGame.TimescaleMultiplier = 1;
            }

            _sequenceTimeScale = DOTween.Sequence();
            _sequenceTimeScale.Append(SetTimeScale());
        }

        /// <summary>
        /// Tweens the pause multiplier from 1 down to 0.1 over 0.1 seconds; nothing in this class
        /// raises it again before Revive sets it back to 1.
        /// </summary>
        Tween SetTimeScale()
        {
            return DOTween.To(() => 1f, value =>
            {
                _pauseGame.TimescaleMultiplier = value;
            }, 0.1f, 0.1f);
        }

        IEnumerator SpawnVFX()
        {
            yield return new WaitForSeconds(timeSpawnVFXRevive);
            _characterActor.SpawnVFXRevive(transform.position);            
        }

        /// <summary>
        /// Only with a dust prefab: waits falldownDustDelay, spawns the dust at the offset point
        /// with the hero's rotation, destroys it after 2 seconds, then triggers the optional shake
        /// and fall sound.
        /// </summary>
        IEnumerator SpawnDeathEffect()
        {
            if (falldownDustPrefab != null)
            {
                yield return new WaitForSeconds(falldownDustDelay);
                var spawnPosition = transform.TransformPoint(falldownDustForwardOffset);
                var spawnFallDust = Instantiate(falldownDustPrefab, spawnPosition, transform.rotation);
                Destroy(spawnFallDust, 2f);

                if(falldownShakeType != ShakeType.NoShake)
                {
                    _characterActor.ShakeSingle(falldownShakeType);
                }

                if(falldownSfx != GameSoundID.none)
                {
                    _soundPlayer.PlaySFXSound(falldownSfx);
                }
            }
        }

        protected override void OnTakeDamageHandler()
        {
            StartCoroutine(HitEmissionWhite());
        }

        /// <summary>
        /// Each hit starts its own run; overlapping runs both write _MainColor, and whichever ends
        /// last sets the final color.
        /// </summary>
        IEnumerator HitEmissionWhite()
        {
            for (int i = 0; i < hitEmissions.Length; i++)
            {
                SetMaterialProperty("_MainColor", hitEmissions[i].emission);
                yield return new WaitForSeconds(hitEmissions[i].duration);
            }
        } 

        public void PostEnterGameInitialization()
        {
            BuildRendererCache();
        } 

        /// <summary>
        /// Completing the previous light tween first snaps it to its end value, so ShowLight and
        /// FadeLight never animate the intensity at the same time. Both take 0.4 seconds.
        /// </summary>
        public void ShowLight()
        {
            if (pointLight == null)
            {
                return;
            }

            _lightTween?.Complete();
            _lightTween = DOTween.To(() => pointLight.intensity, value => 
            { 
                pointLight.intensity = value; 
            }, _lightOriginalIntensity, 0.4f);
        }        
        
        public void FadeLight()
        {
            if (pointLight == null)
            {
                return;
            }

            _lightTween?.Complete();
            _lightTween = DOTween.To(() => pointLight.intensity, value =>
            {
                pointLight.intensity = value;
            }, 0, 0.4f);
        }

        /// <summary>
        /// Completing an earlier fade first fires its callback. Alpha goes from 1 to 0 over
        /// timeFade, with SetMaterialSurfaceType(false) applied before it starts.
        /// </summary>
        public void FadeCharacter(System.Action completeCallback)
        {
            _fadeTween?.Complete();
            SetMaterialSurfaceType(false);
            SetMaterialProperty("_Alpha", 1);
            _characterTransparency = 1;  

            _fadeTween = DOTween.To(() => _characterTransparency, value =>
            {
                SetMaterialProperty("_Alpha", value);
                _characterTransparency = value;
            }, 0, timeFade).OnComplete(()=> { completeCallback?.Invoke(); });
        } 
        
        /// <summary>
        /// Mirror of FadeCharacter from alpha 0 to 1; SetMaterialSurfaceType(true) is applied only
        /// once the tween reaches 1, before the callback.
        /// </summary>
        public void ShowCharacter(System.Action completeCallback)
        {
            _fadeTween?.Complete();
            SetMaterialSurfaceType(false);
            SetMaterialProperty("_Alpha", 0);
            _characterTransparency = 0;

            _fadeTween = DOTween.To(() => _characterTransparency, value =>
            {
                SetMaterialProperty("_Alpha", value);
                _characterTransparency = value;
            }, 1, timeFade).OnComplete(() => 
            { 
                SetMaterialSurfaceType(true); 
                completeCallback?.Invoke(); 
            });
        }
    }
}
