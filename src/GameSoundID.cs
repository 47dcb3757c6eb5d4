/*
 * Lists sound identifiers as explicit integers in numbered blocks. The ui_ entries run from 1 to
 * 952, grouped by screen or feature. The sfx_ entries start at 1000, and the gaps between groups
 * leave room for new sounds.
 */
namespace NORDEVEX
{
    public enum GameSoundID
    {
        /// <summary>
        /// none is 0, so a default GameSoundID, such as an unset stateTriggerSoundID in
        /// AnimationStateInfo, reads as none.
        /// </summary>
        none = 0,

        ui_level_up = 1,
        ui_gameover = 2,
        ui_floor_clear = 3,
        ui_list_hover = 4,
        ui_list_click = 5,
        ui_button_click = 6,
        ui_button_hover = 7,
        ui_button_error = 8,
        ui_powerup_item_click = 9,
        ui_monolith_click = 10,
        ui_statue_click = 11,

        /// <summary>
        /// Values 12 to 19 are unused before the screen-switch entries.
        /// </summary>
        ui_screen_switch = 20,
        ui_screen_inv_switch = 21,

        /// <summary>
        /// Starting-selection sounds jump to 200, leaving 22 to 199 unused.
        /// </summary>
        ui_starting_selection_click = 200,
        ui_starting_selection_hover = 201,
        ui_starting_selection_Error = 202,

        /// <summary>
        /// Inventory sounds run without gaps from 500 to 511, then continue at 520 and 521 and at
        /// 530 to 534.
        /// </summary>
        ui_inv_forbidden = 500,
        ui_inv_item_hover = 501,
        ui_inv_item_select = 502,
        ui_inv_item_drag_start = 503,
        ui_inv_item_drag_end = 504,
        ui_inv_item_rotate = 505,
        ui_inv_item_put_down = 506,
        ui_inv_item_menu_open = 507,
        ui_inv_item_menu_close = 508,
        ui_inv_item_menu_hover = 509,
        ui_inv_item_menu_click = 510,
        ui_inv_item_highlight = 511,
        ui_inv_levelup_button_hover = 520,
        ui_inv_levelup_button_click = 521,
        ui_inv_reroll_shop = 530,
        ui_inv_reroll_shop_error = 531,
        ui_inv_reroll_levelup = 532,
        ui_inv_reroll_levelup_error = 533,
        ui_inv_nextfloor = 534,

        /// <summary>
        /// The consumable sound sits alone at 600, leaving the rest of that hundred free.
        /// </summary>
        ui_consumable_potion_1 = 600,

        /// <summary>
        /// Upgradeable sounds use 700 and 701.
        /// </summary>
        ui_upgradeable_ArcaneAnvil = 700,
        ui_upgradeable_failure = 701,

        /// <summary>
        /// Shop entries begin at 798 so the lock and unlock pair comes before 800. Menu, gate,
        /// difficulty and character selection sounds continue the same run up to 810.
        /// </summary>
        ui_shop_item_unlock = 798,
        ui_shop_item_lock = 799,
        ui_shop_item_hover = 800,
        ui_shop_item_purchase = 801,
        ui_shop_item_purchase_failure = 802,
        ui_shop_item_sell = 803,
        ui_main_menu_hover = 804,
        ui_main_menu_click = 805,
        ui_show_entrance_floor = 806,
        ui_click_enter_gate = 807,
        ui_difficulty_Selected = 808,
        ui_character_class_selection_hover = 809,
        ui_character_class_selection_click = 810,

        /// <summary>
        /// Armory shop sounds use 850 to 852.
        /// </summary>
        ui_armory_shop_item_purchase = 850,
        ui_armory_shop_item_purchase_failure = 851,
        ui_armory_shop_item_to_chest = 852,

        /// <summary>
        /// Swoosh sounds use 900 and 901, and character upgrade sounds use 950 to 952.
        /// </summary>
        ui_swoosh_1 = 900,
        ui_swoosh_2 = 901,

        ui_Upgrade_Character_purchase = 950,
        ui_Upgrade_Character_hover = 951,
        ui_Upgrade_Character_click = 952,

        /// <summary>
        /// The sfx entries run without gaps from 1000 to 1032 across all the groups that follow.
        /// </summary>
        sfx_enemy_hit = 1000,
        sfx_collect_crystal = 1001,
        sfx_hero_hurt = 1002,
        sfx_wood_break = 1003,
        sfx_hero_restorehp = 1004,
        sfx_collect_gold = 1005,
        sfx_bomb_explode = 1006,
        sfx_hero_falldown = 1007,
        sfx_urn_break = 1008,
        sfx_elevator_up = 1009,
        sfx_pickup_inv_up = 1010,
        sfx_pickup_invulnerable = 1011,
        sfx_hero_lifesteal = 1012,
        sfx_chest_drop = 1013,
        sfx_clock_ticking = 1014,
        sfx_chest_opening = 1015,
        sfx_killall = 1016,

        sfx_pickup_passive = 1017,
        sfx_magnet = 1018,
        sfx_pickup_metacurrency = 1019,
        sfx_enemy_boom_explosion = 1020,
        sfx_fire_staff_of_fire = 1021,
        sfx_hero_start_revive = 1022,
        sfx_hero_revive = 1023,

        sfx_character_forcus = 1024,
        sfx_character_Confirm = 1025,

        sfx_monolith_enter = 1026,

        sfx_elite_succubus_die = 1027,

        sfx_elite_succubus_attack_projectile = 1028,
        sfx_elite_succubus_attack_charge = 1029,

        sfx_flame_thrower = 1030,

        sfx_hero_hurt_energyshield = 1031,
        sfx_hero_dodge = 1032,

        /// <summary>
        /// sfx_elite_gazer_die stands alone at 2000, leaving 1033 to 1999 free.
        /// </summary>
        sfx_elite_gazer_die = 2000
    }
}
