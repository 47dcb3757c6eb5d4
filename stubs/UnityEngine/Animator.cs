// Stand-in for UnityEngine.Animator (Unity engine), written for this build; not Unity's code.
// No clips or states are played: the animator keeps its parameters and speed, and the current state
// is the default one, whose name matches none.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        public bool IsName(string name)
        {
            return false;
        }
    }

    public class Animator : Behaviour
    {
        private Dictionary<string, float> _floats = new Dictionary<string, float>();
        private Dictionary<string, bool> _bools = new Dictionary<string, bool>();

        public float speed { get; set; } = 1f;

        public void SetFloat(string name, float value)
        {
            _floats[name] = value;
        }

        public float GetFloat(string name)
        {
            return _floats.GetValueOrDefault(name);
        }

        public void SetBool(string name, bool value)
        {
            _bools[name] = value;
        }

        public bool GetBool(string name)
        {
            return _bools.GetValueOrDefault(name);
        }

        // A trigger is a bool that stays set until reset (no transition consumes it here).
        public void SetTrigger(string name)
        {
            SetBool(name, true);
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return default(AnimatorStateInfo);
        }
    }
}
