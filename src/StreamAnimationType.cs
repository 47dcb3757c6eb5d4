/*
 * Animation IDs grouped by range: breakable 1–6, sink 10–12, damage numbers 20–23, player damage
 * numbers 24–27, traps 50–51.
 */
namespace NORDEVEX
{
    public enum StreamAnimationType
    {
        None = 0,
        
        // Breakable
        AppearCoin = 1,
        AppearExp = 2,
        
        AttractedExp = 3,
        
        AppearRelic = 4,
        IdleItemChest = 5,
        AppearItemChest = 6,
        
        // Sink
        Sink_Translation = 10,
        Sink_Rotation = 11,
        Sink_Scale = 12,
        
        // DamageNumber
        DamageNumberAppear = 20,
        DamageNumberDisappear = 21,
        DamageNumberMovementY = 22,
        DamageNumberMovementXZ = 23,
        
        // PlayerDamageNumber
        PlayerDamageNumberAppear = 24,
        /// <summary>
        /// Each player damage number member is its DamageNumber counterpart plus 4; for example,
        /// Disappear 21 becomes 25.
        /// </summary>
        PlayerDamageNumberDisappear = 25,
        PlayerDamageNumberMovementY = 26,
        PlayerDamageNumberMovementXZ = 27,
        
        // Trap
        SpikesTrapUp = 50,
        SpikesTrapDown = 51,
    }
}
