// Stand-in for the Unity engine: Transform and RectTransform, local values composed through the parents.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum Space { World, Self }

    public class Transform : Component, IEnumerable
    {
        internal Vector3 m_Pos, m_Scale = Vector3.one;
        internal Quaternion m_Rot = Quaternion.identity;
        internal Transform m_Parent;
        internal List<Transform> m_Children = new List<Transform>();

        internal Transform Root => m_Parent is null ? this : m_Parent.Root;

        public Transform parent { get => m_Parent; set => SetParent(value, true); }
        public int childCount => m_Children.Count;
        public Transform GetChild(int index) => m_Children[index];
        public IEnumerator GetEnumerator() => m_Children.ToArray().GetEnumerator();

        public void SetParent(Transform p) => SetParent(p, true);
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p is object && p.m_Dead) p = null;
            if (ReferenceEquals(p, m_Parent)) return;
            Vector3 pos = position, scale = lossyScale;
            Quaternion rot = rotation;
            m_Parent?.m_Children.Remove(this);
            m_Parent = p;
            if (p is object)
            {
                p.m_Children.Add(this);
                Host.SetRealm(gameObject, p.gameObject.m_Realm);
            }
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
                Vector3 ps = p is null ? Vector3.one : p.lossyScale;
                m_Scale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
            }
            Host.SyncTree(gameObject);
        }

        public Transform Find(string n)
        {
            Transform t = this;
            foreach (var part in n.Split('/'))
            {
                t = t.m_Children.Find(c => c.name == part);
                if (t is null) return null;
            }
            return t;
        }

        public Vector3 localPosition { get => m_Pos; set => m_Pos = value; }
        public Vector3 localScale { get => m_Scale; set => m_Scale = value; }
        public Vector3 localEulerAngles { get => m_Rot.eulerAngles; set => m_Rot = Quaternion.Euler(value); }

        public Vector3 position
        {
            get => m_Parent is null ? m_Pos : m_Parent.TransformPoint(m_Pos);
            set => m_Pos = m_Parent is null ? value : m_Parent.InverseTransformPoint(value);
        }
        public Quaternion rotation
        {
            get => m_Parent is null ? m_Rot : m_Parent.rotation * m_Rot;
            set => m_Rot = m_Parent is null ? value : Quaternion.Inverse(m_Parent.rotation) * value;
        }
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 lossyScale => m_Parent is null ? m_Scale : Vector3.Scale(m_Parent.lossyScale, m_Scale);

        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 right => rotation * Vector3.right;
        public Vector3 up => rotation * Vector3.up;

        internal Vector3 TransformPoint(Vector3 p)
        {
            Vector3 w = m_Pos + m_Rot * Vector3.Scale(m_Scale, p);
            return m_Parent is null ? w : m_Parent.TransformPoint(w);
        }
        internal Vector3 InverseTransformPoint(Vector3 p)
        {
            if (m_Parent is object) p = m_Parent.InverseTransformPoint(p);
            Vector3 l = Quaternion.Inverse(m_Rot) * (p - m_Pos);
            return new Vector3(Div(l.x, m_Scale.x), Div(l.y, m_Scale.y), Div(l.z, m_Scale.z));
        }

        public void Rotate(Vector3 eulers, Space relativeTo = Space.Self) => Turn(Quaternion.Euler(eulers), relativeTo);
        public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo = Space.Self) => Rotate(new Vector3(xAngle, yAngle, zAngle), relativeTo);
        public void Rotate(Vector3 axis, float angle, Space relativeTo = Space.Self) => Turn(Quaternion.AngleAxis(angle, axis), relativeTo);
        void Turn(Quaternion q, Space relativeTo)
        {
            if (relativeTo == Space.Self) m_Rot = m_Rot * q;
            else rotation = q * rotation;
        }

        public void Translate(Vector3 translation, Space relativeTo = Space.Self) =>
            position += relativeTo == Space.Self ? rotation * translation : translation;

        static float Div(float a, float b) => b == 0 ? 0 : a / b;

        internal void SwapTo(Transform t)
        {
            t.m_GO = m_GO; t.m_Pos = m_Pos; t.m_Rot = m_Rot; t.m_Scale = m_Scale; t.m_Parent = m_Parent; t.m_Children = m_Children;
            if (m_Parent is object) m_Parent.m_Children[m_Parent.m_Children.IndexOf(this)] = t;
            foreach (var c in m_Children) c.m_Parent = t;
            m_GO.m_Components[0] = t;
            m_Dead = true;
        }
    }

    public class RectTransform : Transform
    {
        /// <summary>
        /// Here anchoredPosition is just the x and y of localPosition, with z kept. Unity measures
        /// it from the anchors' reference point, so there it can differ from localPosition.
        /// </summary>
        public Vector2 anchoredPosition { get => localPosition; set => localPosition = new Vector3(value.x, value.y, localPosition.z); }
        public Vector3 anchoredPosition3D { get => localPosition; set => localPosition = value; }
    }
}
