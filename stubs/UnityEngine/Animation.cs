// Part of the Unity engine stand-in: legacy animations that keep which clip plays and for how long (nothing moves).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum WrapMode
    {
        Default = 0,
        /// <summary>
        /// Only these three modes exist here; Unity's WrapMode also has PingPong and ClampForever,
        /// and Clamp as another name for Once.
        /// </summary>
        Once = 1,
        Loop = 2
    }

    public class Motion : Object
    {
    }

    public sealed class AnimationClip : Motion
    {
        float m_Length;
        WrapMode m_WrapMode;

        /// <summary>
        /// Clips here come only from this internal constructor with a fixed length, unlike Unity,
        /// where scripts can create an empty AnimationClip with its public constructor.
        /// </summary>
        internal AnimationClip(string name, float length)
        {
            this.name = name;
            m_Length = length;
        }

        public float length { get { return m_Length; } }
        public WrapMode wrapMode { get { return m_WrapMode; } set { m_WrapMode = value; } }
    }

    public class TrackedReference
    {
    }

    // Time is game time (Time.time): a Once (or Default) state stops after its clip's length, a Loop one plays until stopped.
    public sealed class AnimationState : TrackedReference
    {
        internal string name;
        AnimationClip m_Clip;
        WrapMode m_WrapMode;
        int m_Layer;
        /// <summary>
        /// Speed is internal here, so scripts cannot change it, unlike Unity, where
        /// AnimationState.speed is public and slows, speeds up or reverses a state.
        /// </summary>
        internal float speed = 1f;
        internal bool started;
        internal float startTime;

        internal AnimationState(string name, AnimationClip clip)
        {
            this.name = name;
            m_Clip = clip;
            m_WrapMode = clip.wrapMode;
        }

        public AnimationClip clip { get { return m_Clip; } }
        public WrapMode wrapMode { get { return m_WrapMode; } set { m_WrapMode = value; } }
        public int layer { get { return m_Layer; } set { m_Layer = value; } }

        internal bool playing
        {
            get
            {
                if (!started)
                    return false;
                WrapMode w = m_WrapMode == WrapMode.Default ? WrapMode.Once : m_WrapMode;
                if (w != WrapMode.Once || speed == 0f)
                    return true;
                return (Time.time - startTime) * Math.Abs(speed) < m_Clip.length;
            }
        }

        internal void Start()
        {
            started = true;
            startTime = Time.time;
        }

        internal AnimationState Copy()
        {
            return (AnimationState)MemberwiseClone();
        }
    }

    public sealed class Animation : Behaviour
    {
        List<AnimationState> m_States = new List<AnimationState>();
        // The clip Play() plays: the first one given unless set.
        internal AnimationClip clip;

        public AnimationState this[string name]
        {
            get
            {
                foreach (AnimationState s in m_States)
                    if (s.name == name)
                        return s;
                return null;
            }
        }

        public bool isPlaying
        {
            get
            {
                foreach (AnimationState s in m_States)
                    if (s.playing)
                        return true;
                return false;
            }
        }

        public void AddClip(AnimationClip clip, string newName)
        {
            if (clip == null)
                return;
            AnimationState old = this[newName];
            if (old != null)
                m_States.Remove(old);
            m_States.Add(new AnimationState(newName, clip));
            if (this.clip == null)
                this.clip = clip;
        }

        public AnimationClip GetClip(string name)
        {
            AnimationState s = this[name];
            return s != null ? s.clip : null;
        }

        public bool Play()
        {
            if (clip == null)
                return false;
            foreach (AnimationState s in m_States)
                if (s.clip == clip)
                    return Play(s.name);
            return false;
        }

        // Stops the other states of the same layer and plays this one from the start.
        public bool Play(string animation)
        {
            AnimationState s = this[animation];
            if (s == null)
                return false;
            StopLayer(s);
            s.Start();
            return true;
        }

        public void CrossFade(string animation) { CrossFade(animation, 0.3f); }

        // Without blending the fade ends at once; a state already playing goes on where it is.
        public void CrossFade(string animation, float fadeLength)
        {
            AnimationState s = this[animation];
            if (s == null)
                return;
            bool keep = s.playing;
            StopLayer(s);
            if (!keep)
                s.Start();
        }

        public void Stop()
        {
            foreach (AnimationState s in m_States)
                s.started = false;
        }

        public void Stop(string name)
        {
            AnimationState s = this[name];
            if (s != null)
                s.started = false;
        }

        void StopLayer(AnimationState playing)
        {
            foreach (AnimationState s in m_States)
                if (s != playing && s.layer == playing.layer)
                    s.started = false;
        }

        internal override void OnCloned(Dictionary<Object, Object> map)
        {
            base.OnCloned(map);
            List<AnimationState> states = new List<AnimationState>();
            foreach (AnimationState s in m_States)
                states.Add(s.Copy());
            m_States = states;
        }
    }

    /// <summary>
    /// Only speed is kept here and nothing is animated, unlike Unity's Animator, which runs the
    /// state machine of its controller.
    /// </summary>
    public class Animator : Behaviour
    {
        float m_Speed = 1f;

        public float speed { get { return m_Speed; } set { m_Speed = value; } }
    }
}
