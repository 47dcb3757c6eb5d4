/*
 * Unlockable asset that ties a FeatureID to a display name.
 */
using UnityEngine;

namespace NORDEVEX
{
    [CreateAssetMenu(menuName = "Database/FeatureData")]
    public class FeatureData : UnlockableScriptableObject
    {
        public FeatureID featureID;
        public string featureName;
    }
}
