/*
 * Numbers passives from MaxHealth = 0 to ExtraTemporarySlot = 24 with no gaps, so 25 values in
 * all. There is no None member: 0 is MaxHealth, so an unset PassiveID field reads as MaxHealth.
 */
using UnityEngine;

namespace NORDEVEX
{
    public enum PassiveID
    {
        MaxHealth = 0,
        Damage = 1,
        Armor = 2,
        MoveSpeed = 3,
        AttackSpeed = 4,
        Vitality = 5,
        LifeSteal = 6,
        Recovery = 7,
        Luck = 8,
        ResourceGain = 9,
        ExpGain = 10,
        HealthGainPerFloor = 11,
        GoldStartGame = 12,
        ItemPrice = 13,
        PriceConsumableItems = 14,
        FreeReroll = 15,
        MoreInventorySpace = 16,
        PickupRange = 17,
        WeaponTierStarting = 18,
        DashCooldown = 19,
        SellingPriceIncrease = 20,
        MeleePower = 21,
        ProjectilePower = 22,
        MagicPower = 23,
        ExtraTemporarySlot = 24,
    }
}
