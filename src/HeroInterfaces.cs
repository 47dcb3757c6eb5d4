/*
 * Declares small hero-side contracts: weapon disabling, movement notifications, target position
 * and rotation, movement and stat state, and control mode, plus a serializable text-and-value
 * record. Dead state is shared between the movement and stat contracts.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.UI;
using NORDEVEX.Entities;
using Unity.Collections;
using Unity.Entities;
using Unity.Mathematics;
using Random = UnityEngine.Random;
using TrailsFX;
using UnityEngine.ResourceManagement.AsyncOperations;
using VContainer;

namespace NORDEVEX
{
    /// <summary>
    /// Contract for a component that owns a weapon and can switch it off.
    /// </summary>
    public interface IWeaponPlayer
    {
        void DisableWeapon();
    }

    public interface IMovementUpdate
    {
        event Action OnMovement;
        Transform MovementTransform { get; }
    }

    public interface IHeroPositionProvider
    {
        /// <summary>
        /// The same target position is exposed both as a float3 property and as a Vector3 getter,
        /// with setters for position and rotation.
        /// </summary>
        float3 TargetPosition3 { get; }
        Vector3 GetTargetPosition();
        void SetTargetPosition(Vector3 position);
        void SetTargetRotation(Quaternion rotation);
        float3 GetTargetForward();
        float3 GetTargetAimDir();
    }

    public interface IHeroMovementProvider
    {
        Vector3 CurrentAimingTarget { get; }
        bool IsHeroDead { get; }
        bool IsMovementLocked { get; }
        bool IsActionLocked { get; set; }
        float MoveSpeed { get; }
        float MoveSpeedMultiplier { get; }
        float AccelerationTimer { get; }
        bool StopInput { get; }
        /// <summary>
        /// Hero is stationary when moving speed goes to 0
        /// </summary>
        bool IsStationary { get; }
    }

    public interface IHeroSystemStat
    {
        float AttractDistance { get; }
        /// <summary>
        /// Settable here but read-only on IHeroMovementProvider, so one public property with both
        /// accessors serves both.
        /// </summary>
        bool IsHeroDead { get; set; }
        bool IsHeroReviving { get; set; }
        public float Armor { get; }
        public float DamageReduction { get; }
    }
    
    /// <summary>
    /// Serializable, pairing a list of description strings with one Vector4 of values.
    /// </summary>
    [Serializable]
    public struct Info
    {
        public List<string> description;
        public Vector4 value;
    }
    
    public interface ICharacterControlModeProvider
    {
        /// <summary>
        /// Raised on mode changes; IsTwinStickMode and CharacterControlMode hold the current state.
        /// </summary>
        event Action eventControlModeUpdated;
        bool IsTwinStickMode { get; }
        CharacterControlMode CharacterControlMode { get; }
    }
}
