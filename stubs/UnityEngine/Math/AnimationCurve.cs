// Stand-in for the Unity engine (UnityEngine): AnimationCurve and Keyframe.
namespace UnityEngine
{
    public struct Keyframe
    {
        public float time;
        public float value;

        public Keyframe(float time, float value)
        {
            this.time = time;
            this.value = value;
        }
    }

    public class AnimationCurve
    {
        public Keyframe[] keys;

        public AnimationCurve(params Keyframe[] keys)
        {
            this.keys = keys;
        }

        // Keys made from a time and a value have flat tangents, so each span eases in and out.
        public float Evaluate(float time)
        {
            if (keys == null || keys.Length == 0)
            {
                return 0f;
            }
            if (time <= keys[0].time)
            {
                return keys[0].value;
            }
            for (int i = 1; i < keys.Length; i++)
            {
                if (time <= keys[i].time)
                {
                    Keyframe k0 = keys[i - 1];
                    Keyframe k1 = keys[i];
                    float span = k1.time - k0.time;
                    float s = span > 0f ? (time - k0.time) / span : 1f;
                    float h = s * s * (3f - 2f * s);
                    return k0.value + (k1.value - k0.value) * h;
                }
            }
            return keys[keys.Length - 1].value;
        }
    }
}
