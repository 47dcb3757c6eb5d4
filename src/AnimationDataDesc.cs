/*
 * Describes an animation set as a blob array of states plus a starting state, with lookup from
 * state ID to index.
 */
using Unity.Collections;
using Unity.Entities;
using UnityEngine;

namespace NORDEVEX
{
    public struct AnimationDataDesc
    {
        public AnimStateID initialState;
        public BlobArray<AnimationStateInfo> states;

        public int GetStateIndex(AnimStateID stateID)
        {
            for (int i = 0; i < states.Length; i++)
            {
                if(states[i].stateID == stateID)
                    return i;
            }
            // -1 means no state has that ID; a repeated ID resolves to its first index.
            return -1;
        }
    }
}
