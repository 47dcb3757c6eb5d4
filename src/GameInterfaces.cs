/*
 * Declares the service contracts that the game's managers, spawners, hero and UI use to reach one
 * another, plus a few small enums and value structs passed between them. Many contracts mix Unity
 * objects such as Transform and GameObject with Unity.Entities and Unity.Collections types, so
 * batches of hits, deaths, kills, impacts and procs arrive as NativeList or NativeParallelHashMap
 * arguments. State changes such as gold, stats, health, level, pause and run start or end are
 * announced through C# events. Several contracts repeat a member with the same name and type, so
 * one class that implements both needs only one member for it.
 */
using System;
using Unity.Collections;
using Unity.Entities;
using UnityEngine;
using DG.Tweening;
using Sirenix.Serialization;
using NORDEVEX.Entities;
using System.Collections.Generic;
using Unity.Mathematics;
using Object = UnityEngine.Object;

namespace NORDEVEX {
	/// <summary>
	/// Read side of the hero: derived stats, economy values, shield state and status-effect tuning.
	/// Writes that change the hero go through ICharacterActor. Health is the only stat here with a
	/// setter; MaxHealth, Armor and the power values are read-only through this contract.
	/// </summary>
	public interface ICharacterStatProvider {
		CharacterDataManifest CharacterDataManifest { get; }
		CharacterData CharacterData { get; }
		CharacterStat CharacterStat { get; }
		float ResolveDynamic(float statValue, PowerUpStatID statID);
		float ResolveDynamicArmor();
		float SolveDynamicStat(DynamicStatID dynamicStatID);
		float SolveDynamicPowerUp(DynamicStatID dynamicStatID, DynamicPowerup dynamicPowerUp);
		float BarrelBonus { get; }
		float Health { get; set; }
		float MaxHealth { get; }
		float Vitality { get; }
		float MagicPower { get; }
		float MeleePower { get; }
		float ProjectilePower { get; }
		float Armor { get; }
		float MaxDodgeChance { get; }
		int Gold { get; }
		int MetaCurrencyInRun { get; }
		float EnemySpeedMod { get; }
		
		int InventoryPointCount { get; }
		
		/// <summary>
		/// CanPayHpToBuyItem is a general flag, while CheckConditionPayHpToBuyItem takes the actual
		/// buy price and can therefore answer per item.
		/// </summary>
		bool CanPayHpToBuyItem { get; }
		bool CheckConditionPayHpToBuyItem(float buyPrice);
		float FractionGoldToHp { get; }
		Vector2 GoldToHpRatio { get; }
		/// <summary>
		/// Both conversions take an int gold amount and return HP as a float, matching the float
		/// Health property.
		/// </summary>
		float GetNumberHpConvertFromGold(int goldAmount);
		float GetNumberHpConvertFromPrice(int goldAmount);
		
		int CharacterLevel { get; }
		/// <summary>
		/// ICharacterActor declares the same DebuffManager property, so a class implementing both
		/// interfaces satisfies both with a single property.
		/// </summary>
		DebuffManager DebuffManager { get; }
		BuffManager BuffManager { get; }
		
		Vector3 HeroPosition { get; }
		Transform HeroTransform { get; }
		
		/// <summary>
		/// C# events are not replayed, so a handler attached after a raise misses it;
		/// eventCharacterStatUpdated hands the new CharacterStat to handlers.
		/// </summary>
		event Action<int> eventCharacterGoldUpdated;
		event Action<CharacterStat> eventCharacterStatUpdated;
		event Action eventCharacterLoaded;
		event Action eventCharacterHealthUpdated;

		event Action<int> eventCharacterLifeLeech;

		event Action eventShieldUpdated;

		/// <summary>
		/// A C# event can only be invoked from inside its declaring type, so these methods give
		/// outside code a way to trigger the health and revive notifications.
		/// </summary>
		void EmitEventHealthUpdated();
		void EmitEventReviveUpdated();

		GameObject InventoryGrid { get; }

		int NumberGoldGivingOnHit { get; }
		int GoldGainOnHitAmount { get; }
		int NumberGoldOnKillMarkedEnemy { get; }
		int GoldGainOnKillMarkedEnemyAmount { get; }
		Vector2Int GoldGivingWhenKillNormalEnemyData{ get; }
		Vector2Int GoldGivingWhenKillEliteEnemyData{ get; }
		float IncreaseMeleePowerValue { get; }
		float MarkedEnemyHealthMod { get; }
		
		float MarkedEliteHealthMod { get; }
		float MarkedEnemySpeedMod { get; }
		float DodgeTime {get;}
		int DodgeCountPerFloor {get;}
		
		float GetCurseStatusDuration { get; }
		float GetCurseStatusSlowValue { get; }
		float GetCurseStatusDamageBaseRatio { get; }
		
		Vector2 GetLambStatusData { get; }
		
		/// <summary>
		/// A settable flag, read together with GetCurrentNumberKill, which returns a kill count per
		/// StatusEffectID.
		/// </summary>
		bool CheckKillCountByStatus { get; set; }
		int GetCurrentNumberKill(StatusEffectID statusEffectID);
		
		float GetBonusPowerUpRunTime(PowerUpStatID powerUpStatID,bool containPerk);

		PoisonCloudData GetPoisonCloudData { get; }
		
		bool HaveShield { get; }
		float CurrentShieldValue { get; }
		
		/// <summary>
		/// MaxShieldValue and SetShieldVFX are settable from outside, unlike CurrentShieldValue and
		/// HaveShield.
		/// </summary>
		float MaxShieldValue{ get; set; }
		bool SetShieldVFX{ get; set; }
		
		Character Character { get; }
		
		float FindMatchingShieldValueConvert(float value);
		TieredDamage GetTieredDamage(List<TieredDamage> values, ItemRarity rarity, float defaultValue);
		
		float StrengthIncrease{get;}
		float DexterityIncrease{get;}
		float MagicIncrease{get;}
		
		bool AllWeaponUsesAttackSpeedOfTheSlowestWeapon { get; }
		int TakeDamagedOnFloor { get; set; }
		float Recovery { get; }
	}

	/// <summary>
	/// Write side of the hero: health, gold, experience, statistics, camera shake and movement
	/// limits. Callers use IsCharacterInitialized before relying on the other members.
	/// </summary>
	public interface ICharacterActor {
		bool IsCharacterInitialized { get; }
        DebuffManager DebuffManager { get; }
        Animator CharacterAnimator { get; }
        Transform CharacterTransform { get; }
		bool IsMovementLocked { get; set; }
        void SetInvulnerability(float duration, bool flash, bool sfx);
		/// <summary>
		/// AddExperienceBatch takes a whole NativeList of EnemyDeathData in one call, while
		/// AddExperience adds a single float amount.
		/// </summary>
		void AddExperienceBatch(NativeList<EnemyDeathData> collectedData);
		void AddExperience(float exp);

		/// <summary>
		/// Returns a bool, unlike ReduceHealthPoint. The default isHealingEffect = true is taken
		/// from this declaration whenever the call goes through the interface, whatever default the
		/// implementing class declares.
		/// </summary>
		bool RestoreHealthpoint(float hp, bool sfx, bool spawnNumberOnChanges,HealthRestorationSource source, bool isHealingEffect = true);

		void ReduceHealthPoint(float hp);
		
		void AddRevival(int amount);
		/// <summary>
		/// isSell and isBuy default to false, so plain gold changes do not count as shop
		/// transactions unless the caller says so.
		/// </summary>
		void AddGold(int amount,bool isSell = false);
		void RemoveGold(int amount, bool isBuy = false);
		void ClearInventoryPoints();
		void IncreaseInventoryPoints();
		/// <summary>
		/// One overload takes a native map of float damage keyed by int, the other a single damage
		/// total.
		/// </summary>
		void UpdateDamageStatistics(NativeParallelHashMap<int, float> damageMap);
		void UpdateDamageStatistics(float damage);
		/// <summary>
		/// Takes three native containers at once: kill counts keyed by instance ID, a list of
		/// EnemyKilledData and kill counts that involve a status.
		/// </summary>
		void UpdateKillStatistic(NativeParallelHashMap<int, int> killCountByInstanceIDMap,
			NativeList<EnemyKilledData> killTrack, NativeParallelHashMap<int,int> killCountWithStatus);

		void UpdateStatusEffectInflictStatistic(int inflictedTimes);
		void DispatchProcEffects(NativeList<ProcPoint> procPoints);
		
		void UpdateHitStatistic(int hitCount, NativeParallelHashSet<LifeStealData> lifeStealData);
		/// <summary>
		/// Shake takes a NativeArray&lt;bool&gt; mask so several shakes can be requested in one
		/// call; ShakeSingle requests one ShakeType.
		/// </summary>
		void Shake(NativeArray<bool> shakeMask);
		void ShakeSingle(ShakeType shakeType);
		/// <summary>
		/// DenyHeroMovementSpace takes a position and radius, ClampHeroMovementSpace also takes a
		/// speed.
		/// </summary>
		void DenyHeroMovementSpace(Vector3 position, float radius);
		void ClampHeroMovementSpace(Vector3 position, float radius, float speed);
		void PlayCharacterSound(CharacterSoundID soundID);
		void SetPositionCharacter(Vector3 position);
		void AddPermanentPowerUp(Powerup powerup);
		/// <summary>
		/// Unlike AddPermanentPowerUp, the temporary variant takes an int duration.
		/// </summary>
		void AddTemporaryPowerUp(Powerup powerup, int duration);
		void AddMetaCurrency(int amount, bool isPlayFeedback = false);
		void Revive();
		/// <summary>
		/// Settable from outside as well as driven by Revive, so other code can mark or clear the
		/// reviving state.
		/// </summary>
		bool IsReviving { get; set; }
		void SpawnVFXRevive(Vector3 position);

		void RebuildStat();
		/// <summary>
		/// Both take a completion callback, so follow-up work belongs in the Action rather than
		/// after the call returns.
		/// </summary>
		void FadeCharacter(Action completeCallback);
		void ShowCharacter(Action completeCallback);
		
		CharacterStat GetRealCharacterStat();
		bool RebuildStatEachTimeLevelUp { get; }
	}
	
	/// <summary>
	/// Global run and session state that the HUD, movers and spawners read, plus the calls that
	/// move between menu, character select, run, level and victory.
	/// </summary>
	public interface IGameStateProvider
	{
		CharacterData CurrentCharacterData { get; }
		GameConfig GameConfig { get;  }
		/// <summary>
		/// Same name and type as IDifficultyModifierProvider.CurrentDifficultyModifier, so one
		/// property serves both contracts.
		/// </summary>
		DifficultyModifierData CurrentDifficultyModifier { get; }
		
		/// <summary>Game state for HUD, Movers, Spawner, etc</summary>
		bool IsGameStateAllowsMovement {get;}
		bool IsStageClearing {get;}
		bool IsCharacterSelected { get; }
		bool IsGameEnded { get; }
		bool IsGameStarted { get; }
		bool IsPausedGame { get; }
		void AddDamage(float damage, int hits);
		void SetCameraFollow(Transform target, float dampingSpeed);
		void IncreaseKillCount(int c);
		void IncreaseEliteKillCount(int c);
		void SpawnBossChest(Vector3 location);
		GameLevel CurrentGameLevel { get; }
		/// <summary>
		/// ElapsedTime also appears on ILevelSpawner with the same type; RunTime is a separate
		/// float.
		/// </summary>
		float ElapsedTime { get; }
		float RunTime { get; }
		void StartRun();
		void RestartRun();
		void GoToMainMenu();
		void GoToCharacterSelect();
		/// <summary>
		/// Defaults to a non-final victory when called through this interface.
		/// </summary>
		void ProceedToVictory(bool isFinalVictory = false);
		void ProceedToNextLevel();
		bool IsEndOfLevelState { get; }
		float DamageNumberScale { get; }
		bool ShouldShowHUD { get; }
		int GetCurrentGraphicQuality();
		bool IsVfxHighQuality();
		/// <summary>
		/// With only the first argument given, the current hero is destroyed and the new one is not
		/// placed at the previous hero location.
		/// </summary>
		void ReloadCharacter(bool emitCharacterLoadEvent, bool destroyCurrentHero = true, bool spawnAtPreviousHeroLocation = false);
		event Action OnRunStart;
		event Action OnRunEnd;
		event Action OnFinalVictory;
		/// <summary>
		/// The explicit public modifier behaves the same as the implicit public access of the other
		/// members.
		/// </summary>
		public bool EnableSystem { get; }
		public bool IsFinalBossDie { get; }
		/// <summary>
		/// Handlers receive a bool with each UI setting notification.
		/// </summary>
		public event Action<bool> OnUISetting;
	}

	public interface IGameModifierProvider
	{
		GameModifierManager ModifierManager { get; }
	}
	
	/// <summary>
	/// Spawns floating feedback: a health number, a nullified number, a dodge text and a power-up
	/// text tied to its PowerUpStatID.
	/// </summary>
	public interface IDamageNumberProvider
	{
		void SpawnHealthNumber(float value);
		void SpawnNullifiedNumber(float value);
		void SpawnDodgedText();
		void SpawnPowerUpText(float value, PowerUpStatID powerUpStatID);
	}

	public interface IDifficultyModifierProvider
	{
		DifficultyModifierData CurrentDifficultyModifier { get; }
	}
	
	/// <summary>
	/// Basic interface to be able to feed a distributor entity with value at initialization.
	/// This would make sense to be used for every sort of custom spawners that would have a distributor entity.
	/// </summary>
	public interface IDistributorValueProvider {
		float DistributeValue { get; }
	}

	/// <summary>
	/// Two SpawnEnemy overloads share the first seven arguments; the first ends with a float3
	/// statsModifier, the second with an EnemyConfig and a canMarkEnemy flag. Each returns the
	/// created Entity.
	/// </summary>
	public interface IEnemySpawner
	{
		Entity SpawnEnemy(EnemyID enemyID, bool isBoss, float cullChance, bool relocate, bool isStationary, float lifetime, bool isLevelBoss, float3 statsModifier);
		Entity SpawnEnemy(EnemyID enemyID, bool isBoss, float cullChance, bool relocate, bool isStationary, float lifetime, bool isLevelBoss, EnemyConfig enemyConfig,bool canMarkEnemy);
		
		Entity SpawnBossEnemy(EnemyID enemyID, bool keepAlive);
		Entity SpawnEliteEnemy(EnemyID enemyID, bool keepAlive);
		/// <summary>
		/// Each global modifier takes isBoss, so boss and non-boss enemies can be scaled
		/// differently.
		/// </summary>
		float GlobalSpeedModifier(bool isBoss);
		float GlobalHealthModifier(bool isBoss);
		float GlobalDamageModifier(bool isBoss);
		float GlobalChanceAttackSkillModifier { get; }
		void ResetWanderingBehaviourAfterElevator();
		void AddElevatorPosition(Vector3 position);
	}

	/// <summary>
	/// Converts GameObject prefabs into entities. ConvertManagedEntity is the variant paired with
	/// ClearManagedEntities.
	/// </summary>
	public interface IEntityPropProvider
	{
		Entity ConvertEntity(GameObject entityPrefab);
		Entity ConvertManagedEntity(GameObject entityPrefab);
		void ClearManagedEntities();
		Entity GetConvertedEntityProp(EntityPropID entityPropID);
		void Initialize();
		List<ConvertedStatusIndicator> GetConvertedStatusIndicators();
	}

	public interface IGameMaster
	{
		void Initialize();
		/// <summary>
		/// Builds a LevelData from an int level index.
		/// </summary>
		LevelData GenerateLevelData(int level);
	}

	/// <summary>
	/// Inventory grid, shop purchase and price contract used by the UI.
	/// </summary>
	public interface IInventoryManager
	{
		GameObject CharacterInventoryGrid { get; }
		InventoryState InventoryState { get; }
		event Action OnInventoryState;
		bool PurchaseItem(InstancedItem item);
		/// <summary>
		/// canRemoveGold defaults to true when called through the interface.
		/// </summary>
		bool CheckCanPurchaseItem(InstancedItem item, bool canRemoveGold = true);
		InsertPosition FindInsertPosition(InventoryItemData itemData);
		/// <summary>
		/// Placement takes a grid origin and a Dir; emit is passed explicitly on every call.
		/// </summary>
		void PlaceItem(InstancedItem item, Vector2Int placeObjectOrigin, Dir dir, bool emit);
		/// <summary>
		/// Maps a screen-space point to an integer cell of the inventory grid.
		/// </summary>
		Vector2Int ScreenPositionToInventoryPosition(Vector2 screenPos);
		void HighlightBtnRoll(bool isHighlight);
		void HighlightBtnNextLevel(bool isHighlight);
		bool IsRollActive { get; }
		int GetSellPrice(InstancedItem item);
		int GetBuyPrice(InstancedItem item);
		bool IsShowingTooltip { get; set; }
		bool IsShowingContextMenu { get; set; }
		/// <summary>
		/// Same signature as IItemCollection.AllInstancedItems, so one method serves both
		/// contracts.
		/// </summary>
		IEnumerable<InstancedItem> AllInstancedItems();
		int AllCellUnLockInventory();
		void ExpandInventory(int slots);
		void ProcessEquipWeapon(bool validOnMainInventory);
		void SetStatFlicker(string id);
		List<Powerup> GetAllPowerUpOfItem(InstancedItem instancedItem);
	}
	
	public interface IItemCollection
	{
		bool ContainsItem(InstancedItem instancedItem);
		IEnumerable<InstancedItem> AllInstancedItems();
	}

	/// <summary>
	/// Minimal damage and energy contract. Health is read-only here, unlike
	/// ICharacterStatProvider.Health.
	/// </summary>
	public interface ICombatant
	{
		void TakeDamage(float amount);
		void RestoreHealth(float amount);
		float Health { get; }
		float MaxHealth { get; }
		float Energy { get; }
		float MaxEnergy { get; }
	}

	/// <summary>
	/// CursorManager handles the state of the game and hide/show custom cursor in certain scenario
	/// The actual implementation calling Cursor.visible and Cursor.lockState
	/// is handled by CursorLockManager
	/// </summary>
    public interface ICursorManager
	{
		/// <summary>
		/// Settable directly; IsLockGameControlState reports the lock set through
		/// LockGameControlState.
		/// </summary>
		ControlState GameControlState { get; set; }
		bool IsLockGameControlState { get; }
		void LockGameControlState(bool isLock);
		/// <summary>
		/// Get and set here but get-only on ICharacterActor; a public property with both accessors
		/// satisfies both declarations.
		/// </summary>
		bool IsCharacterInitialized { get; set; }
		bool UseUIGame { get; set; }
	}
    
    /// <summary>
    /// SetCursor takes any CursorState, while the three named setters cover the default, hand and
    /// grab cursors.
    /// </summary>
    public interface ICursorSetterManager
    {
	    public void SetCursorDefault();
	    public void SetCursorHand();
	    public void SetCursorHandGrab();
	    public void SetCursor(CursorState state);
	    public void LockCursor();
	    public void UnlockCursor();
    }
    
    /// <summary>
    /// Registers DOTween Tweener and Sequence instances with a cleaner, with one method for each
    /// type.
    /// </summary>
    public interface IDOTweenECSCleaner
    {
	    void AddCleanDoTween(Tweener tweener);
	    void AddCleanSequence(Sequence sequence);
    }
    
    public interface IImpactSpawner
	{
		/// <summary>
		/// The second overload takes a single ImpactPoint despite the plural parameter name.
		/// </summary>
		void SpawnImpacts(NativeList<ImpactPoint> impactPoints);
		void SpawnImpacts(ImpactPoint impactPoints);
		void SpawnMuzzle(MuzzleID muzzleID, float3 position, quaternion rotation);

		/// <summary>
		/// A multi-hash map allows several EnemyKilledData values under one int key.
		/// </summary>
		void SpawnItemByKillWithStatusData(NativeParallelMultiHashMap<int, EnemyKilledData> killWithStatusData);
	}

	public interface IInitialization
	{
		void Initialization();
	}

	public interface IProximityProvider
	{
		/// <summary>
		/// maxResults defaults to 0 and the allocator to Allocator.Temp. Temp memory is only valid
		/// within the frame it was allocated, so a result kept longer needs a longer-lived
		/// allocator passed in.
		/// </summary>
		NativeList<float3> NearestPriorityTargets(int priority, float minDistance, float maxDistance, int maxResults = 0, Allocator allocatorType = Allocator.Temp);
		NativeList<CachedTarget> NearestPriorityCachedTargets(int priority, float minDistance, float maxDistance, int maxResults = 0, Allocator allocatorType = Allocator.Temp);
        void AddProximitySpot(Vector3 position, float radius, int priority, float maxCooldown);
		/// <summary>
		/// Unlike the two queries above, this one takes no allocator argument and asks for a fixed
		/// targetCount around an explicit location.
		/// </summary>
		NativeList<Target> NearestTargetsAroundLocation(float3 location, float minRadius, float radius, int targetCount);
	}

	/// <summary>
	/// Run statistics sink; elite kills are also announced through eventEliteKilled.
	/// </summary>
	public interface IStatisticTracker
	{
		int GoldEarned { get; }
		float TotalDamageInARun { get; }
		int KillCount { get; }
		void AddEnemySpawn(EnemyID enemyID, int exp);
		void AddRawCharacterExperience(float exp);
		/// <summary>
		/// killWhileStationary lets the tracker count kills made without moving separately.
		/// </summary>
		void AddKillCount(int c, bool killWhileStationary);
		void AddEliteKillCount(int c);
		void AddSuccubusKillCount(int c);
		void AddKillWithStatusEffectCount(int c);
		void AddGoldEarned(int gold);
		/// <summary>
		/// Each tuple pairs an ItemID with an int kill count for that item.
		/// </summary>
		void UpdateWeaponKillCount(List<Tuple<ItemID,int>> killByItemIDList);
		event Action<int> eventEliteKilled;
	}

	public interface IShopItem3DProvider
	{
		List<PositionShop3DData> GroupListItemSpawnPosition{ get; }
		List<PositionShop3DData> Items3DPositionSpawn { get; }
		void ResetPosition();
		void HandleOnExpansion();
		void ArrangePosition();
		GameObject LightObject { get; }
		void SetLightObject(Vector3 position, Quaternion rotation);
		Light Light { get; }
		void StartLight();
		void EndLight();
		Vector3 OffsetLightPosition { get; }
		Vector3 OffsetLightRotation { get; }
		/// <summary>
		/// Positions depend on a ResolutionDefinition; listeners learn of the change through
		/// OnUpdatePosition.
		/// </summary>
		void SetupPosition(ResolutionDefinition data);
		event Action OnUpdatePosition;
	}

	public interface ISharedLinkManager
	{
		void ProcessHealthLinkHits(NativeList<HealthLinkHit> hits);
		/// <summary>
		/// Returns an int for the new link; ProcessHealthLinkHits receives a batch of HealthLinkHit
		/// values.
		/// </summary>
		int CreateHealthLink(float totalHealth, float3 position, BuffDomainType buffDomainType, float buffDomainRadius);
	}
	
	public interface ISoundPlayer
	{
		void PlayUISound(GameSoundID soundID);
		void PlayThrottledSFXSound(GameSoundID soundID);
		void PlaySFXSound(GameSoundID soundID);
		/// <summary>
		/// The overload with interval lets the caller set the throttle spacing instead of using the
		/// implementation's.
		/// </summary>
		void PlayThrottledSFXSound(AudioBundle audioBundle);
		void PlayThrottledSFXSound(AudioBundle audioBundle, float interval);
		void StopMusic();
		void ResumeMusic(float delay);
		/// <returns>Unique ID of playing sound</returns>
		int PlayControllableSFXSound(GameSoundID soundID, bool loop, float fadeIn, float fadeOut);
		int PlayControllableSfxSoundAudioBundle(AudioBundle audioBundle, bool loop, float fadeIn, float fadeOut);
		/// <summary>
		/// The int overload stops the single instance whose ID came from a controllable play call;
		/// the GameSoundID overload addresses sounds by type.
		/// </summary>
		void StopSound(int audioID);
		void StopSound(GameSoundID soundID);
		/// <summary>
		/// One method both pauses and resumes, chosen by isUnpause.
		/// </summary>
		void PauseSound(int audioID, bool isUnpause);
		AudioClip FindSoundClip(GameSoundID soundID);
	}
	
	public interface ISpawnerManager
	{
		/// <summary>
		/// Summoning runs from an AbilityCommand, while ExecuteSpawnCommand places one EnemyID at a
		/// position and returns its Entity.
		/// </summary>
		void ExecuteSummonCommand(AbilityCommand summonCommand);
		Entity ExecuteSpawnCommand(EnemyID enemyID, float3 position);
		void LoadTransformPoints(NativeList<float3> list);
		void UpdateCounting(NativeList<EnemyDeathData> deathCollector);
		float GetCurrentEnemySpeed(EnemyID enemyID);
		float GetEnemyHitDistance(EnemyID enemyID);
		List<PositionAvoidSpawnEnemy> PositionAvoidSpawnEnemy { get; }
	}

	public interface IRingProvider
	{
		/// <summary>
		/// clean is a separate flag from capacity, so the capacity can be changed with or without a
		/// reset.
		/// </summary>
		void ConfigureRingCapacity(int capacity, bool clean);
		/// <summary>
		/// Each handle obtained here is meant to be handed back through ReleaseAnchor.
		/// </summary>
		AnchorHandle GetAnchor();
		void ReleaseAnchor(AnchorHandle anchorHandle);
	}

	/// <summary>
	/// Provide some flag to notify which level/stage we are loading and that's it
	/// </summary>
	public interface ILevelSpawner
	{
		float ElapsedTime { get; }
		bool IsLevelStarted { get; }
		bool IsTimeLimitLevel { get; }
		float GetTimeLimit { get;  }
		void LoadLevel(int level);
		void ClearLevel();
		int CurrentLevel{ get; }
		LevelData CurrentLevelData { get; }
		
		/// <summary>
		/// Both dictionaries are keyed by EnemyID for the level currently loaded.
		/// </summary>
		Dictionary<EnemyID, EnemyData> CurrentEnemiesDataDict { get; }
		Dictionary<EnemyID, Entity> CurrentEnemiesEntityDict { get; }
		int TotalEnemyInLevel { get; }

		/// <summary>
		/// Level lifecycle is announced in three events, one each for load, start and end.
		/// </summary>
		event Action eventLoadLevel;
		event Action eventStartLevel;
		event Action eventEndLevel;
		
		void SpawnChest(Vector3 position);
	}

	public interface ILightEffectManager
	{
		void InitializeLightEffects(Transform mapRoot);
		void ClearAllLights();
		void UpdateEffects();
	}

	/// <summary>
	/// None is 0, so a default InventoryState is None.
	/// </summary>
	public enum InventoryState
	{
		None = 0,
		Normal = 1,
		Combine = 2,
		LevelUp = 3,
	}
	
	/// <summary>
	/// None is 0 and is the default value of this enum.
	/// </summary>
	public enum ItemGivingOnHitID
	{
		None = 0,
		Gold = 1,
		MoreGoldWhenKill = 2,
		PoisonCloud = 3
	}
	
	public interface ILevelLayoutProvider
	{
		/// <summary>
		/// The layout rectangle is a float4; ClampPosition returns a position forced into it and
		/// IsWithinLevelLayout tests membership.
		/// </summary>
		float4 GetLevelLayoutRect();
		void SetLevelLayoutRect(float4 rect);
		bool IsWithinLevelLayout(float3 position);
		float3 ClampPosition(float3 position);
	}

	public interface ITransitionManager
	{
		/// <summary>
		/// Both directions take a volume index and a callback, so follow-up work belongs in the
		/// callback.
		/// </summary>
		void TransitionIn(TransitionEffect effect, int volumeIndex, Action callbackAction);
		void TransitionOut(int volumeIndex, Action callbackAction);
	}

	public interface IChestSpawner
	{
		void SpawnChest(Vector3 position, Quaternion rotation);
		/// <summary>
		/// key is optional and defaults to null; the map layout here is a Vector4, while other
		/// contracts use float4.
		/// </summary>
		void SpawnChestInMainRoom(int numbers, Vector4 mapLayout, GameObject key = null);
		Dictionary<Entity,ChestData> ChestData { get;}
		int CurrentNumberChest { get; set; }
		void HandleOnClearMap();
		/// <summary>
		/// name defaults to a single space; the bool result of CanSpawn comes with the corrupt
		/// position as an out value.
		/// </summary>
		void AddPositionToAvoidCorrupt(Vector3 position, float radius, string name = " ");
		bool CanSpawn(Vector3 position, float radius, out Vector3 corruptPosition);
	}

	public interface ISpawnPropManager
	{
		void SpawnPropRandomInMap(float4 mapLayout, Vector2 roomSize);
		void ClearProp();
		/// <summary>
		/// Same shape as IChestSpawner.AddPositionToAvoidCorrupt, with the same single-space
		/// default name.
		/// </summary>
		void AddPositionToAvoidCorrupt(Vector3 position, float radius, string propName = " ");
		void AddHandler(IMapGeneratorHandler handler);
	}
	
	public interface IMapGeneratorHandler {
		/// <summary>
		/// Pieces are passed with in, as read-only references the handler cannot reassign.
		/// </summary>
		void ProcessMapObject(GameObject gameObject, in FloorPiece floorPiece);
		void ProcessMapObject(GameObject gameObject, in MajorPiece majorPiece);
		void ProcessProp(GameObject gameObject, in PropData propData);
	}
	
	/// <summary>
	/// OnReady is not replayed to late subscribers, so callers that may subscribe after readiness
	/// also check IsReady.
	/// </summary>
	public interface IStageController {
		bool IsReady { get; }
		void SetMove();
		event Action OnReady;
	}
	
	public interface ITrapManager
	{
		void SpawnSpikesCasting(TrapID trapID, float3 position, quaternion rot);
		int GetTrapCount(int level);
	}

	public interface IMapGenerator
	{
		void GenerateMap(LevelData levelData, Transform mapTransform);
		void ClearMap(Transform mapTransform);
		/// <summary>
		/// Room data is keyed by the room's GameObject.
		/// </summary>
		Dictionary<GameObject,RoomData> RoomsDataDict { get; }
		GameObject MainMapObject { get; }
		void SetHandler(IMapGeneratorHandler handler);
		GameObject GetInstancedPieceData(PieceKey pieceKey);
		event Action<Entity, FloorPiece> OnEntityInitiated;
		/// <summary>
		/// This is the position where the elevator to the boss level is spawned
		/// </summary>
		bool GetElevatorKey(out Vector3 elevatorKey);
		/// <summary>
		/// The out map links each returned PieceKey to its Transform.
		/// </summary>
		List<PieceKey> GetMainFloorObjects(out Dictionary<PieceKey, Transform> transformMap);
	}
	
	public interface IWaveGenenerationModifier {
		float EnemyAmountModifier { get; }
		int EliteCountBonus { get; }
	}

	public interface IUnlockStatusProvider
	{
		/// <summary>
		/// isReward is set alongside the unlock result, so callers get both from one lookup.
		/// </summary>
		bool IsItemUnlocked(UnlockableScriptableObject item, out bool isReward);
		void ProcessEvent(NORDEVEX.Collector.CollectorEvent collectorEvent);
		bool IsCharacterUnlocked(CharacterData characterData);
		bool IsFeatureUnlocked(FeatureID feature);
		bool HasUncompletedCondition(NORDEVEX.Collector.CollectorEventType eventType);
		bool CheckPrerequisiteUnlockCondition(NORDEVEX.Collector.IConditionData cond);
		List<NORDEVEX.Collector.IConditionData> LockedConditions { get; }
	}

	public interface IViewModeManager
	{
		public void SwitchToViewMode(ViewMode viewMode);
		public void SwitchToArmoryMode(Transform followTransform);
		Transform CameraDefault { get; }
	}
	
	/// <summary>
	/// Per-weapon stat queries and item mounting hooks. Most getters take the weapon data, rarity
	/// and instanced item; target-finding delay and knockback take no instanced item, and pierce
	/// reduction takes only the instanced item.
	/// </summary>
	public interface IWeaponStatProvider
	{
		CharacterStat CharacterStat { get; }
		bool IsCombatReady { get; }
		float GetAppliedDamage(float damage);
		float GetWeaponDamage(InventoryWeaponData weaponData, ItemRarity rarity, InstancedItem instancedItem);
		float GetShieldBlockValue(InventoryWeaponData weaponData, ItemRarity rarity, InstancedItem instancedItem);
		float GetWeaponAttackSpeed(InventoryWeaponData weaponData, ItemRarity rarity, InstancedItem instancedItem);
		float GetWeaponAttackSecondarySpeed(InventoryWeaponData weaponData, ItemRarity rarity, InstancedItem instancedItem);
		float GetWeaponSecondDamage(InventoryWeaponData weaponData, ItemRarity rarity ,InstancedItem instancedItem);
		float GetWeaponTargetFindingDelay(InventoryWeaponData weaponData, ItemRarity rarity);
		float GetWeaponRange(InventoryWeaponData weaponData, ItemRarity rarity, InstancedItem instancedItem);
		float GetWeaponKnockback(InventoryWeaponData weaponData, ItemRarity rarity);
		float GetWeaponCritChance(InventoryWeaponData weaponData, ItemRarity rarity, InstancedItem instancedItem);

		float GetWeaponAreaOfEffect(InventoryWeaponData weaponData, ItemRarity rarity,
			InstancedItem instancedItem);
		float GetWeaponLifeStealChance(InventoryWeaponData weaponData, ItemRarity rarity,InstancedItem instancedItem);

		float GetWeaponCritModifier(InventoryWeaponData weaponData, ItemRarity rarity,
			InstancedItem instancedItem);

		float GetWeaponPierceDamageReduce(InstancedItem instancedItem);
		SplineShapeData GetSplineShapeData(SplineShapeID splineShapeID);
		Transform GetWeaponSplineContainer();
		void ItemActionBegin(InstancedItem item);
		void ItemActionEnd(InstancedItem item);
		IMountingSlot GetMountingSlot(InstancedItem item);
		void ItemPlayStatusChanged(InstancedItem item, ItemPlayStatus status);
		/// <summary>
		/// Fills two output lists in one call: fixed item power-ups and dynamic resolvers.
		/// </summary>
		void GetWeaponPowerUps(InstancedItem instancedItem, out List<ItemPowerUp> itemPowerUps,
			out List<DynamicPowerUpResolverBase> dynamicPowerUps);
		float GetWeaponProjectiles(InventoryWeaponData weaponData, ItemRarity rarity, InstancedItem instancedItem);
	}
	
	/// <summary>
	/// Serializable with public fields, so Unity stores both values in the asset or component that
	/// holds it.
	/// </summary>
	[Serializable]
	public struct IncreaseSetBonusData
	{
		public int numberIncreaseBonus;
		public float bonusEffectiveness;
	}

	/// <summary>
	/// Small value pair stored in native lists; default(ImpactPoint) has ImpactType.None because
	/// None is 0.
	/// </summary>
	public struct ImpactPoint
	{
		public ImpactType impactType;
		public float3 location;
	}
	
	/// <summary>
	/// Backed by short to keep ImpactPoint small inside native lists; numbers are grouped in tens
	/// by family and are stored, so keep them.
	/// </summary>
	public enum ImpactType : short
	{
		None					= 0,
		NormalHit				= 1,
		/// <summary>
		/// Values are not contiguous, so code must not loop over a numeric range to visit all
		/// impact types.
		/// </summary>
		WandHit_1				= 10,
		IceHit_1				= 11,
		IceHit_2				= 12,
		WandHit_2				= 13,
		Flail_Spike_Explode		= 14,
		Arrow_Crit_Hit			= 15,
		ThrowHammerHit_1		= 20,
		ThrowHammerHit_NoHammer_1= 21,
		FireHit_1				= 30,
		HolyBoltHit				= 31,
		CrossWand               = 32,
		SawbladeLauncher		= 33,
		CrystalStaff			= 34,
		Gold                    = 35,
		HolyHit                 = 36,
		SniperCrossbowHit       = 37,
		DropMoreGoldWhenKillNormalEnemy = 38,
		DropMoreGoldWhenKillEliteEnemy = 39,
		IceCrossbow				= 40,
		PoisonCloud			  	= 41,
		ThrowingDaggerHit	   	= 42,
		ThrowAxe1			   	= 43,

	}
	
    /// <summary>
    /// IsShowMainMenu holds the current state, and eventShowMainMenu passes the new bool to
    /// handlers when it changes.
    /// </summary>
    public interface IMainMenuManager
    {
		bool IsShowMainMenu { get; }
		bool IsStartGame { get; }
	    void StartGame();
	    event Action<bool> eventShowMainMenu;
    }

    /// <summary>
    /// PauseGame and UnpauseGame are paired with OnPauseGame and OnUnpauseGame; TimescaleMultiplier
    /// is settable from outside.
    /// </summary>
    public interface IPauseGame
	{
		void PauseGame();
		void UnpauseGame();
		float TimescaleMultiplier { get; set; }
		bool UsingKeyBack { get; }
		event Action OnPauseGame;
		event Action OnUnpauseGame;
	}

	public interface IMarkedEnemyManager
	{
		/// <summary>
		/// One settable flag that turns enemy marking on or off.
		/// </summary>
		bool CanMarkedEnemy { get; set; }
	}

	/// <summary>
	/// A slot exposes its own transform, the mounted item's transform and the item; IsFree tells
	/// whether a slot can take an item.
	/// </summary>
	public interface IMountingSlot
	{
		Transform Transform { get; }
		Transform MountedItemTransform { get; }
		Transform ItemTransform { get; }
		InstancedItem InstancedItem { get; }
		public bool IsFree { get; }
	}
}
