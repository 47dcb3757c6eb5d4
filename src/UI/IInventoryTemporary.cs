/*
 * Declares a contract for a temporary inventory area made of indexed positions. It covers
 * creating, showing and hiding grid cells, checking whether a world position falls in range, and
 * creating or removing items at positions. It also exposes highlight, tooltip and grid-placement
 * state. Highlighting is driven by settable flags, enable and disable emit methods, and an
 * enumerator-based flicker.
 */
using System.Collections;
using System.Collections.Generic;
using NORDEVEX.Map;
using UnityEngine;
using VContainer.Unity;

namespace NORDEVEX.UI
{
    public interface IInventoryTemporary
    {
        public bool UseInventoryTemporaryPosition { get; }

        public void CreateGridCell(InstancedItem item);
        public Vector3 GridCellSize { get; }
        public int DistanceFromInventory { get; }
        public void SetNumberPosition(int value);

        public List<PositionShop3DData> TemporaryPositionData { get; }
        public int CurrentTemporaryPosition { get; set; }

        /// <summary>
        /// C# requires any implementation to assign both out parameters before returning, even when
        /// the result is false.
        /// </summary>
        public bool CheckInRangeInventoryTemporary(InstancedItem instancedItem, Vector3 position, out int positionIndex, out bool revertToOrigin);
        public void ResetTransformPosition();
        public void ClearAllPosition();

        public bool HaveEmptyPosition { get; }
        public bool HaveTemporaryWeapon { get; }

        public bool HaveOtherTemporaryWeapon();
        public void PlayItemErrorFeedback();

        public int CreateItemAtTemporaryPosition(InstancedItem item, int index, Vector3 scale);
        /// <summary>
        /// Optional-parameter defaults of 0 and false are compiled into each call site, so changing
        /// them only affects callers once those callers are recompiled.
        /// </summary>
        public void RemoveItem(GameObject item, float delayTime = 0, bool addMoney = false);
        public void HandleOnExpansion();

        public bool IsShowingTooltip { get; set; }
        public InventoryItemData ItemData { get; set; }
        public float TimeWaitBeforeTransitionScene { get; }

        public void SetWeaponDissolve();

        public bool CanHighlightTemporaryPosition { get; set; }
        /// <summary>
        /// Because it returns IEnumerator, it can be run with Unity's StartCoroutine.
        /// </summary>
        public IEnumerator FlickerHighlight(float time);
        public bool LockHighlight { get; set; }
        public void EmitEnableHighlight();
        public void EmitDisableHighlight();

        public void EnableGridCell();
        public void DisableGridCell();

        public GameObject GridPlaceItemPrefab { get; }
        public GameObject CurrentGridPlaceItem { get; set; }
        public Dir Dir { get; }
        public Vector2Int GridOrigin { get; }

        public InstancedItem InstancedItem { get; }
    }
}
