namespace NORDEVEX
{ 
   /// <summary>
   /// Comments on the values mark which items each count includes; keep the existing numbers, since
   /// stats may be stored by value.
   /// </summary>
   public enum DynamicStatID
    {
        None = 00,
        WeaponCount = 01, //Total weapon & delivery tool
        UniqueWeaponCount = 02, //Weapon with unique types
        ItemCount = 03, //Not Weapon nor accessory
        AccessoryCount = 04, //Talisman, mount, or pet ONLY
        InventorySlotCount = 05,
        InventorySlotFreeCount = 06,
        ItemCountByCategory = 07,
        StatConversion = 08,
        ExtraWeaponCount = 09,
        TieredWeaponCount = 10,
        TieredItemCount = 11,
        TieredAccessoryCount = 12,
        KillCount = 13,
        OverHeal = 14,
        NewInventorySlotCount = 15,
        /// <summary>
        /// The last value is 16, so the next one added takes 17.
        /// </summary>
        TakeDamaged = 16

    }
}
