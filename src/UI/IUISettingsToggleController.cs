/*
 * Declares a toggle contract that steps to the next or previous option, or acts on an item chosen
 * by its index.
 */
namespace NORDEVEX.UI
{
    public interface IUISettingsToggleController
    {
        public void Next();
        public void Previous();
        public void Action(int indexItem);
    }
}
