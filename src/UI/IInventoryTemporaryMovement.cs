/*
 * Declares how a selection moves across temporary positions: stepping forward, back, up or down,
 * jumping to an index, delaying moves, highlighting the selected object and putting it back. It
 * also exposes selection state, context-menu state and a read-only dragging state.
 */
using UnityEngine;

namespace NORDEVEX.UI
{
    public interface IInventoryTemporaryMovement
    {
        public GameObject ItemSelected { get; set; }
        public bool OpenContextMenu { get; set; }
        public bool IsDragging { get; }

        public void MoveNextIndex();
        /// <summary>
        /// The position list is passed in by the caller, so the index is read against that list.
        /// </summary>
        public void MoveToIndex(int index, System.Collections.Generic.List<NORDEVEX.PositionShop3DData> list);
        public void MovePreviousIndex();
        public void MoveUp();
        public void MoveDown();
        public void HighlightItemSelected();
        public void DelayMove(float delayTime);
        public void PutBackToTemporary();
    }
}
