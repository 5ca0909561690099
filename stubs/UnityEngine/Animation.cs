// Stand-in for UnityEngine.Animator and the legacy Animation (the Unity engine does not run
// here). Nothing is animated: each keeps the parameters, states and clips the game asked for,
// so the host can read what the game asked to show.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        private readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

        public float speed = 1f;

        /// <summary>The state last asked for with Play.</summary>
        public string currentState { get; private set; }

        public void Play(string stateName, int layer, float normalizedTime)
        {
            currentState = stateName;
        }

        public void SetBool(string name, bool value)
        {
            parameters[name] = value;
        }

        public void SetFloat(string name, float value)
        {
            parameters[name] = value;
        }

        public bool GetBool(string name)
        {
            return parameters.TryGetValue(name, out object v) && v is bool b && b;
        }

        public float GetFloat(string name)
        {
            return parameters.TryGetValue(name, out object v) && v is float f ? f : 0f;
        }
    }

    public enum PlayMode
    {
        StopSameLayer = 0,
        StopAll = 4
    }

    public enum QueueMode
    {
        CompleteOthers = 0,
        PlayNow = 2
    }

    public sealed class AnimationState
    {
        public string name;
        public int layer;
        public float speed = 1f;
    }

    public class Animation : Behaviour
    {
        private readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        private readonly List<string> playing = new List<string>();

        /// <summary>The clip's state; a clip is made when first named, as no clips ship here.</summary>
        public AnimationState this[string name]
        {
            get
            {
                if (!states.TryGetValue(name, out AnimationState s)) states[name] = s = new AnimationState { name = name };
                return s;
            }
        }

        public bool IsPlaying(string name)
        {
            return playing.Contains(name);
        }

        public bool Play(string animation)
        {
            return Play(animation, PlayMode.StopSameLayer);
        }

        public bool Play(string animation, PlayMode mode)
        {
            int layer = this[animation].layer;
            playing.RemoveAll(n => mode == PlayMode.StopAll || this[n].layer == layer);
            playing.Add(animation);
            return true;
        }

        public void CrossFade(string animation)
        {
            Play(animation, PlayMode.StopSameLayer);
        }

        public void CrossFade(string animation, float fadeLength)
        {
            Play(animation, PlayMode.StopSameLayer);
        }

        public void CrossFade(string animation, float fadeLength, PlayMode mode)
        {
            Play(animation, mode);
        }

        public void CrossFadeQueued(string animation)
        {
            CrossFadeQueued(animation, 0.3f, QueueMode.CompleteOthers);
        }

        /// <summary>Clips never end here, so a queued clip starts at once.</summary>
        public void CrossFadeQueued(string animation, float fadeLength, QueueMode queue)
        {
            Play(animation, PlayMode.StopSameLayer);
        }

        public void Stop(string name)
        {
            playing.Remove(name);
        }
    }
}
