// Stand-in for Unity's player loop (Unity engine), written for this build; not Unity's code. FrameLoop itself is not Unity API:
// the host and the tests call it to run frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>Runs frames: Time, Awake/OnEnable/Start, FixedUpdate/Update/LateUpdate, coroutines, tweens,
    /// asset loads and delayed destroys. Not Unity API.</summary>
    public static class FrameLoop
    {
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static readonly List<(Object obj, float time)> destroys = new List<(Object, float)>();
        private static float _fixedAccumulator;

        internal static void ScheduleDestroy(Object obj, float time) => destroys.Add((obj, time));

        public static void Run(int frames, float dt)
        {
            for (int i = 0; i < frames; i++) Step(dt);
        }

        /// <summary>Runs frames of dt until the given seconds of game time have passed.</summary>
        public static void RunSeconds(float seconds, float dt)
        {
            float end = Time.time + seconds;
            while (Time.time < end - 1e-5f) Step(dt);
        }

        public static void Step(float dt)
        {
            Time.Advance(dt);
            foreach (var b in LiveBehaviours())
            {
                if (b.started) continue;
                b.started = true;
                Lifecycle.Call(b, "Start");
            }

            _fixedAccumulator += Time.deltaTime;
            while (_fixedAccumulator >= Time.fixedDeltaTime - 1e-6f)
            {
                _fixedAccumulator -= Time.fixedDeltaTime;
                Time.inFixedTimeStep = true;
                foreach (var b in LiveBehaviours()) Lifecycle.Call(b, "FixedUpdate");
                Time.inFixedTimeStep = false;
            }

            foreach (var b in LiveBehaviours()) Lifecycle.Call(b, "Update");

            foreach (var co in coroutines.ToList())
            {
                if (co.finished) { coroutines.Remove(co); continue; }
                if (co.Ready()) co.Advance();
                if (co.finished) coroutines.Remove(co);
            }

            DG.Tweening.DOTween.ManualUpdate(Time.deltaTime);

            foreach (var b in LiveBehaviours()) Lifecycle.Call(b, "LateUpdate");

            UnityEngine.AddressableAssets.Addressables.Tick();

            foreach (var d in destroys.Where(d => d.time <= Time.time + 1e-6f).ToList())
            {
                destroys.Remove(d);
                Object.DestroyNow(d.obj);
            }
        }

        /// <summary>
        /// Every MonoBehaviour on an active object is returned, because this stub's Behaviour has
        /// no enabled flag; Unity skips Update, FixedUpdate and LateUpdate on disabled behaviours.
        /// </summary>
        private static List<MonoBehaviour> LiveBehaviours()
            => GameObject.All.ToList().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

        /// <summary>Destroys every object and clears the loop, the tweens, the asset catalogue, Resources and Input.</summary>
        public static void Reset()
        {
            foreach (var go in GameObject.All.ToList()) if (go.transform.parent == null) Object.DestroyNow(go);
            GameObject.All.Clear();
            coroutines.Clear();
            destroys.Clear();
            _fixedAccumulator = 0;
            DG.Tweening.DOTween.KillAll();
            UnityEngine.AddressableAssets.Addressables.Reset();
            Resources.Reset();
            Input.Reset();
            Time.Reset();
        }
    }

    /// <summary>Calls the message methods (Awake, Start, Update...) that a script declares, as Unity does.</summary>
    internal static class Lifecycle
    {
        private static readonly Dictionary<(Type, string), MethodInfo> Cache = new Dictionary<(Type, string), MethodInfo>();

        internal static void Call(object target, string method)
        {
            var type = target.GetType();
            if (!Cache.TryGetValue((type, method), out var mi))
            {
                for (var t = type; t != null && mi == null; t = t.BaseType)
                    mi = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly,
                        null, Type.EmptyTypes, null);
                Cache[(type, method)] = mi;
            }
            if (mi == null) return;
            mi.Invoke(target, null);
        }

        internal static void ResetState(Component c)
        {
            c.awoken = c.started = c.onEnabled = false;
        }

        internal static void Activate(GameObject go)
        {
            foreach (var c in go.components.ToList()) Awaken(c);
            foreach (Transform child in go.transform) Activate(child.gameObject);
        }

        internal static void Awaken(Component c)
        {
            if (c.destroyed) return;
            if (!c.awoken)
            {
                c.awoken = true;
                Call(c, "Awake");
            }
            if (c is Behaviour b) Enable(b);
        }

        internal static void Enable(Behaviour b)
        {
            b.onEnabled = true;
            Call(b, "OnEnable");
        }

        internal static void Disable(Component c)
        {
            if (!c.onEnabled) return;
            c.onEnabled = false;
            Call(c, "OnDisable");
        }

        internal static void Deactivate(GameObject go)
        {
            foreach (Transform child in go.transform) Deactivate(child.gameObject);
            foreach (var c in go.components.ToList())
            {
                Disable(c);
                foreach (var co in FrameLoop.coroutines) if (co.owner == c) co.finished = true;
            }
        }

        internal static void DestroyCallback(Component c)
        {
            foreach (var co in FrameLoop.coroutines) if (co.owner == c) co.finished = true;
            if (c.awoken && !c.destroyed) Call(c, "OnDestroy");
        }
    }

    public static class Time
    {
        private static float _deltaTime;
        internal static bool inFixedTimeStep;

        /// <summary>
        /// This stays the frame's time inside FixedUpdate, while Unity returns fixedTime there.
        /// </summary>
        public static float time { get; private set; }
        public static float deltaTime => inFixedTimeStep ? fixedDeltaTime : _deltaTime;
        public static float timeScale { get; set; } = 1f;
        /// <summary>
        /// This is fixed at Unity's default of 0.02, while in Unity it can be set.
        /// </summary>
        public static float fixedDeltaTime { get; } = 0.02f;
        public static int frameCount { get; private set; }

        internal static void Advance(float dt)
        {
            _deltaTime = dt * timeScale;
            time += _deltaTime;
            frameCount++;
        }

        internal static void Reset()
        {
            time = _deltaTime = 0;
            timeScale = 1f;
            frameCount = 0;
        }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public virtual void Reset() { }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        private readonly Func<bool> _predicate;
        public WaitUntil(Func<bool> predicate) { _predicate = predicate; }
        public override bool keepWaiting => !_predicate();
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        private readonly Stack<IEnumerator> _stack = new Stack<IEnumerator>();
        private object _waitingOn;
        private float _resumeTime;
        internal bool finished;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            _stack.Push(routine);
        }

        internal bool Ready()
        {
            switch (_waitingOn)
            {
                case WaitForSeconds _: return Time.time >= _resumeTime - 1e-5f;
                case Coroutine c: return c.finished;
                default: return true;
            }
        }

        internal void Advance()
        {
            while (!finished)
            {
                if (_stack.Count == 0) { finished = true; return; }
                var top = _stack.Peek();
                if (!top.MoveNext()) { _stack.Pop(); continue; }
                _waitingOn = top.Current;
                switch (_waitingOn)
                {
                    case WaitForSeconds w: _resumeTime = Time.time + w.seconds; return;
                    case Coroutine _: return;
                    case IEnumerator nested: _stack.Push(nested); _waitingOn = null; continue;
                    default: return;
                }
            }
        }
    }

    public static class Debug
    {
        /// <summary>Where log lines go; not Unity API. Defaults to standard error.</summary>
        public static System.IO.TextWriter Output = Console.Error;

        /// <summary>
        /// A null message writes an empty line here, while Unity logs "Null"; the warning and error
        /// prefixes below are added by this stub.
        /// </summary>
        public static void Log(object message) => Output.WriteLine(message);
        public static void LogWarning(object message) => Output.WriteLine("Warning: " + message);
        public static void LogError(object message) => Output.WriteLine("Error: " + message);
    }
}
