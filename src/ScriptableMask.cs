/*
 * Marks the filled cells of a shape in a two-dimensional boolean grid. The grid is serialized
 * through Odin's SerializedScriptableObject, which handles the bool[,] that Unity's own serializer
 * does not. AllValues and ContainsCell both flip the y axis, so array row y is read as height - y
 * - 1. The filled-cell count is computed when the asset is enabled and cached for StartCellNumber.
 */
using Sirenix.OdinInspector;
using System.Collections.Generic;
using UnityEngine;

namespace NORDEVEX
{
    [CreateAssetMenu(menuName = "Database/InventoryItemMask")]
    public class ScriptableMask : SerializedScriptableObject
    {
        public bool[,] mask;

        /// <summary>
        /// Replaces any existing grid with an all-false one of the given size.
        /// </summary>
        void CreateData(int width, int height)
        {
            mask = new bool[width, height];
        }
        public IEnumerable<Vector2Int> AllValues()
        {
            if (mask == null) yield break;

            int width = mask.GetLength(0);
            int height = mask.GetLength(1);

            for (int x = 0; x < width; x++)
            {
                for (int y = 0; y < height; y++)
                {
                    if (mask[x, y])
                    {
                        // The y axis is flipped: with height 3, array row 0 comes out as y 2.
                        yield return new Vector2Int(x, height - y - 1);
                    }
                }
            }
        }

        private void OnEnable()
        {
            // -1 means the count has not been computed yet. It is computed only on enable, so
            // later edits to mask leave StartCellNumber stale until the asset is re-enabled.
            if (_startCellNumber <= 0) GetStartCellNumber();
        }

        void OnDisable()
        {
            _startCellNumber = -1;
        }

        int _startCellNumber = -1;
        void GetStartCellNumber()
        {
            if (mask == null)
            {
                // A missing grid counts as zero cells.
                _startCellNumber = 0;
                return;
            }

            int width = mask.GetLength(0);
            int height = mask.GetLength(1);
            int startCellNumber = 0;
            
            for (int x = 0; x < width; x++)
            {
                for (int y = 0; y < height; y++)
                {
                    if (mask[x, y]) startCellNumber++;
                }
            }

            _startCellNumber = startCellNumber;
        }

        /// <summary>
        /// Reads -1 while the asset is disabled, because OnDisable resets the cache.
        /// </summary>
        public int StartCellNumber { get { return _startCellNumber; } }

        public bool ContainsCell(int x, int y)
        {
            int width = mask.GetLength(0);
            int height = mask.GetLength(1);
            // The bounds checks come first, so out-of-range coordinates return false instead of
            // throwing. The y flip matches AllValues, so every point it yields tests true here.
            return x >= 0 && x < width && y >= 0 && y < height && mask[x, height - y - 1];
        }

        /// <summary>
        /// On a mouse-down inside rect the value is toggled, GUI.changed is set and the event is
        /// consumed so no other control handles the same click. Any other event returns the value
        /// unchanged.
        /// </summary>
        static bool DrawCell(Rect rect, bool value)
        {
            if (Event.current.type == EventType.MouseDown && rect.Contains(Event.current.mousePosition))
            {
                value = !value;
                GUI.changed = true;
                Event.current.Use();
            }

            return value;
        }
    }
}
