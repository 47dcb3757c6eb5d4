/*
 * Holds game-wide tuning values and build switches in one ScriptableObject asset, which is edited
 * in the Inspector. Most members are plain serialized fields that other code reads. The few
 * computed properties decide which start mode applies and which armory manifest matches
 * buildTarget. A release build always resolves to the main menu start, whatever gameStartMode
 * holds.
 */
using System;
using UnityEngine;

namespace NORDEVEX {
    [CreateAssetMenu(menuName = "Database/GameConfig")]
    public class GameConfig : ScriptableObject {
        [Header("Build Config")]
        [Tooltip("Should Always Be checked before Building")]
        public bool isReleaseBuild;

        [Tooltip("Using Steam API for Validation, Achievements")]
        public bool isSteamBuild;
        [Tooltip("Using Analytic Backend")]
        public bool isUsingBackendService;
        [Tooltip("Show Beta Logo in Main Menu")]
        public bool isBetaBuild;
        public BuildTarget buildTarget;

        public ItemFilter itemFilter;

        /// <summary>
        /// Field initializers only seed a newly created asset; after that, the values saved in the
        /// asset override these defaults, so changing them here does not update existing configs.
        /// </summary>
        public string appSteamURL = "https://store.steampowered.com/app/1000000";
        public string discordURL = "https://discord.gg/example";
        public string otherGameURL = "https://store.steampowered.com/app/1000001/Example_Game";

        public int standardFloorCount = 20;

        public float attractDistanceBase = 3f;

        public float heroMovementSpeedBase = 5f;

        public float heroMovementSpeedIncreaseMultiplier = 1f;


        [Header("Armory Manifest")]
        public ArmoryRoomItemManifest armoryRoomItemManifestMain; 
        public ArmoryRoomItemManifest armoryRoomItemManifestDemo;

        public GameSceneStartMode gameStartMode;
        public bool manualSwitchNextStage;

        public bool useInventoryTemporaryPosition;
        public int numberTemporaryPosition = 3;

        /// <summary>
        /// A nested serializable class, so the three delay values appear as one foldout group in
        /// the Inspector under proximitySpotFindingDelay.
        /// </summary>
        [Serializable]
        public class ProximitySpotFindingDelayConfig {
            public float max;
            public float min;
            public float reduceStep;
        }
        public ProximitySpotFindingDelayConfig proximitySpotFindingDelay;
        public bool enableItemCombining;

        [Header("Shop Lock Item")]
        public bool enableLockItemRoll;

        [Header("Chest Config")]
        [Tooltip("Chest Health = Level * chestHealthConfig.x + chestHealthConfig.y")]
        public Vector2 chestHealthConfig;
        [Tooltip("Bomb Damage Enemy = Level * itemBombDamageConfig.x + itemBombDamageConfig.y")]
        public Vector2 itemBombDamageEnemyConfig;
        [Tooltip("Bomb Damage Enemy = Level * itemBombDamageConfig.x + itemBombDamageConfig.y")]
        public Vector2 itemBombDamageHeroConfig;

        /// <summary>
        /// The two integers are stored as one Vector2Int, so both come from the same Inspector
        /// field.
        /// </summary>
        public Vector2Int numberGoldInChest;

        [Header("Meta Currency config")]
        public Vector2Int numberMetaCurrencyFinalBossDrop;

        public Vector2Int numberMetaCurrencyNormalBossDrop;

        public float scaleMetaCurrencyEliteDrop;

        public int pricePassiveRefund;

        [Header("Starting Area Config")]
        public bool useUIEntranceFloorToEnterGame;

        [Header("Armory Room Config")]
        public bool useUIArmoryRoom;

        [Header("UI Settings Option")]
        public bool useLanguageControl;
        [Tooltip("The Korean option is included in language control if useLanguageKorean setting is True")]
        public bool useLanguageKorean;

        [Header("UI Upgrade")]
        public bool useUIUpgrade;

        [Header("UI Starting select Option")]
        public bool useStartingSelectOption;

        [Header("Passive upgrade config")]
        public int numberInventorySpace;
        [Header("Game System Config")]
        public int physic_SolverIterationCount = 2;
        public float ucCleanSystem_StaleAge = 30f;
        public float ucCleanSystem_StaleDist = 60f;
        public float ucCleanSystem_CrystalVelocityModifier = 0.6f;
        public float ucCleanSystem_ForceMod = 2f;

        public float buffDomain_speedModifier = 1.5f;

        [Header("Attractor System Config")]
        public float attractorStandardSpeed = 8f;
        public float attractorHighSpeed = 16f;
        public float attractorMaxSpeed = 60f;
        [Header("Proximity System Config")]
        public float proximitySpotDefaultLife = 0.25f;
        public float proximitySpotScale = 1.5f;

        [Header("Unit Move System Config")]
        public float stSystem_heroPushBackSpeedMod = 3f;
        public float avoidanceSmoothSpeed = 30f;
        /// <summary>
        /// Range only limits the Inspector slider to 0..1; code that assigns the field is not
        /// clamped.
        /// </summary>
        [Range(0f, 1f)]
        public float bossAvoidanceModifier = 0.5f;
        public float um_ForceDepositRatio = 0.4f;
        public float um_ForceRetainRatio = 0.5f;
        public float vectorSpeed = 5f;
        public float vectorSpeed2 = 5f;
        public float vectorSideSpeed = 2f;
        public float vectorPropSpeed = 2f;
        public float vectorTurnSideSpeed = 2f;
        public float vectorExtraPadding = 2f;
        public float speedBlockHeroMove = 2f;
        [Range(0, 10.0f)]
        public float regularAvoidanceModifier = 0.25f;
        /// <summary>
        /// Unlike the neighbouring modifiers, this slider also allows negative values, down to -10.
        /// </summary>
        [Range(-10, 10.0f)]
        public float regularAvoidanceForwardModifier = 1f;
        [Range(0, 10.0f)]
        public float regularCollideSpeedModifier = 0.5f;

        [Header("Item Roll Assist Service")]
        public ItemRarity rollMaxTier = ItemRarity.Tier2;
        public float heroDamageInvulnerablePeriod = 0.25f;
        public float rollAssist_MedianModifier = 2f;
        public float rollAssist_UniqueItemChanceModifier = 0.5f;
        public float rollAssist_PreferredTagChanceFactor = 0.15f;


        [Header("Revive Config")]
        public float ratioReduceHealth;
        [Header("Difficulty Config")]
        public DifficultyID maxDifficulty;

        /// <summary>
        /// True only in non-release builds whose gameStartMode is Gameplay.
        /// </summary>
        public bool StartModeIsGameplay => gameStartMode == GameSceneStartMode.Gameplay && !isReleaseBuild;
        public bool StartModeIsStartArea => gameStartMode == GameSceneStartMode.StartArea && !isReleaseBuild;
        /// <summary>
        /// In a release build this is true and the two properties above are false. Otherwise only
        /// the property that matches gameStartMode is true.
        /// </summary>
        public bool StartModeIsMainMenu => isReleaseBuild || (gameStartMode == GameSceneStartMode.MainMenu && !isReleaseBuild);
        /// <summary>
        /// Demo selects the demo manifest; Main and any other target return the main manifest.
        /// </summary>
        public ArmoryRoomItemManifest ArmoryManifest => buildTarget switch {
            BuildTarget.Main => armoryRoomItemManifestMain,
            BuildTarget.Demo => armoryRoomItemManifestDemo,
            _ => armoryRoomItemManifestMain,
        };

        private void ConfigureBuilds() {

        }
    }

}
