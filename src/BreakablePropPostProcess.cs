namespace NORDEVEX
{
    [System.Serializable]
    public struct BreakablePropPostProcess
    {
        public EntityPropID propID;
        public PostProcessAction action;
        //====Global Setting
        public EnemyID enemyID;

        /// <summary>
        /// No values are given, so these are 0, 1 and 2 in this order; inserting one in the middle
        /// shifts every stored action.
        /// </summary>
        public enum PostProcessAction
        {
            SpawnExperience,    // Spawn nearby experience pickup
            RotateRandom,       //  Use to randomize enable 360 rotation.
            SpawnChest          // Spawn a few chest nearby
        }
    }
}
