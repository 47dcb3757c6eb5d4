using System;
using System.Collections;
using System.Collections.Generic;
using Unity.Collections;
using UnityEngine;
using VContainer;

namespace NORDEVEX
{
    /// <summary>
    /// The hero's character in play: its stats and health, its debuffs and buffs, and the actions
    /// the hero asks of the game. One state serves every interface it is registered as.
    /// </summary>
    [AutoContainerRegister]
    public class CharacterService : MonoBehaviour, ICharacterStatProvider, ICharacterActor, IHeroSystemStat, IHeroMovementProvider
    {
        [SerializeField]
        private CharacterData characterData;

        [SerializeField]
        private Hero hero;

        [SerializeField]
        private GameObject reviveVFXPrefab;

        [SerializeField]
        private AudioSource audioSource;

        [Inject]
        private IGameStateProvider _gameStateProvider;

        private CharacterStat _characterStat;
        private float? _health;

        public event Action eventCharacterHealthUpdated;
        public event Action eventCharacterReviveUpdated;

        public CharacterData CharacterData => characterData;
        public CharacterStat CharacterStat => _characterStat ??= characterData.stat.Clone();
        public DebuffManager DebuffManager { get; } = new DebuffManager();
        public BuffManager BuffManager { get; } = new BuffManager();

        public float MaxHealth => CharacterStat.MaxHealth;

        /// <summary>
        /// Starts full.
        /// </summary>
        public float Health
        {
            get => _health ?? MaxHealth;
            set => _health = value;
        }

        public void EmitEventHealthUpdated() => eventCharacterHealthUpdated?.Invoke();
        public void EmitEventReviveUpdated() => eventCharacterReviveUpdated?.Invoke();

        public bool IsMovementLocked { get; set; }
        public bool IsReviving { get; set; }
        public bool IsHeroDead { get; set; }
        public bool IsHeroReviving { get; set; }
        public bool StopInput { get; set; }
        public Vector3 CurrentAimingTarget { get; set; }

        /// <summary>
        /// The character's speed: the configured base, raised by the stat and slowed by debuffs.
        /// </summary>
        public float MoveSpeed => _gameStateProvider.GameConfig.heroMovementSpeedBase * MoveSpeedMultiplier;
        public float MoveSpeedMultiplier => CharacterStat.MoveSpeedMod * (1 - DebuffManager.SpeedMod);

        private void Update()
        {
            DebuffManager.Update(Time.deltaTime);
        }

        public void Revive()
        {
            hero.StartCoroutine(hero.Revive());
        }

        public void SpawnVFXRevive(Vector3 position)
        {
            Instantiate(reviveVFXPrefab, position, Quaternion.identity);
        }

        /// <summary>
        /// Shakes the main camera for a moment; each stronger type shakes harder.
        /// </summary>
        public void ShakeSingle(ShakeType shakeType)
        {
            if (shakeType != ShakeType.NoShake && Camera.main != null)
                StartCoroutine(ShakeCamera(Camera.main.transform, 0.1f * ((int)shakeType + 1)));
        }

        private IEnumerator ShakeCamera(Transform cameraTransform, float strength)
        {
            for (float time = 0; time < 0.2f; time += Time.deltaTime)
            {
                var offset = UnityEngine.Random.insideUnitSphere * strength;
                cameraTransform.position += offset;
                yield return null;
                cameraTransform.position -= offset;
            }
        }

        public void PlayCharacterSound(CharacterSoundID soundID)
        {
            GameService.PlayBundle(audioSource, characterData.audios.Find(x => x.soundID == soundID)?.bundle);
        }

        // Members that nothing in this part of the program calls.
        float IHeroSystemStat.AttractDistance => throw new NotSupportedException();
        float IHeroSystemStat.Armor => throw new NotSupportedException();
        float IHeroSystemStat.DamageReduction => throw new NotSupportedException();
        bool IHeroMovementProvider.IsActionLocked { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        float IHeroMovementProvider.AccelerationTimer => throw new NotSupportedException();
        bool IHeroMovementProvider.IsStationary => throw new NotSupportedException();
        CharacterDataManifest ICharacterStatProvider.CharacterDataManifest => throw new NotSupportedException();
        float ICharacterStatProvider.ResolveDynamic(float statValue, PowerUpStatID statID) => throw new NotSupportedException();
        float ICharacterStatProvider.ResolveDynamicArmor() => throw new NotSupportedException();
        float ICharacterStatProvider.SolveDynamicStat(DynamicStatID dynamicStatID) => throw new NotSupportedException();
        float ICharacterStatProvider.SolveDynamicPowerUp(DynamicStatID dynamicStatID, DynamicPowerup dynamicPowerUp) => throw new NotSupportedException();
        float ICharacterStatProvider.BarrelBonus => throw new NotSupportedException();
        float ICharacterStatProvider.Vitality => throw new NotSupportedException();
        float ICharacterStatProvider.MagicPower => throw new NotSupportedException();
        float ICharacterStatProvider.MeleePower => throw new NotSupportedException();
        float ICharacterStatProvider.ProjectilePower => throw new NotSupportedException();
        float ICharacterStatProvider.Armor => throw new NotSupportedException();
        float ICharacterStatProvider.MaxDodgeChance => throw new NotSupportedException();
        int ICharacterStatProvider.Gold => throw new NotSupportedException();
        int ICharacterStatProvider.MetaCurrencyInRun => throw new NotSupportedException();
        float ICharacterStatProvider.EnemySpeedMod => throw new NotSupportedException();
        int ICharacterStatProvider.InventoryPointCount => throw new NotSupportedException();
        bool ICharacterStatProvider.CanPayHpToBuyItem => throw new NotSupportedException();
        bool ICharacterStatProvider.CheckConditionPayHpToBuyItem(float buyPrice) => throw new NotSupportedException();
        float ICharacterStatProvider.FractionGoldToHp => throw new NotSupportedException();
        Vector2 ICharacterStatProvider.GoldToHpRatio => throw new NotSupportedException();
        float ICharacterStatProvider.GetNumberHpConvertFromGold(int goldAmount) => throw new NotSupportedException();
        float ICharacterStatProvider.GetNumberHpConvertFromPrice(int goldAmount) => throw new NotSupportedException();
        int ICharacterStatProvider.CharacterLevel => throw new NotSupportedException();
        Vector3 ICharacterStatProvider.HeroPosition => throw new NotSupportedException();
        Transform ICharacterStatProvider.HeroTransform => throw new NotSupportedException();
        public event Action<int> eventCharacterGoldUpdated;
        public event Action<CharacterStat> eventCharacterStatUpdated;
        public event Action eventCharacterLoaded;
        public event Action<int> eventCharacterLifeLeech;
        public event Action eventShieldUpdated;
        GameObject ICharacterStatProvider.InventoryGrid => throw new NotSupportedException();
        int ICharacterStatProvider.NumberGoldGivingOnHit => throw new NotSupportedException();
        int ICharacterStatProvider.GoldGainOnHitAmount => throw new NotSupportedException();
        int ICharacterStatProvider.NumberGoldOnKillMarkedEnemy => throw new NotSupportedException();
        int ICharacterStatProvider.GoldGainOnKillMarkedEnemyAmount => throw new NotSupportedException();
        Vector2Int ICharacterStatProvider.GoldGivingWhenKillNormalEnemyData => throw new NotSupportedException();
        Vector2Int ICharacterStatProvider.GoldGivingWhenKillEliteEnemyData => throw new NotSupportedException();
        float ICharacterStatProvider.IncreaseMeleePowerValue => throw new NotSupportedException();
        float ICharacterStatProvider.MarkedEnemyHealthMod => throw new NotSupportedException();
        float ICharacterStatProvider.MarkedEliteHealthMod => throw new NotSupportedException();
        float ICharacterStatProvider.MarkedEnemySpeedMod => throw new NotSupportedException();
        float ICharacterStatProvider.DodgeTime => throw new NotSupportedException();
        int ICharacterStatProvider.DodgeCountPerFloor => throw new NotSupportedException();
        float ICharacterStatProvider.GetCurseStatusDuration => throw new NotSupportedException();
        float ICharacterStatProvider.GetCurseStatusSlowValue => throw new NotSupportedException();
        float ICharacterStatProvider.GetCurseStatusDamageBaseRatio => throw new NotSupportedException();
        Vector2 ICharacterStatProvider.GetLambStatusData => throw new NotSupportedException();
        bool ICharacterStatProvider.CheckKillCountByStatus { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        int ICharacterStatProvider.GetCurrentNumberKill(StatusEffectID statusEffectID) => throw new NotSupportedException();
        float ICharacterStatProvider.GetBonusPowerUpRunTime(PowerUpStatID powerUpStatID,bool containPerk) => throw new NotSupportedException();
        PoisonCloudData ICharacterStatProvider.GetPoisonCloudData => throw new NotSupportedException();
        bool ICharacterStatProvider.HaveShield => throw new NotSupportedException();
        float ICharacterStatProvider.CurrentShieldValue => throw new NotSupportedException();
        float ICharacterStatProvider.MaxShieldValue { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        bool ICharacterStatProvider.SetShieldVFX { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        Character ICharacterStatProvider.Character => throw new NotSupportedException();
        float ICharacterStatProvider.FindMatchingShieldValueConvert(float value) => throw new NotSupportedException();
        TieredDamage ICharacterStatProvider.GetTieredDamage(List<TieredDamage> values, ItemRarity rarity, float defaultValue) => throw new NotSupportedException();
        float ICharacterStatProvider.StrengthIncrease => throw new NotSupportedException();
        float ICharacterStatProvider.DexterityIncrease => throw new NotSupportedException();
        float ICharacterStatProvider.MagicIncrease => throw new NotSupportedException();
        bool ICharacterStatProvider.AllWeaponUsesAttackSpeedOfTheSlowestWeapon => throw new NotSupportedException();
        int ICharacterStatProvider.TakeDamagedOnFloor { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        float ICharacterStatProvider.Recovery => throw new NotSupportedException();
        bool ICharacterActor.IsCharacterInitialized => throw new NotSupportedException();
        Animator ICharacterActor.CharacterAnimator => throw new NotSupportedException();
        Transform ICharacterActor.CharacterTransform => throw new NotSupportedException();
        void ICharacterActor.SetInvulnerability(float duration, bool flash, bool sfx) => throw new NotSupportedException();
        void ICharacterActor.AddExperienceBatch(NativeList<EnemyDeathData> collectedData) => throw new NotSupportedException();
        void ICharacterActor.AddExperience(float exp) => throw new NotSupportedException();
        bool ICharacterActor.RestoreHealthpoint(float hp, bool sfx, bool spawnNumberOnChanges,HealthRestorationSource source, bool isHealingEffect) => throw new NotSupportedException();
        void ICharacterActor.ReduceHealthPoint(float hp) => throw new NotSupportedException();
        void ICharacterActor.AddRevival(int amount) => throw new NotSupportedException();
        void ICharacterActor.AddGold(int amount,bool isSell) => throw new NotSupportedException();
        void ICharacterActor.RemoveGold(int amount, bool isBuy) => throw new NotSupportedException();
        void ICharacterActor.ClearInventoryPoints() => throw new NotSupportedException();
        void ICharacterActor.IncreaseInventoryPoints() => throw new NotSupportedException();
        void ICharacterActor.UpdateDamageStatistics(NativeParallelHashMap<int, float> damageMap) => throw new NotSupportedException();
        void ICharacterActor.UpdateDamageStatistics(float damage) => throw new NotSupportedException();
        void ICharacterActor.UpdateKillStatistic(NativeParallelHashMap<int, int> killCountByInstanceIDMap, NativeList<EnemyKilledData> killTrack, NativeParallelHashMap<int,int> killCountWithStatus) => throw new NotSupportedException();
        void ICharacterActor.UpdateStatusEffectInflictStatistic(int inflictedTimes) => throw new NotSupportedException();
        void ICharacterActor.DispatchProcEffects(NativeList<ProcPoint> procPoints) => throw new NotSupportedException();
        void ICharacterActor.UpdateHitStatistic(int hitCount, NativeParallelHashSet<LifeStealData> lifeStealData) => throw new NotSupportedException();
        void ICharacterActor.Shake(NativeArray<bool> shakeMask) => throw new NotSupportedException();
        void ICharacterActor.DenyHeroMovementSpace(Vector3 position, float radius) => throw new NotSupportedException();
        void ICharacterActor.ClampHeroMovementSpace(Vector3 position, float radius, float speed) => throw new NotSupportedException();
        void ICharacterActor.SetPositionCharacter(Vector3 position) => throw new NotSupportedException();
        void ICharacterActor.AddPermanentPowerUp(Powerup powerup) => throw new NotSupportedException();
        void ICharacterActor.AddTemporaryPowerUp(Powerup powerup, int duration) => throw new NotSupportedException();
        void ICharacterActor.AddMetaCurrency(int amount, bool isPlayFeedback) => throw new NotSupportedException();
        void ICharacterActor.RebuildStat() => throw new NotSupportedException();
        void ICharacterActor.FadeCharacter(Action completeCallback) => throw new NotSupportedException();
        void ICharacterActor.ShowCharacter(Action completeCallback) => throw new NotSupportedException();
        CharacterStat ICharacterActor.GetRealCharacterStat() => throw new NotSupportedException();
        bool ICharacterActor.RebuildStatEachTimeLevelUp => throw new NotSupportedException();
    }
}
