using System;
using System.Collections.Generic;
using NORDEVEX.FSM;
using Unity.Mathematics;
using UnityEngine;

namespace NORDEVEX
{
    [Serializable]
    public class GameSoundBundle
    {
        public GameSoundID soundID;
        public AudioBundle bundle;
    }

    /// <summary>
    /// The game's state around the hero: its configuration, time scale, sounds, level layout and
    /// control mode. One state serves every interface it is registered as.
    /// </summary>
    [AutoContainerRegister]
    public class GameService : MonoBehaviour, IGameStateProvider, IPauseGame, ISoundPlayer, ILevelLayoutProvider,
        ICharacterControlModeProvider, ICursorManager
    {
        [SerializeField]
        private GameConfig gameConfig;

        [SerializeField]
        private List<GameSoundBundle> sounds = new List<GameSoundBundle>();

        [SerializeField]
        private AudioSource audioSource;

        /// <summary>
        /// x: left edge, y: lower z edge, z: width, w: depth.
        /// </summary>
        [SerializeField]
        private float4 levelLayoutRect;

        [SerializeField]
        private CharacterControlMode characterControlMode;

        private float _timescaleMultiplier = 1;

        public event Action eventControlModeUpdated;

        public GameConfig GameConfig => gameConfig;

        public bool IsGameStateAllowsMovement => GameStateMachine.Instance.CurrentStateID == GameStateMachine.Instance.stateNormal;

        public float TimescaleMultiplier
        {
            get => _timescaleMultiplier;
            set
            {
                _timescaleMultiplier = value;
                Time.timeScale = value;
            }
        }

        public void PlayUISound(GameSoundID soundID) => Play(soundID);
        public void PlaySFXSound(GameSoundID soundID) => Play(soundID);

        private void Play(GameSoundID soundID) => PlayBundle(audioSource, sounds.Find(x => x.soundID == soundID)?.bundle);

        /// <summary>
        /// Plays one clip of the bundle, picked at random, at the bundle's volume; no bundle or an
        /// empty one plays nothing.
        /// </summary>
        internal static void PlayBundle(AudioSource source, AudioBundle bundle)
        {
            if (bundle == null || bundle.audioClips.Count == 0)
                return;
            source.PlayOneShot(bundle.audioClips[UnityEngine.Random.Range(0, bundle.audioClips.Count)], bundle.volume);
        }

        public float4 GetLevelLayoutRect() => levelLayoutRect;
        public void SetLevelLayoutRect(float4 rect) => levelLayoutRect = rect;

        public float3 ClampPosition(float3 position)
        {
            position.x = math.clamp(position.x, levelLayoutRect.x, levelLayoutRect.x + levelLayoutRect.z);
            position.z = math.clamp(position.z, levelLayoutRect.y, levelLayoutRect.y + levelLayoutRect.w);
            return position;
        }

        public bool IsTwinStickMode => characterControlMode == CharacterControlMode.TwinStick;

        public CharacterControlMode CharacterControlMode
        {
            get => characterControlMode;
            set
            {
                characterControlMode = value;
                eventControlModeUpdated?.Invoke();
            }
        }

        // Members that nothing in this part of the program calls.
        CharacterData IGameStateProvider.CurrentCharacterData => throw new NotSupportedException();
        DifficultyModifierData IGameStateProvider.CurrentDifficultyModifier => throw new NotSupportedException();
        bool IGameStateProvider.IsStageClearing => throw new NotSupportedException();
        bool IGameStateProvider.IsCharacterSelected => throw new NotSupportedException();
        bool IGameStateProvider.IsGameEnded => throw new NotSupportedException();
        bool IGameStateProvider.IsGameStarted => throw new NotSupportedException();
        bool IGameStateProvider.IsPausedGame => throw new NotSupportedException();
        void IGameStateProvider.AddDamage(float damage, int hits) => throw new NotSupportedException();
        void IGameStateProvider.SetCameraFollow(Transform target, float dampingSpeed) => throw new NotSupportedException();
        void IGameStateProvider.IncreaseKillCount(int c) => throw new NotSupportedException();
        void IGameStateProvider.IncreaseEliteKillCount(int c) => throw new NotSupportedException();
        void IGameStateProvider.SpawnBossChest(Vector3 location) => throw new NotSupportedException();
        GameLevel IGameStateProvider.CurrentGameLevel => throw new NotSupportedException();
        float IGameStateProvider.ElapsedTime => throw new NotSupportedException();
        float IGameStateProvider.RunTime => throw new NotSupportedException();
        void IGameStateProvider.StartRun() => throw new NotSupportedException();
        void IGameStateProvider.RestartRun() => throw new NotSupportedException();
        void IGameStateProvider.GoToMainMenu() => throw new NotSupportedException();
        void IGameStateProvider.GoToCharacterSelect() => throw new NotSupportedException();
        void IGameStateProvider.ProceedToVictory(bool isFinalVictory) => throw new NotSupportedException();
        void IGameStateProvider.ProceedToNextLevel() => throw new NotSupportedException();
        bool IGameStateProvider.IsEndOfLevelState => throw new NotSupportedException();
        float IGameStateProvider.DamageNumberScale => throw new NotSupportedException();
        bool IGameStateProvider.ShouldShowHUD => throw new NotSupportedException();
        int IGameStateProvider.GetCurrentGraphicQuality() => throw new NotSupportedException();
        bool IGameStateProvider.IsVfxHighQuality() => throw new NotSupportedException();
        bool ILevelLayoutProvider.IsWithinLevelLayout(float3 position) => throw new NotSupportedException();
        void IGameStateProvider.ReloadCharacter(bool emitCharacterLoadEvent, bool destroyCurrentHero, bool spawnAtPreviousHeroLocation) => throw new NotSupportedException();
        public event Action OnRunStart;
        public event Action OnRunEnd;
        public event Action OnFinalVictory;
        bool IGameStateProvider.EnableSystem => throw new NotSupportedException();
        bool IGameStateProvider.IsFinalBossDie => throw new NotSupportedException();
        public event Action<bool> OnUISetting;
        void IPauseGame.PauseGame() => throw new NotSupportedException();
        void IPauseGame.UnpauseGame() => throw new NotSupportedException();
        bool IPauseGame.UsingKeyBack => throw new NotSupportedException();
        public event Action OnPauseGame;
        public event Action OnUnpauseGame;
        void ISoundPlayer.PlayThrottledSFXSound(GameSoundID soundID) => throw new NotSupportedException();
        void ISoundPlayer.PlayThrottledSFXSound(AudioBundle audioBundle) => throw new NotSupportedException();
        void ISoundPlayer.PlayThrottledSFXSound(AudioBundle audioBundle, float interval) => throw new NotSupportedException();
        void ISoundPlayer.StopMusic() => throw new NotSupportedException();
        void ISoundPlayer.ResumeMusic(float delay) => throw new NotSupportedException();
        int ISoundPlayer.PlayControllableSFXSound(GameSoundID soundID, bool loop, float fadeIn, float fadeOut) => throw new NotSupportedException();
        int ISoundPlayer.PlayControllableSfxSoundAudioBundle(AudioBundle audioBundle, bool loop, float fadeIn, float fadeOut) => throw new NotSupportedException();
        void ISoundPlayer.StopSound(int audioID) => throw new NotSupportedException();
        void ISoundPlayer.StopSound(GameSoundID soundID) => throw new NotSupportedException();
        void ISoundPlayer.PauseSound(int audioID, bool isUnpause) => throw new NotSupportedException();
        AudioClip ISoundPlayer.FindSoundClip(GameSoundID soundID) => throw new NotSupportedException();
        ControlState ICursorManager.GameControlState { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        bool ICursorManager.IsLockGameControlState => throw new NotSupportedException();
        void ICursorManager.LockGameControlState(bool isLock) => throw new NotSupportedException();
        bool ICursorManager.IsCharacterInitialized { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        bool ICursorManager.UseUIGame { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
    }
}
