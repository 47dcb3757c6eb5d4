using System;

namespace NORDEVEX
{
    //this is used in checking where decor can spawn 
    [Serializable]
    public enum DecorGenerateType
    {
        /// <summary>
        /// Each value comes with its own rule for where decor of that type may spawn.
        /// </summary>
        Default = 0, //You can only spawn ONE SET of THIS TYPE in a map
        IntervalWithCondition = 1, //You can only have this decor near a WALL but NOT at the corner of two walls (irelevant to EnvConditionSO)
        RandomByTileSize = 2, //You can only spawn this based on UV Tile Size
        RandomByPosition = 3, //You can only spawn this based on random position
        Permanent = 4 //You will always spawn this 
    }
}
