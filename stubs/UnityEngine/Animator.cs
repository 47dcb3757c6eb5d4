// Stand-in for UnityEngine.Animator (Unity engine), written for this build; not Unity's code.
// No clips are played: the animator keeps its parameters, speed and the state last played.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        private readonly int m_ShortNameHash;

        internal AnimatorStateInfo(int shortNameHash)
        {
            m_ShortNameHash = shortNameHash;
        }

        public bool IsName(string name)
        {
            return m_ShortNameHash != 0 && Animator.StringToHash(name) == m_ShortNameHash;
        }
    }

    public class Animator : Behaviour
    {
        private Dictionary<int, float> _floats = new Dictionary<int, float>();
        private Dictionary<int, int> _ints = new Dictionary<int, int>();
        private Dictionary<int, bool> _bools = new Dictionary<int, bool>();
        private Dictionary<int, int> _stateByLayer = new Dictionary<int, int>();

        public float speed { get; set; } = 1f;

        internal override Object CloneObject()
        {
            var copy = (Animator)base.CloneObject();
            copy._floats = new Dictionary<int, float>(_floats);
            copy._ints = new Dictionary<int, int>(_ints);
            copy._bools = new Dictionary<int, bool>(_bools);
            copy._stateByLayer = new Dictionary<int, int>(_stateByLayer);
            return copy;
        }

        // A stable string hash (FNV-1a); Unity's own hash function gives other numbers.
        public static int StringToHash(string name)
        {
            unchecked
            {
                uint hash = 2166136261;
                foreach (char c in name ?? "")
                {
                    hash = (hash ^ c) * 16777619;
                }

                return (int)hash;
            }
        }

        public void SetFloat(string name, float value)
        {
            SetFloat(StringToHash(name), value);
        }

        public void SetFloat(int id, float value)
        {
            _floats[id] = value;
        }

        public float GetFloat(string name)
        {
            return GetFloat(StringToHash(name));
        }

        public float GetFloat(int id)
        {
            float value;
            return _floats.TryGetValue(id, out value) ? value : 0f;
        }

        public void SetBool(string name, bool value)
        {
            SetBool(StringToHash(name), value);
        }

        public void SetBool(int id, bool value)
        {
            _bools[id] = value;
        }

        public bool GetBool(string name)
        {
            return GetBool(StringToHash(name));
        }

        public bool GetBool(int id)
        {
            bool value;
            return _bools.TryGetValue(id, out value) && value;
        }

        // A trigger is a bool that stays set until reset (no transition consumes it here).
        public void SetTrigger(string name)
        {
            SetBool(name, true);
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            int hash;
            _stateByLayer.TryGetValue(layerIndex, out hash);
            return new AnimatorStateInfo(hash);
        }
    }
}
