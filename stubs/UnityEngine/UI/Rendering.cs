// Stand-in for the Unity engine's UI: the UnityEngine classes the UI uses (Canvas, CanvasGroup, Camera, RectTransformUtility, UIVertex, Sprite, Material, Renderer, ParticleSystem).
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Canvas : Behaviour
    {
        public delegate void WillRenderCanvases();
        public Camera worldCamera;
        /// The stand-in has no layout components: sizes are what the code set, so nothing is rebuilt.
        public static void ForceUpdateCanvases() { }
    }

    public sealed class CanvasGroup : Behaviour
    {
        public bool blocksRaycasts = true;
    }

    public sealed class Camera : Behaviour
    {
        public delegate void CameraCallback(Camera cam);
        /// Viewport rect, normalized to the screen.
        public Rect rect = new Rect(0, 0, 1, 1);
    }

    /// Screen points map onto the world's xy plane one to one; the camera is ignored.
    public static class RectTransformUtility
    {
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = rect.InverseTransformPoint(new Vector3(screenPoint.x, screenPoint.y, rect.position.z));
            return true;
        }
        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            worldPoint = new Vector3(screenPoint.x, screenPoint.y, rect.position.z);
            return true;
        }
    }

    public struct UIVertex
    {
        public Vector3 position;
        public Color32 color;
    }

    public sealed class Sprite : Object { }

    public class Material : Object
    {
        readonly Dictionary<string, Vector4> vectors = new Dictionary<string, Vector4>();
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public void SetVector(string name, Vector4 value) { vectors[name] = value; }
        public Vector4 GetVector(string name) { Vector4 v; vectors.TryGetValue(name, out v); return v; }
        public void SetFloat(string name, float value) { floats[name] = value; }
        public float GetFloat(string name) { float v; floats.TryGetValue(name, out v); return v; }
    }

    public class Renderer : Component
    {
        Material m_Material;
        /// This renderer's own material instance.
        public Material material { get { return m_Material ?? (m_Material = new Material()); } }
    }

    public sealed class ParticleSystemRenderer : Renderer { }

    [RequireComponent(typeof(ParticleSystemRenderer))]
    public sealed class ParticleSystem : Component { }
}
