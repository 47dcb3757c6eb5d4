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
        }
    }

    public class PointerEventData : BaseEventData
    {
        public PointerEventData(EventSystem eventSystem)
            : base(eventSystem)
        {
        }

        public Vector2 position { get; set; }
    }

    /// <summary>
    /// Empty here, while Unity's RaycastResult carries fields such as gameObject, module and
    /// distance.
    /// </summary>
    public struct RaycastResult
    {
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
                return s_Systems.Count > 0 ? s_Systems[0] : null;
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

        public void SetObjectsUnderPointer(params GameObject[] objects)
        {
            _underPointer = objects;
        }

        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            raycastResults.Clear();
            foreach (var underPointer in _underPointer)
            {
                // Gives one blank result for each object set by SetObjectsUnderPointer, whereas
                // Unity fills each result from its raycasters.
                raycastResults.Add(new RaycastResult());
            }
        }
    }
}
