// Stand-in for the Unity engine: Object (names, null-on-destroy, Instantiate as a deep clone, Destroy).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string m_Name;
        public virtual string name { get { return m_Name; } set { m_Name = value; } }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public override bool Equals(object o) { return ReferenceEquals(this, o) || o == null && destroyed; }
        public override int GetHashCode() { return RuntimeHelpers.GetHashCode(this); }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        public static T Instantiate<T>(T original) where T : Object { return (T)Clone(original, null, true); }
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object { return (T)Clone(original, parent, worldPositionStays); }

        /// Destroy runs at the end of the current frame (PlayerLoop.Run), as in the engine.
        public static void Destroy(Object obj) { if (obj) World.pendingDestroy.Add(obj); }
        public static void DestroyImmediate(Object obj) { World.DestroyNow(obj); }
        /// <summary>
        /// Empty here; Unity marks the object so that loading a new scene does not destroy it.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { }

        static Object Clone(Object original, Transform parent, bool worldPositionStays)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject src = original is Component c ? c.gameObject : original as GameObject;
            // Unity can also instantiate other Object types such as a ScriptableObject, but this
            // stub throws for anything that is not a GameObject or a Component.
            if (src == null) throw new NotSupportedException("Instantiate of " + original.GetType());
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var gos = new List<GameObject>();
            Collect(src.transform, gos);
            foreach (var go in gos)
            {
                map[go] = RuntimeHelpers.GetUninitializedObject(typeof(GameObject));
                foreach (var comp in go.components) map[comp] = RuntimeHelpers.GetUninitializedObject(comp.GetType());
            }
            foreach (var kv in new List<KeyValuePair<object, object>>(map)) CopyFields(kv.Key, kv.Value, map);
            var root = (GameObject)map[src];
            root.name = src.name + "(Clone)";
            if (src.isAsset) root.m_Active = true;
            foreach (var go in gos)
            {
                var g = (GameObject)map[go];
                g.destroyed = false; g.isAsset = false;
                foreach (var comp in g.components) { comp.destroyed = false; comp.awoken = comp.isOn = comp.started = false; }
                World.objects.Add(g);
            }
            var t = root.transform;
            Vector3 wp = src.transform.position;
            t.m_Parent = null;
            if (parent != null) { t.m_Parent = parent; parent.m_Children.Add(t); }
            if (worldPositionStays) t.position = wp;
            World.Refresh(root);
            return map[original] as Object;
        }

        static void Collect(Transform t, List<GameObject> gos)
        {
            gos.Add(t.gameObject);
            foreach (var ch in t.m_Children) Collect(ch, gos);
        }

        /// <summary>
        /// Every instance field is copied here, including private and non-serialized ones, whereas
        /// Unity's Instantiate copies only serialized data, so fields it does not serialize are not
        /// carried over.
        /// </summary>
        static void CopyFields(object from, object to, Dictionary<object, object> map)
        {
            for (Type t = from.GetType(); t != null && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    f.SetValue(to, Copy(f.GetValue(from), map));
        }

        /// Engine objects map to their clones (or stay shared); arrays, lists and [Serializable]
        /// classes are copied deeply; other references are shared.
        static object Copy(object v, Dictionary<object, object> map)
        {
            if (v == null) return null;
            object done;
            if (map.TryGetValue(v, out done)) return done;
            Type t = v.GetType();
            if (v is Object || t.IsValueType || v is string || v is Delegate || v is Type || !Attribute.IsDefined(t, typeof(SerializableAttribute), false) && !t.IsArray) return v;
            if (v is Array a)
            {
                var na = (Array)a.Clone();
                map[v] = na;
                if (!t.GetElementType().IsPrimitive)
                    for (int i = 0; i < a.Length; i++) na.SetValue(Copy(a.GetValue(i), map), i);
                return na;
            }
            object n = RuntimeHelpers.GetUninitializedObject(t);
            map[v] = n;
            CopyFields(v, n, map);
            return n;
        }
    }
}
