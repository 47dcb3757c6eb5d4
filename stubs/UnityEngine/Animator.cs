// Stand-in for UnityEngine.Animator (Unity engine), written for this build; not Unity's code.
// No clips are played: the animator keeps its parameters, speed and the state last played.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        private readonly int m_ShortNameHash;
        private readonly float m_NormalizedTime;

        internal AnimatorStateInfo(int shortNameHash, float normalizedTime)
        {
            m_ShortNameHash = shortNameHash;
            m_NormalizedTime = normalizedTime;
        }

        public int shortNameHash
        {
            get { return m_ShortNameHash; }
        }

        public float normalizedTime
        {
            get { return m_NormalizedTime; }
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

        public void SetInteger(string name, int value)
        {
            SetInteger(StringToHash(name), value);
        }

        public void SetInteger(int id, int value)
        {
            _ints[id] = value;
        }

        public int GetInteger(string name)
        {
            return GetInteger(StringToHash(name));
        }

        public int GetInteger(int id)
        {
            int value;
            return _ints.TryGetValue(id, out value) ? value : 0;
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

        public void SetTrigger(int id)
        {
            SetBool(id, true);
        }

        public void ResetTrigger(string name)
        {
            SetBool(name, false);
        }

        public void ResetTrigger(int id)
        {
            SetBool(id, false);
        }

        public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity)
        {
            Play(StringToHash(stateName), layer, normalizedTime);
        }

        public void Play(int stateNameHash, int layer = -1, float normalizedTime = float.NegativeInfinity)
        {
            _stateByLayer[layer < 0 ? 0 : layer] = stateNameHash;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            int hash;
            _stateByLayer.TryGetValue(layerIndex, out hash);
            return new AnimatorStateInfo(hash, 0f);
        }
    }
}
