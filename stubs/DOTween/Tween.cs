// Stand-in for DG.Tweening Tween/Tweener/Sequence (DOTween), written for this build; not DOTween's code.
using System;
using System.Collections.Generic;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public abstract class Tween
    {
        public float timeScale = 1f;
        public object target;
        public TweenCallback onPlay;
        public TweenCallback onComplete;

        internal float duration;
        internal float position;
        internal bool active = true;
        internal bool isPlaying = true;
        internal bool isComplete;
        internal bool startupDone;
        internal bool autoKill = true;
        internal Ease easeType;
        internal Sequence sequenceParent;

        // Captures start values (tweeners) the first time the tween is played.
        internal virtual void Startup()
        {
        }

        // Writes the values for the given position (0..duration).
        internal abstract void Apply(float pos, bool withCallbacks);

        internal void Goto(float to, bool withCallbacks)
        {
            if (!active)
            {
                return;
            }
            if (target is UnityEngine.Object unityTarget && unityTarget == null)
            {
                // Safe mode: a tween whose target was destroyed is killed silently.
                DOTween.DoKill(this);
                return;
            }
            if (!startupDone)
            {
                startupDone = true;
                Startup();
                onPlay?.Invoke();
            }
            position = Math.Max(0f, Math.Min(to, duration));
            Apply(position, withCallbacks);
            if (!active)
            {
                return;
            }
            if (position >= duration && !isComplete)
            {
                isComplete = true;
                if (sequenceParent == null)
                {
                    isPlaying = false;
                }
                onComplete?.Invoke();
                if (autoKill && sequenceParent == null && active)
                {
                    DOTween.DoKill(this);
                }
            }
        }
    }

    public abstract class Tweener : Tween
    {
    }

    // Tweens a value between the start (read at startup through the getter) and the end value.
    internal sealed class ValueTweener<T> : Tweener
    {
        private readonly Func<T> _getter;
        private readonly Action<T> _setter;
        private readonly Func<T, T, float, T> _lerp;
        private readonly T _endValue;
        private T _startValue;

        internal ValueTweener(Func<T> getter, Action<T> setter, T endValue, float duration, Func<T, T, float, T> lerp)
        {
            _getter = getter;
            _setter = setter;
            _endValue = endValue;
            _lerp = lerp;
            this.duration = Math.Max(0f, duration);
            easeType = DOTween.defaultEaseType;
        }

        internal override void Startup()
        {
            _startValue = _getter();
        }

        internal override void Apply(float pos, bool withCallbacks)
        {
            float t = duration <= 0f ? 1f : EaseManager.Evaluate(easeType, pos, duration);
            _setter(_lerp(_startValue, _endValue, t));
        }
    }

    public sealed class Sequence : Tween
    {
        private sealed class Item
        {
            public float start;
            public Tween tween;
            public TweenCallback callback;
            public bool fired;
        }

        private readonly List<Item> _items = new List<Item>();
        internal float lastTweenInsertTime;

        internal Sequence()
        {
            easeType = Ease.Linear;
        }

        private void AddItem(Item item)
        {
            // Kept sorted by start, stable for equal starts.
            int index = _items.Count;
            while (index > 0 && _items[index - 1].start > item.start)
            {
                index--;
            }
            _items.Insert(index, item);
        }

        internal void InsertTween(float atPosition, Tween t)
        {
            if (t == null || !t.active || t.sequenceParent != null)
            {
                UnityEngine.Debug.LogWarning("DOTween: a null, killed or already nested tween can't be added to a Sequence");
                return;
            }
            DOTween.RemoveRoot(t);
            t.sequenceParent = this;
            t.isPlaying = false;
            lastTweenInsertTime = atPosition;
            AddItem(new Item { start = atPosition, tween = t });
            duration = Math.Max(duration, atPosition + t.duration);
        }

        internal void InsertCallback(float atPosition, TweenCallback callback)
        {
            AddItem(new Item { start = atPosition, callback = callback });
            duration = Math.Max(duration, atPosition);
        }

        internal void AddInterval(float interval)
        {
            duration += interval;
        }

        internal override void Apply(float pos, bool withCallbacks)
        {
            bool atEnd = pos >= duration;
            float eased = duration <= 0f ? 0f : EaseManager.Evaluate(easeType, pos, duration) * duration;
            foreach (var item in _items.ToArray())
            {
                if (!active)
                {
                    return;
                }
                if (!atEnd && eased < item.start)
                {
                    continue;
                }
                if (item.callback != null)
                {
                    if (!item.fired)
                    {
                        item.fired = true;
                        if (withCallbacks)
                        {
                            item.callback();
                        }
                    }
                }
                else if (!item.tween.isComplete)
                {
                    item.tween.Goto(atEnd ? float.MaxValue : eased - item.start, withCallbacks);
                }
            }
        }

        internal void KillNested()
        {
            foreach (var item in _items)
            {
                if (item.tween != null && item.tween.active)
                {
                    item.tween.active = false;
                    if (item.tween is Sequence nested)
                    {
                        nested.KillNested();
                    }
                }
            }
        }
    }
}

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();

    public delegate void DOSetter<in T>(T pNewValue);
}
