// Stand-in for UnityEngine.MonoBehaviour (the Unity engine does not run here): the base of the
// game's scripts; coroutines and Invoke run in the stand-in's frame loop (EngineLoop).
using System;
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        internal bool awoken;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return EngineLoop.StartRoutine(this, routine);
        }

        public Coroutine StartCoroutine(string methodName)
        {
            return EngineLoop.StartRoutine(this, (IEnumerator)EngineLoop.Call(this, methodName, null));
        }

        public void Invoke(string methodName, float time)
        {
            EngineLoop.ScheduleInvoke(this, methodName, time);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    /// <summary>What StartCoroutine hands back; yielding it waits for that coroutine to end.</summary>
    public sealed class Coroutine
    {
        internal bool done;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
