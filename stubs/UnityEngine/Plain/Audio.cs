// Stand-in for the Unity engine (UnityEngine): audio sources and clips; they keep what they are given and play nothing, a play lasting the clip's length.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool playOnAwake = true;
        public float volume = 1f;
        public float time;
        private bool m_Playing;
        private float m_StartTime;

        // Until the clip's end in game time, or while looping.
        public bool isPlaying
        {
            get { return m_Playing && clip != null && (loop || Time.time - m_StartTime < clip.length - time); }
        }

        public void Play()
        {
            m_Playing = true;
            m_StartTime = Time.time;
        }

        public void Pause()
        {
            m_Playing = false;
        }

        public void Stop()
        {
            m_Playing = false;
            time = 0f;
        }
    }
}
