// Stand-in for DG.Tweening Tween/Tweener/Sequence (DOTween), written for this build; not DOTween's code.
using System;
using System.Collections.Generic;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public abstract class Tween
    {
        public TweenCallback onComplete;

        internal float duration;
        internal float position;
        internal bool active = true;
        internal bool isComplete;
        internal bool startupDone;
        internal Ease easeType;
        internal Sequence sequenceParent;

        // Captures start values (tweeners) the first time the tween is played.
        internal virtual void Startup()
        {
        }

        // Writes the values for the given position (0..duration).
        internal abstract void Apply(float pos);

        internal void Goto(float to)
        {
            if (!active)
            {
                return;
            }
            if (!startupDone)
            {
                startupDone = true;
                Startup();
            }
            // Plays once: position clamps at duration, whereas DOTween tweens can loop.
            position = Math.Min(to, duration);
            Apply(position);
            if (position >= duration)
            {
                isComplete = true;
                onComplete?.Invoke();
                if (sequenceParent == null)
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
            this.duration = duration;
            easeType = Ease.OutQuad;
        }

        internal override void Startup()
        {
            _startValue = _getter();
        }

        internal override void Apply(float pos)
        {
            _setter(_lerp(_startValue, _endValue, EaseManager.Evaluate(easeType, pos, duration)));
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
        }

        internal void InsertTween(float atPosition, Tween t)
        {
            DOTween.RemoveRoot(t);
            t.sequenceParent = this;
            lastTweenInsertTime = atPosition;
            _items.Add(new Item { start = atPosition, tween = t });
            duration = Math.Max(duration, atPosition + t.duration);
        }

        internal void InsertCallback(float atPosition, TweenCallback callback)
        {
            _items.Add(new Item { start = atPosition, callback = callback });
        }

        internal override void Apply(float pos)
        {
            // A Sequence's own ease is never applied in this stub; DOTween eases the whole
            // Sequence timeline when SetEase is called on it.
            bool atEnd = pos >= duration;
            foreach (var item in _items)
            {
                if (pos < item.start)
                {
                    continue;
                }
                if (item.callback != null)
                {
                    if (!item.fired)
                    {
                        item.fired = true;
                        item.callback();
                    }
                }
                else if (!item.tween.isComplete)
                {
                    item.tween.Goto(atEnd ? float.MaxValue : pos - item.start);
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
