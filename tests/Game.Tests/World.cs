using System;
using UnityEngine;
using Xunit;

// The tests share the engine stand-in's static world, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    /// <summary>Each test starts from an empty world, and a script that threw (the loop logs it and goes on) fails it.</summary>
    public abstract class World : IDisposable
    {
        protected World()
        {
            EngineLoop.Reset();
        }

        public void Dispose()
        {
            Assert.Empty(EngineLoop.Errors);
        }

        /// <summary>A scene object carrying the given script.</summary>
        protected static T Make<T>(string name) where T : Component
        {
            return new GameObject(name).AddComponent<T>();
        }
    }
}
