/*
 * Defines the asset that chooses controller button sprites. ControllerButtonMap gives each
 * controller map type a direct list from button type to sprite. The list field holds a deeper
 * tree: controller map type, then inventory state, then region, then button type. Each branch ends
 * in sprites paired with colour styles.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace NORDEVEX
{
    [Serializable]
    public class ControllerButtonMapping
    {
        public TypeUIControllerButton buttonType;
        public Sprite sprite;
    }

    /// <summary>
    /// Flat mapping for one controller map type. Lookups by button type go through its mappings
    /// list.
    /// </summary>
    [Serializable]
    public class ControllerButtonMap
    {
        public ControllerMapType mapType;
        public List<ControllerButtonMapping> mappings;
    }

    [CreateAssetMenu(menuName = "Database/UI Controller/UI Controller Manifest")]
    public class UIControllerManifest : ScriptableObject
    {
        public const int X = 0;

        public List<UIControllerType> list;

        public List<ControllerButtonMap> controlMappings;
    }

    /// <summary>
    /// Top level of the tree: one controller map type with its per-inventory-state entries.
    /// </summary>
    [Serializable]
    public struct UIControllerType
    {
        public ControllerMapType type;

        public List<UIInventoryState> listInventoryState;

        public UIControllerType(ControllerMapType _type, List<UIInventoryState> _listInventoryState)
        {
            type = _type;
            listInventoryState = _listInventoryState;
        }
    }

    /// <summary>
    /// Second level: one inventory state with the region entries that apply in it.
    /// </summary>
    [Serializable]
    public struct UIInventoryState
    {
        public InventoryState type;

        public List<UIControllerState> listControllerState;

        public UIInventoryState(InventoryState _type, List<UIControllerState> _listControllerState)
        {
            type = _type;
            listControllerState = _listControllerState;
        }
    }

    /// <summary>
    /// Third level: one region with the button types shown there.
    /// </summary>
    [Serializable]
    public struct UIControllerState
    {
        public Region state;

        public List<UIControllerTypeButton> listTypeButton;

        public UIControllerState(Region _state, List<UIControllerTypeButton> _list)
        {
            state = _state;
            listTypeButton = _list;
        }
    }

    /// <summary>
    /// Fourth level: one button type with any number of sprite and colour variants.
    /// </summary>
    [Serializable]
    public struct UIControllerTypeButton
    {
        public TypeUIControllerButton type;

        public List<SpriteButton> sprites;

        public UIControllerTypeButton(TypeUIControllerButton _type, List<SpriteButton> _sprites)
        {
            type = _type;
            sprites = _sprites;
        }
    }

    /// <summary>
    /// Leaf of the tree: a sprite with the colour used to style it.
    /// </summary>
    [Serializable]
    public struct SpriteButton
    {
        public Sprite sprite;
        public Color colorStyle;
        public SpriteButton(Sprite _sprite, Color _colorStyle)
        {
            sprite = _sprite;
            colorStyle = _colorStyle;
        }
    }
}
