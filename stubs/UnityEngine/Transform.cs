// Stand-in for the Unity engine: Transform and RectTransform (hierarchy, positions, rects; no rotation or scale).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal Transform m_Parent;
        internal List<Transform> m_Children = new List<Transform>();
        internal Vector3 m_LocalPosition;

        public Transform parent { get { return m_Parent; } }
        public int childCount { get { return m_Children.Count; } }
        public Transform Find(string n)
        {
            Transform t = this;
            foreach (var part in n.Split('/'))
            {
                t = t.m_Children.Find(c => c.name == part);
                if (t == null) return null;
            }
            return t;
        }

        public void SetParent(Transform p) { SetParent(p, true); }
        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 wp = position;
            if (m_Parent != null) m_Parent.m_Children.Remove(this);
            m_Parent = p;
            if (p != null) p.m_Children.Add(this);
            if (worldPositionStays) position = wp;
            World.Send(gameObject, "OnTransformParentChanged");
            World.Refresh(gameObject);
        }

        public virtual Vector3 localPosition { get { return m_LocalPosition; } set { m_LocalPosition = value; } }
        public Vector3 position
        {
            get { return m_Parent == null ? localPosition : m_Parent.TransformPoint(localPosition); }
            set { localPosition = m_Parent == null ? value : m_Parent.InverseTransformPoint(value); }
        }
        /// <summary>
        /// This only adds the position here; Unity also applies rotation and scale, which this stub
        /// does not have.
        /// </summary>
        public Vector3 TransformPoint(Vector3 p) { return position + p; }
        public Vector3 InverseTransformPoint(Vector3 p) { return p - position; }

        /// Puts t in this transform's place (AddComponent of a RectTransform).
        internal Transform ReplaceWith(Transform t)
        {
            var go = gameObject;
            t.gameObject = go;
            t.m_Parent = m_Parent;
            t.m_Children = m_Children;
            t.m_LocalPosition = m_LocalPosition;
            if (m_Parent != null) m_Parent.m_Children[m_Parent.m_Children.IndexOf(this)] = t;
            foreach (var c in m_Children) c.m_Parent = t;
            go.components[0] = t;
            destroyed = true;
            return t;
        }
    }

    /// <summary>
    /// Unity's RectTransform has settable anchors and pivot, but this stub has neither, so every
    /// rect is measured as if both sat at the parent's centre.
    /// </summary>
    public class RectTransform : Transform
    {
        public delegate void ReapplyDrivenProperties(RectTransform driven);

        Vector2 m_SizeDelta = new Vector2(100, 100);
        public Vector2 anchoredPosition;

        public Vector2 sizeDelta
        {
            get { return m_SizeDelta; }
            set { if (m_SizeDelta == value) return; m_SizeDelta = value; World.Send(gameObject, "OnRectTransformDimensionsChange"); }
        }
        /// The point in the parent's rect that anchoredPosition is measured from (anchors and pivot at the centre).
        Vector2 AnchorRef
        {
            get
            {
                if (!(m_Parent is RectTransform p)) return Vector2.zero;
                Rect r = p.rect;
                return r.min + r.size * 0.5f;
            }
        }
        public override Vector3 localPosition
        {
            get { Vector2 p = AnchorRef + anchoredPosition; return new Vector3(p.x, p.y, m_LocalPosition.z); }
            set { anchoredPosition = (Vector2)value - AnchorRef; m_LocalPosition.z = value.z; }
        }
        public Rect rect
        {
            get
            {
                Vector2 s = m_SizeDelta;
                return new Rect(-0.5f * s.x, -0.5f * s.y, s.x, s.y);
            }
        }
        public void GetWorldCorners(Vector3[] c)
        {
            Rect r = rect;
            c[0] = new Vector3(r.xMin, r.yMin); c[1] = new Vector3(r.xMin, r.yMax);
            c[2] = new Vector3(r.xMax, r.yMax); c[3] = new Vector3(r.xMax, r.yMin);
            for (int i = 0; i < 4; i++) c[i] = TransformPoint(c[i]);
        }
    }
}
