/*
 * Lists an asset's frame-animation states along with the state to start in, and maps a state ID to
 * its position in that list.
 */
using UnityEngine;
using System.Collections.Generic;

namespace NORDEVEX
{
    [CreateAssetMenu(menuName = "Database/FrameAnimationDatabase")]
    public class FrameAnimationData : ScriptableObject
    {
        public AnimStateID initialState;
        public List<AnimationStateInfo> animationStates;
        
        /// <summary>
        /// Scans the list in order and returns the first matching position, or -1 when the state is
        /// absent.
        /// </summary>
        public int GetStateIndex(AnimStateID stateID)
        {
            int index = 0;
            foreach (var animationState in animationStates)
            {
                if (animationState.stateID == stateID)
                {
                    return index;
                }
                index++;
            }

            return -1;
        }
    }
}
