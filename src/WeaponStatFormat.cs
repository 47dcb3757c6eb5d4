/*
 * Formats weapon stat numbers with a per-type .NET numeric format string, looked up from a list
 * asset.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace NORDEVEX
{
    [Serializable]
    public struct WeaponStatFormat
    {
        public WeaponStatType type;
        public string typeFormat;

        public WeaponStatFormat(WeaponStatType _type, string _typeFormat)
        {
            type = _type;
            typeFormat = _typeFormat;
        }

        public string GetStringValueWeaponStat(float value)
        {
            return value.ToString(typeFormat);
        }
    }

    [CreateAssetMenu(menuName = "Database/Weapon Stat Format Manifest")]
    public class WeaponStatFormatManifest : ScriptableObject
    {
        public List<WeaponStatFormat> _weaponStatFormats;

        /// <summary>
        /// List.Find returns the first matching entry. With no match it returns a default struct
        /// whose typeFormat is null, and formatting with a null format falls back to the general
        /// "G" format.
        /// </summary>
        public WeaponStatFormat GetWeaponStatFormat(WeaponStatType type)
        {
            return _weaponStatFormats.Find(x => x.type == type);
        }
    }
}
