/*
 * Takes a NativeList of UnitIconData so that status icons are rendered in one call.
 */
using Unity.Collections;

namespace NORDEVEX
{
    public interface IBatchRenderer
    {
        void RenderStatusIcon(NativeList<UnitIconData> unitIconList);
    }
}
