/*
 * Declares the settings screen's tab identifiers and a controller contract. The contract switches
 * tabs with or without a tween, refreshes tab items, handles hovering over the back button and
 * exposes a settable IsControlElement flag.
 */
using NORDEVEX.Settings;

namespace NORDEVEX.UI
{
    /// <summary>
    /// Tab ids take implicit values 0 to 2 in declaration order.
    /// </summary>
    public enum UISettingScreenTabID
    {
        General,
        Gameplay,
        Graphics
    }


    public interface IUISettingsController
    {
        public bool IsControlElement { get; set; }
        public void SwitchTab(UISettingScreenTabID tabID, bool useTween);
        public void UpdateItemInTab();
        public void UpdateCurrentItemsInTab();
        public void OnHoverButtonBack();
    }
}
