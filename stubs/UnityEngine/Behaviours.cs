// Stand-in for the Unity engine: MonoBehaviour with its messages, Invoke and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool m_Awoken, m_On, m_Started;

        public Coroutine StartCoroutine(IEnumerator routine) => Coroutine.Start(this, routine, null);
        public Coroutine StartCoroutine(string methodName) =>
            Host.Call(this, methodName) is IEnumerator e ? Coroutine.Start(this, e, methodName) : null;
        public void StopCoroutine(string methodName)
        {
            foreach (var c in Host.s_Coroutines)
                if (c.m_Owner == this && c.m_Name == methodName) c.m_Done = true;
        }

        public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, -1);
        /// <summary>
        /// Here a repeat rate of 0 fires again on about every later frame, and a negative one fires
        /// once; in Unity a rate of 0 fires once, and a negative or tiny positive rate throws.
        /// </summary>
        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Host.s_Invokes.Add(new Invocation { m_Owner = this, m_Name = methodName, m_Due = Host.s_Now + time, m_Rate = repeatRate });
        public void CancelInvoke(string methodName) => Host.s_Invokes.RemoveAll(i => i.m_Owner == this && i.m_Name == methodName);
    }

    internal sealed class Invocation
    {
        internal MonoBehaviour m_Owner;
        internal string m_Name;
        internal double m_Due, m_Rate;

        // Fires every invoke that is due by Time.time, earliest first; a destroyed owner's are dropped.
        internal static void RunDue()
        {
            var list = Host.s_Invokes;
            for (int guard = 0; guard < 100000; guard++)
            {
                list.RemoveAll(i => i.m_Owner.m_Dead);
                Invocation next = null;
                foreach (var i in list)
                    if (i.m_Due <= Host.s_Now + 1e-6 && (next == null || i.m_Due < next.m_Due)) next = i;
                if (next == null) return;
                if (next.m_Rate < 0) list.Remove(next);
                else next.m_Due = next.m_Rate > 0 ? next.m_Due + next.m_Rate : Host.s_Now + 1e-5;
                Host.Call(next.m_Owner, next.m_Name);
            }
        }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m_Owner;
        internal IEnumerator m_Routine;
        internal string m_Name;
        internal bool m_Done;
        int m_Frame;
        double m_Until;
        Coroutine m_Wait, m_Parent;

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string name)
        {
            // A null routine prints the inactive-object error and returns null here, where Unity
            // throws a NullReferenceException.
            if (routine == null || !owner.m_GO.Live)
            {
                Console.Error.WriteLine("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { m_Owner = owner, m_Routine = routine, m_Name = name };
            Host.s_Coroutines.Add(c);
            c.Step();
            return c;
        }

        void Step()
        {
            bool more;
            try { more = m_Routine.MoveNext(); }
            catch (Exception e) { Host.LogException(e); more = false; }
            if (!more)
            {
                m_Done = true;
                if (m_Parent != null && m_Parent.m_Wait == this && !m_Parent.m_Done && m_Owner.m_GO.Live) m_Parent.Step();
                return;
            }
            object y = m_Routine.Current;
            m_Frame = Host.s_Frame;
            m_Until = y is WaitForSeconds w ? Host.s_Now + w.m_Seconds : 0;
            m_Wait = y is IEnumerator e2 ? Start(m_Owner, e2, null) : y as Coroutine;
            if (m_Wait != null && !m_Wait.m_Done) m_Wait.m_Parent = this;
        }

        // Resumes every coroutine whose wait is over; those of inactive or destroyed objects end.
        internal static void RunDue()
        {
            foreach (var c in Host.s_Coroutines.ToArray())
            {
                if (c.m_Done) continue;
                if (c.m_Owner.m_Dead || !c.m_Owner.m_GO.Live) { c.m_Done = true; continue; }
                if (Host.s_Frame > c.m_Frame && Host.s_Now + 1e-6 >= c.m_Until && (c.m_Wait == null || c.m_Wait.m_Done)) c.Step();
            }
            Host.s_Coroutines.RemoveAll(c => c.m_Done);
        }
    }
}
