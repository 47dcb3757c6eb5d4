using Unity.Collections;
using Unity.Mathematics;

namespace NORDEVEX
{
    /// <summary>
    /// The caller owns the list passed in.
    /// </summary>
    public interface IBreakablePlotter
    {

        //Should only be called from HealthBehaviourSystem at Enemy Death
        void ClearCoordinates(NativeList<int2> coordList);
    }
}
