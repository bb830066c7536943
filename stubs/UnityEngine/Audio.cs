// Part of the Unity engine stand-in: sound clips and sources that keep what plays and for how long (no sound).
using System;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        float m_Length;

        internal AudioClip(string name, float length)
        {
            this.name = name;
            m_Length = length;
        }

        public float length { get { return m_Length; } }

        internal static AudioClip Load(string file)
        {
            return Decode(File.ReadAllBytes(file), Path.GetFileNameWithoutExtension(file));
        }

        // The length comes from a WAV header or from an Ogg Vorbis stream's last granule position; other data has length 0.
        internal static AudioClip Decode(byte[] data, string name)
        {
            return new AudioClip(name, WavLength(data) ?? OggLength(data) ?? 0f);
        }

        static float? WavLength(byte[] d)
        {
            if (d.Length < 12 || Encoding.ASCII.GetString(d, 0, 4) != "RIFF" || Encoding.ASCII.GetString(d, 8, 4) != "WAVE")
                return null;
            int byteRate = 0;
            for (int p = 12; p + 8 <= d.Length;)
            {
                string id = Encoding.ASCII.GetString(d, p, 4);
                int size = BitConverter.ToInt32(d, p + 4);
                if (id == "fmt " && p + 20 <= d.Length)
                    byteRate = BitConverter.ToInt32(d, p + 16);
                else if (id == "data")
                    return byteRate > 0 ? (float)Math.Min((uint)size, (uint)(d.Length - p - 8)) / byteRate : 0f;
                p += 8 + size + (size & 1);
            }
            return 0f;
        }

        static float? OggLength(byte[] d)
        {
            if (d.Length < 58 || Encoding.ASCII.GetString(d, 0, 4) != "OggS")
                return null;
            int id = IndexOf(d, Encoding.ASCII.GetBytes("\u0001vorbis"), 0);
            if (id < 0 || id + 16 > d.Length)
                return 0f;
            int rate = BitConverter.ToInt32(d, id + 12);
            long granule = 0;
            byte[] capture = Encoding.ASCII.GetBytes("OggS");
            for (int p = 0; (p = IndexOf(d, capture, p)) >= 0 && p + 14 <= d.Length; p += 4)
                granule = Math.Max(granule, BitConverter.ToInt64(d, p + 6));
            return rate > 0 ? (float)granule / rate : 0f;
        }

        static int IndexOf(byte[] d, byte[] pattern, int start)
        {
            for (int i = start; i <= d.Length - pattern.Length; i++)
            {
                int j = 0;
                while (j < pattern.Length && d[i + j] == pattern[j]) j++;
                if (j == pattern.Length) return i;
            }
            return -1;
        }
    }

    // Playing time is game time (Time.time): a clip plays for its length divided by the pitch, a looping one until stopped.
    public sealed class AudioSource : Behaviour
    {
        AudioClip m_Clip;
        float m_Volume = 1f, m_Pitch = 1f;
        bool m_Loop, m_PlayOnAwake = true;
        bool m_Started, m_Paused;
        float m_StartTime, m_PausedAt;
        float m_OneShotEnd = float.NegativeInfinity;

        public AudioClip clip { get { return m_Clip; } set { m_Clip = value; } }
        public float volume { get { return m_Volume; } set { m_Volume = Mathf.Clamp01(value); } }
        public float pitch { get { return m_Pitch; } set { m_Pitch = value; } }
        public bool loop { get { return m_Loop; } set { m_Loop = value; } }
        public bool playOnAwake { get { return m_PlayOnAwake; } set { m_PlayOnAwake = value; } }

        float Duration { get { return m_Clip == null || m_Pitch == 0f ? 0f : m_Clip.length / Math.Abs(m_Pitch); } }

        float Elapsed { get { return (m_Paused ? m_PausedAt : Time.time) - m_StartTime; } }

        public bool isPlaying
        {
            get
            {
                if (Time.time < m_OneShotEnd)
                    return true;
                return m_Started && !m_Paused && m_Clip != null && (m_Loop || Elapsed < Duration);
            }
        }

        public void Play()
        {
            m_Started = true;
            m_Paused = false;
            m_StartTime = Time.time;
        }

        public void Stop()
        {
            m_Started = false;
            m_Paused = false;
            m_OneShotEnd = float.NegativeInfinity;
        }

        public void Pause()
        {
            if (!m_Started || m_Paused)
                return;
            m_Paused = true;
            m_PausedAt = Time.time;
        }

        public void UnPause()
        {
            if (!m_Paused)
                return;
            m_StartTime += Time.time - m_PausedAt;
            m_Paused = false;
        }

        /// <summary>
        /// volumeScale is ignored here, unlike Unity, which scales the one-shot's loudness by it;
        /// only how long the one-shot lasts is kept.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if (clip != null && m_Pitch != 0f)
                m_OneShotEnd = Math.Max(m_OneShotEnd, Time.time + clip.length / Math.Abs(m_Pitch));
        }

        internal override void OnCloned(System.Collections.Generic.Dictionary<Object, Object> map)
        {
            base.OnCloned(map);
            Stop();
        }
    }
}
