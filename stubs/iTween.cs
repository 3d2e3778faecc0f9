// Stand-in for the iTween tweening asset: Hash and MoveTo, moving an object frame by frame.
using System.Collections;
using UnityEngine;

public class iTween
{
    public enum EaseType { easeInQuad, easeOutQuad, easeInOutQuad, easeInSine, easeOutSine, easeInOutSine, linear }

    public static Hashtable Hash(params object[] args)
    {
        var h = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
        return h;
    }

    // Moves target to "position" (local when "islocal") over "time" seconds; a new move replaces the old one.
    public static void MoveTo(GameObject target, Hashtable args)
    {
        var m = target.GetComponent<Mover>() ?? target.AddComponent<Mover>();
        m.m_Local = args["islocal"] is bool b && b;
        m.m_From = m.m_Local ? target.transform.localPosition : target.transform.position;
        // Only a Vector3 position is taken. A Transform, which iTween also accepts for position,
        // leaves the object where it is.
        m.m_To = args["position"] is Vector3 v ? v : m.m_From;
        m.m_Time = args["time"] is System.IConvertible t ? System.Convert.ToSingle(t) : 1;
        m.m_Ease = args["easetype"] is EaseType e ? e : EaseType.easeOutQuad;
        m.m_Elapsed = 0;
        m.m_Moving = true;
    }

    internal class Mover : MonoBehaviour
    {
        internal Vector3 m_From, m_To;
        internal float m_Time, m_Elapsed;
        internal bool m_Local, m_Moving;
        internal EaseType m_Ease;

        void Update()
        {
            if (!m_Moving) return;
            m_Elapsed += Time.deltaTime;
            float t = m_Time <= 0 ? 1 : Mathf.Clamp01(m_Elapsed / m_Time);
            Vector3 p = m_From + (m_To - m_From) * Ease(t);
            if (m_Local) transform.localPosition = p; else transform.position = p;
            m_Moving = t < 1;
        }

        float Ease(float t)
        {
            switch (m_Ease)
            {
                case EaseType.easeInQuad: return t * t;
                case EaseType.easeOutQuad: return t * (2 - t);
                case EaseType.easeInOutQuad: return t < 0.5f ? 2 * t * t : 1 - 2 * (1 - t) * (1 - t);
                case EaseType.easeInSine: return 1 - Mathf.Cos(t * Mathf.PI / 2);
                case EaseType.easeOutSine: return Mathf.Sin(t * Mathf.PI / 2);
                case EaseType.easeInOutSine: return (1 - Mathf.Cos(t * Mathf.PI)) / 2;
                default: return t;
            }
        }
    }
}
