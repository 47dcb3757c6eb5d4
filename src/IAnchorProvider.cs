/*
 * Exposes anchors for items. It gives temporary anchor positions and persistent anchors handed out
 * as AnchorHandle and later released. It also mounts a transform on a handle, sets a lock-on
 * position, and returns a ring provider and a simulation speed.
 */
using UnityEngine;

namespace NORDEVEX
{
    public interface IAnchorProvider
    {
        IRingProvider GetRingProvider();

        Vector3 GetTemporaryAnchor(float usageTimeModifier = 1f);
        AnchorHandle GetPersistentAnchor(IAnchoredItem item);
        void ReleasePersistentAnchor(AnchorHandle anchorHandle);
        void Mount(AnchorHandle anchorHandle, Transform weaponTransform);
        void SetAnchorLockOnTarget(AnchorHandle anchorHandle, Vector3 position);

        float GetSimulationSpeed();
    }
}
