/*
 * Describes what an anchored item exposes to its anchor: aim state and update flags, a rotation
 * modifier, aim control and an optional speed.
 */
using UnityEngine;
namespace NORDEVEX
{
    public interface IAnchoredItem
    {
        bool HasAimLiveTarget { get; }
        LiveAimTarget AimLiveTarget { get; }
        bool UpdateAimLiveTarget { get; }
        bool FreeUpdateAnchorOnAction { get; }
        float RotationModifier { get; }

        void ClearAim();
        void AimAt(Vector3 position);

        /// <summary>
        /// The return type is float?, so an implementation may return null instead of a speed for a
        /// given magnitude.
        /// </summary>
        float? CustomSpeedSimulation(float magnitudeToAnchor);
    }
}
