// Stand-in for the Unity engine (UnityEngine): the legacy Animation component, its clips and states, and the Animator; they keep what they are given and time their play by Time.time, nothing moves.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum WrapMode
    {
        Once = 1,
        Loop = 2,
        Default = 0,
        ClampForever = 8,
    }

    public enum PlayMode
    {
        StopSameLayer = 0,
        StopAll = 4,
    }

    public class AnimationEvent
    {
        public string stringParameter;
        public float time;
        public string functionName;
    }

    public class AnimationClip : Object
    {
        public float length;
        public WrapMode wrapMode;
        private List<AnimationEvent> m_Events = new List<AnimationEvent>();

        /// <summary>
        /// Events are only stored here and never fire, unlike Unity, which calls the named function
        /// on the object when play reaches the event's time.
        /// </summary>
        public void AddEvent(AnimationEvent evt)
        {
            m_Events.Add(evt);
        }
    }

    [Serializable]
    public class AnimationState
    {
        public string name;
        public AnimationClip clip;
        public float speed = 1f;
        public float time;
        public WrapMode wrapMode;
        public bool enabled;
        internal float m_StartTime;

        public float length { get { return clip != null ? clip.length : 0f; } }

        internal bool Loops
        {
            get { return wrapMode == WrapMode.Loop || wrapMode == WrapMode.ClampForever; }
        }

        // Game time at which a play of the state ends; a looping state never does.
        internal float EndTime
        {
            get { return Loops ? float.PositiveInfinity : m_StartTime + (speed > 0f ? (length - time) / speed : 0f); }
        }

        public static implicit operator bool(AnimationState state)
        {
            return state != null;
        }
    }

    public class Animation : Behaviour, IEnumerable
    {
        // Length that an object standing in for missing art gives each clip that it is asked for.
        private const float BlankClipLength = 1f;

        public AnimationClip clip;
        public WrapMode wrapMode;
        private List<AnimationState> m_States = new List<AnimationState>();

        public AnimationState this[string name]
        {
            get { return Find(name); }
        }

        private AnimationState Find(string name)
        {
            foreach (AnimationState state in m_States)
            {
                if (state != null && state.name == name)
                {
                    return state;
                }
            }
            if (name != null && gameObject != null && gameObject.m_placeholder)
            {
                AnimationClip blank = new AnimationClip();
                blank.name = name;
                blank.length = BlankClipLength;
                AddClip(blank, name);
                return m_States[m_States.Count - 1];
            }
            return null;
        }

        public void AddClip(AnimationClip clip, string newName)
        {
            AnimationState state = new AnimationState();
            state.name = newName;
            state.clip = clip;
            state.wrapMode = clip.wrapMode != WrapMode.Default ? clip.wrapMode : wrapMode;
            m_States.RemoveAll(s => s != null && s.name == newName);
            m_States.Add(state);
        }

        public AnimationClip GetClip(string name)
        {
            AnimationState state = Find(name);
            return state != null ? state.clip : null;
        }

        public int GetClipCount()
        {
            return m_States.Count;
        }

        public IEnumerator GetEnumerator()
        {
            return new List<AnimationState>(m_States).GetEnumerator();
        }

        public bool Play()
        {
            return clip != null && Play(clip.name);
        }

        public bool Play(string animation)
        {
            return Play(animation, PlayMode.StopSameLayer);
        }

        // Every state is on one layer, so both modes stop the others.
        public bool Play(string animation, PlayMode mode)
        {
            AnimationState state = Find(animation);
            if (state == null)
            {
                return false;
            }
            Stop();
            Start(state, Time.time);
            return true;
        }

        public void CrossFade(string animation)
        {
            Play(animation);
        }

        /// <summary>
        /// fadeLength is ignored here: the state starts at once and the others stop, unlike Unity,
        /// which blends between them over fadeLength seconds.
        /// </summary>
        public void CrossFade(string animation, float fadeLength)
        {
            Play(animation);
        }

        // Starts when the states playing now have ended.
        public AnimationState PlayQueued(string animation)
        {
            AnimationState state = Find(animation);
            if (state == null)
            {
                return null;
            }
            float start = Time.time;
            foreach (AnimationState other in m_States)
            {
                if (other != state && IsPlaying(other))
                {
                    start = Math.Max(start, other.EndTime);
                }
            }
            if (float.IsPositiveInfinity(start))
            {
                Stop();
                start = Time.time;
            }
            Start(state, start);
            return state;
        }

        public AnimationState CrossFadeQueued(string animation)
        {
            return PlayQueued(animation);
        }

        private static void Start(AnimationState state, float startTime)
        {
            state.time = 0f;
            state.enabled = true;
            state.m_StartTime = startTime;
        }

        public void Stop()
        {
            foreach (AnimationState state in m_States)
            {
                if (state != null)
                {
                    state.enabled = false;
                    state.time = 0f;
                }
            }
        }

        public void Stop(string name)
        {
            AnimationState state = Find(name);
            if (state != null)
            {
                state.enabled = false;
                state.time = 0f;
            }
        }

        public bool IsPlaying(string name)
        {
            return IsPlaying(Find(name));
        }

        private static bool IsPlaying(AnimationState state)
        {
            return state != null && state.enabled && Time.time >= state.m_StartTime && Time.time < state.EndTime;
        }
    }

    public struct AnimatorStateInfo
    {
        public float normalizedTime;
    }

    public class Animator : Behaviour
    {
        // The stand-in has no state machine: every state lasts one second.
        private float m_Speed = 1f;
        private float m_Elapsed;
        private float m_LastTime = -1f;

        private void Sync()
        {
            if (m_LastTime >= 0f)
            {
                m_Elapsed += (Time.time - m_LastTime) * m_Speed;
            }
            m_LastTime = Time.time;
        }

        public float speed
        {
            get { return m_Speed; }
            set
            {
                Sync();
                m_Speed = value;
            }
        }

        public void Play(string stateName)
        {
            Play(stateName, -1, 0f);
        }

        /// <summary>
        /// stateName and layer are ignored here, and normalizedTime simply becomes the elapsed
        /// time; Unity instead enters the named state on the given layer.
        /// </summary>
        public void Play(string stateName, int layer, float normalizedTime)
        {
            Sync();
            m_Elapsed = normalizedTime;
        }

        public void Update(float deltaTime)
        {
            Sync();
            m_Elapsed += deltaTime * m_Speed;
        }

        /// <summary>
        /// layerIndex is ignored here, unlike Unity, which reports the state of the given layer.
        /// </summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            Sync();
            AnimatorStateInfo info = new AnimatorStateInfo();
            info.normalizedTime = m_Elapsed;
            return info;
        }
    }
}
