// Stand-in for the Unity engine: AnimationCurve, Hermite curves between keys through their tangents.
using System;
using System.Linq;

namespace UnityEngine
{
    public struct Keyframe
    {
        public float time, value, inTangent, outTangent;
        public Keyframe(float time, float value) : this(time, value, 0, 0) { }
        public Keyframe(float time, float value, float inTangent, float outTangent)
        {
            this.time = time; this.value = value; this.inTangent = inTangent; this.outTangent = outTangent;
        }
    }

    [Serializable]
    public class AnimationCurve
    {
        [SerializeField] Keyframe[] m_Keys;

        public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }

        public Keyframe[] keys
        {
            get => (Keyframe[])m_Keys.Clone();
            set => m_Keys = (value ?? new Keyframe[0]).OrderBy(k => k.time).ToArray();
        }

        public float Evaluate(float time)
        {
            var k = m_Keys;
            if (k.Length == 0) return 0;
            if (time <= k[0].time) return k[0].value;
            if (time >= k[k.Length - 1].time) return k[k.Length - 1].value;
            int i = 0;
            while (time > k[i + 1].time) i++;
            Keyframe a = k[i], b = k[i + 1];
            float dt = b.time - a.time;
            if (float.IsInfinity(a.outTangent) || float.IsInfinity(b.inTangent)) return a.value;
            float s = (time - a.time) / dt, s2 = s * s, s3 = s2 * s;
            return (2 * s3 - 3 * s2 + 1) * a.value + (s3 - 2 * s2 + s) * dt * a.outTangent
                 + (-2 * s3 + 3 * s2) * b.value + (s3 - s2) * dt * b.inTangent;
        }

        // The key's tangent becomes the slope between its neighbours (an end key uses its one neighbour).
        public void SmoothTangents(int index, float weight)
        {
            // The weight argument is ignored here, while Unity's SmoothTangents takes it into
            // account.
            var k = m_Keys;
            if (k.Length < 2 || index < 0 || index >= k.Length) return;
            Keyframe p = k[Math.Max(index - 1, 0)], n = k[Math.Min(index + 1, k.Length - 1)];
            float slope = n.time == p.time ? 0 : (n.value - p.value) / (n.time - p.time);
            k[index].inTangent = k[index].outTangent = slope;
        }
    }
}
