using System;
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
    }
}
