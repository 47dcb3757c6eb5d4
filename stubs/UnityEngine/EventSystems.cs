// Stand-in for UnityEngine.EventSystems (Unity UI), written for this build; not Unity's code.
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
        protected virtual void OnEnable()
        {
        }

        protected virtual void OnDisable()
        {
        }
    }

    public class BaseEventData
    {
        public BaseEventData(EventSystem eventSystem)
        {
            m_EventSystem = eventSystem;
        }

        private readonly EventSystem m_EventSystem;
    }

    public class PointerEventData : BaseEventData
    {
        public PointerEventData(EventSystem eventSystem)
            : base(eventSystem)
        {
        }

        public Vector2 position { get; set; }
    }

    public struct RaycastResult
    {
        public GameObject gameObject { get; set; }
        public float distance;
        public int index;
        public Vector2 screenPosition;
    }

    // Nothing is rendered, so raycasts answer from what the host placed under the pointer with
    // SetObjectsUnderPointer (the stand-in's own); nothing by default.
    public class EventSystem : UIBehaviour
    {
        private static readonly List<EventSystem> s_Systems = new List<EventSystem>();
        private GameObject[] _underPointer = new GameObject[0];

        public static EventSystem current
        {
            get
            {
                s_Systems.RemoveAll(s => s == null);
                return s_Systems.Count > 0 ? s_Systems[0] : null;
            }
            set
            {
                s_Systems.Remove(value);
                if (value != null)
                {
                    s_Systems.Insert(0, value);
                }
            }
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            if (!s_Systems.Contains(this))
            {
                s_Systems.Add(this);
            }
        }

        protected override void OnDisable()
        {
            s_Systems.Remove(this);
            base.OnDisable();
        }

        internal override Object CloneObject()
        {
            var copy = (EventSystem)base.CloneObject();
            copy._underPointer = new GameObject[0];
            return copy;
        }

        public void SetObjectsUnderPointer(params GameObject[] objects)
        {
            _underPointer = objects == null ? new GameObject[0] : (GameObject[])objects.Clone();
        }

        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            raycastResults.Clear();
            for (int i = 0; i < _underPointer.Length; i++)
            {
                if (_underPointer[i] == null || !_underPointer[i].activeInHierarchy)
                {
                    continue;
                }

                raycastResults.Add(new RaycastResult
                {
                    gameObject = _underPointer[i],
                    distance = i,
                    index = raycastResults.Count,
                    screenPosition = eventData.position
                });
            }
        }
    }
}
