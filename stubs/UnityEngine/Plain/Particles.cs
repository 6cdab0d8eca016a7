// Stand-in for the Unity engine (UnityEngine): particle systems, old and new; they keep their settings and emit nothing.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        public float startSpeed = 5f;
        public float startSize = 1f;
        public float gravityModifier;
        public float time;
        private bool m_Paused;

        public bool isPaused { get { return m_Paused; } }

        public void Play()
        {
            m_Paused = false;
        }

        public void Pause()
        {
            m_Paused = true;
        }
    }

    public class ParticleEmitter : Component
    {
        public float minSize;
        public float maxSize;
        public Vector3 worldVelocity;
        public Vector3 localVelocity;
        public Vector3 rndVelocity;
    }

    public class ParticleAnimator : Component
    {
        public Vector3 force;
        public Vector3 rndForce;
    }
}
