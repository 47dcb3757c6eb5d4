/*
 * Defines serializable placement settings for a piece: spawn and avoidance flags, a block shape,
 * position and rotation offsets, random rotation, scale and an integer grid size. It also defines
 * PieceKey, which identifies one piece kind at one integer grid cell.
 */
using System;

namespace NORDEVEX
{
    [System.Serializable]
    public class TransformData
    {
        public bool instanEntityAndObj;
        public bool avoidInstanCorrupt;
        public bool enemyAvoid;
        public bool avoidSpawnEnemy;
        
        public BlockShape blockShape;
        
        public UnityEngine.Vector3         offsetPosition = UnityEngine.Vector3.zero;
        public UnityEngine.Vector3         offsetRotate   = UnityEngine.Vector3.zero;
        public UnityEngine.Vector3         randomRotate   = UnityEngine.Vector3.zero;
        public UnityEngine.Vector3         scale          =  UnityEngine.Vector3.one;
        public UnityEngine.Vector3Int size = UnityEngine.Vector3Int.one;
    }

    /// <summary>
    /// Two keys are equal only when both the cell and the piece kind match. The hash combines the
    /// same two fields, so the key stays consistent with Equals in dictionaries.
    /// </summary>
    public struct PieceKey : IEquatable<PieceKey>
    {
        public UnityEngine.Vector3Int key;
        public PieceID piece;

        public bool Equals(PieceKey other)
        {
            return key.Equals(other.key)
                   && piece == other.piece;
        }

        public override bool Equals(object obj)
        {
            return obj is PieceKey other && Equals(other);
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(key, (int)piece);
        }
    }
}
