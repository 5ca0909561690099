using UnityEngine;
using Xunit;

// The tests share the engine stand-in's static world, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    /// <summary>Each test starts from an empty world.</summary>
    public abstract class World
    {
        protected World()
        {
            EngineLoop.Reset();
        }

        /// <summary>A scene object carrying the given script.</summary>
        protected static T Make<T>(string name) where T : Component
        {
            return new GameObject(name).AddComponent<T>();
        }
    }
}
