using System;
using System.IO;
using NORDEVEX.Host;
using UnityEngine;
using Xunit;

// The engine stand-in keeps one scene and one clock, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NORDEVEX.Tests
{
    /// <summary>Starts every test on an empty scene with the clock at zero.</summary>
    public abstract class SceneTest : IDisposable
    {
        protected SceneTest()
        {
            FrameLoop.Reset();
        }

        public void Dispose()
        {
            FrameLoop.Reset();
        }

        /// <summary>A ScriptableObject made in the test, with its fields set.</summary>
        internal static T So<T>(Action<T> set = null) where T : ScriptableObject
        {
            var so = ScriptableObject.CreateInstance<T>();
            set?.Invoke(so);
            return so;
        }

        /// <summary>Holds the Horizontal and Vertical axes for the given frames.</summary>
        protected static void Hold(float horizontal, float vertical, int frames)
        {
            Input.SetAxisRaw("Horizontal", horizontal);
            Input.SetAxisRaw("Vertical", vertical);
            FrameLoop.Run(frames, HostScene.FrameTime);
        }

        /// <summary>What the action writes to the log.</summary>
        protected static string Logged(Action act)
        {
            var (log, old) = (new StringWriter(), Debug.Output);
            Debug.Output = log;
            try { act(); }
            finally { Debug.Output = old; }
            return log.ToString();
        }
    }
}
