// Stand-in for the Unity engine's UI: UnityEngine.UI (controls, ScrollRect, graphics, mesh effects, layout hooks).
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Button : UIBehaviour
    {
        public UnityEvent onClick = new UnityEvent();
        public void OnPointerClick(PointerEventData eventData)
        {
            // Clicks fire only on the left button while active; Unity's Button also requires the
            // button to be interactable, which this stub never checks.
            if (eventData.button == PointerEventData.InputButton.Left && IsActive()) onClick.Invoke();
        }
    }

    public class Toggle : UIBehaviour
    {
        bool m_IsOn;
        public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();
        public new bool isOn { get { return m_IsOn; } set { if (m_IsOn == value) return; m_IsOn = value; onValueChanged.Invoke(value); } }
    }

    public class Slider : UIBehaviour
    {
        float m_Value;
        public UnityEvent<float> onValueChanged = new UnityEvent<float>();
        /// <summary>
        /// The value is stored as given, with no clamping to a range or rounding to whole numbers
        /// as Unity's Slider does.
        /// </summary>
        public float value { get { return m_Value; } set { if (m_Value == value) return; m_Value = value; onValueChanged.Invoke(value); } }
    }

    public class InputField : UIBehaviour
    {
        public delegate char OnValidateInput(string text, int charIndex, char addedChar);
        public string text = "";
        public UnityEvent<string> onEndEdit = new UnityEvent<string>();
        /// Leaving the field ends the edit.
        public void OnDeselect(BaseEventData eventData) { onEndEdit.Invoke(text); }
    }

    /// Content moves by the drag delta along the enabled axes; positions are normalized over the
    /// part of the content that does not fit in this rect (the view).
    public class ScrollRect : UIBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        public RectTransform content;
        public bool horizontal = true, vertical = true;
        public UnityEvent<Vector2> onValueChanged = new UnityEvent<Vector2>();

        RectTransform view { get { return (RectTransform)transform; } }
        Vector2 normalizedPosition { get { return new Vector2(GetNormalized(0), GetNormalized(1)); } }
        public float horizontalNormalizedPosition { get { return GetNormalized(0); } set { SetNormalized(0, value); } }

        float ContentMin(int axis) { return view.InverseTransformPoint(content.TransformPoint(content.rect.min))[axis]; }
        float Free(int axis) { return content.rect.size[axis] - view.rect.size[axis]; }
        float GetNormalized(int axis)
        {
            float vMin = view.rect.min[axis], cMin = ContentMin(axis), free = Free(axis);
            if (free <= 0) return vMin > cMin ? 1 : 0;
            return (vMin - cMin) / free;
        }
        void SetNormalized(int axis, float value)
        {
            Vector3 d = Vector3.zero;
            d[axis] = view.rect.min[axis] - value * Free(axis) - ContentMin(axis);
            Move(d);
        }
        void Move(Vector3 d)
        {
            if (d.x == 0 && d.y == 0) return;
            content.localPosition += d;
            onValueChanged.Invoke(normalizedPosition);
        }

        public void OnBeginDrag(PointerEventData eventData) { }
        public void OnDrag(PointerEventData eventData)
        {
            // The content moves by the raw drag delta, with no clamping, elasticity or inertia,
            // unlike Unity's ScrollRect.
            Move(new Vector3(horizontal ? eventData.delta.x : 0, vertical ? eventData.delta.y : 0, 0));
        }
        public void OnEndDrag(PointerEventData eventData) { }
    }

    public class Image : UIBehaviour
    {
        public Sprite sprite;
    }

    public class Text : UIBehaviour
    {
        public string text = "";
    }

    public class CanvasScaler : UIBehaviour
    {
        public float matchWidthOrHeight;
    }

    public class RectMask2D : UIBehaviour { }

    /// The graphic hands its mesh to ModifyMesh when it rebuilds it.
    public abstract class BaseMeshEffect : UIBehaviour
    {
        public abstract void ModifyMesh(VertexHelper vh);
    }

    /// A mesh as vertices and triangle indices.
    public class VertexHelper
    {
        readonly List<UIVertex> verts = new List<UIVertex>();
        readonly List<int> indices = new List<int>();
        public void Clear() { verts.Clear(); indices.Clear(); }
        /// One vertex per triangle corner.
        public void GetUIVertexStream(List<UIVertex> stream)
        {
            stream.Clear();
            foreach (int i in indices) stream.Add(verts[i]);
        }
        public void AddUIVertexTriangleStream(List<UIVertex> stream)
        {
            foreach (var v in stream) { indices.Add(verts.Count); verts.Add(v); }
        }
    }

    public static class LayoutRebuilder
    {
        /// The stand-in has no layout components: sizes are what the code set, so nothing is queued.
        public static void MarkLayoutForRebuild(RectTransform rect) { }
    }

    public static class CanvasUpdateRegistry
    {
        /// <summary>
        /// This is a fixed false, whereas Unity reports true while its layout pass runs.
        /// </summary>
        public static bool IsRebuildingLayout() { return false; }
    }
}
