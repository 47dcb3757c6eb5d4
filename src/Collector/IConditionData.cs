/*
 * Declares a read-only contract that exposes an unlock state, a Condition and an unlockable
 * scriptable object.
 */
namespace NORDEVEX.Collector
{
    public interface IConditionData
    {
        bool Unlocked { get; }
        Condition Condition { get; }
        UnlockableScriptableObject UnlockItem { get; }
    }
}
