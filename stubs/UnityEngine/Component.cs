// Stand-in for the Unity engine: Component, Behaviour and MonoBehaviour (coroutines).
using System.Collections;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject m_GameObject;
        internal bool awoken, isOn, started;   // lifecycle state kept by World

        public GameObject gameObject { get { return m_GameObject; } internal set { m_GameObject = value; } }
        public Transform transform { get { return m_GameObject.transform; } }
        public override string name { get { return m_GameObject.name; } set { m_GameObject.name = value; } }
        internal virtual bool isEnabled { get { return true; } }

        public T GetComponent<T>() { return m_GameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        bool m_Enabled = true;
        public bool enabled
        {
            get { return m_Enabled; }
            set { if (m_Enabled == value) return; m_Enabled = value; World.UpdateState(this); }
        }
        internal override bool isEnabled { get { return m_Enabled; } }
        public bool isActiveAndEnabled { get { return isOn; } }
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// Unlike Unity, which logs an error and starts nothing when the behaviour's game object is
        /// inactive, this stub checks no state and always queues and steps the routine.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var co = new Coroutine { owner = this };
            co.stack.Push(routine);
            World.coroutines.Add(co);
            World.Step(co);
            return co;
        }
        public void StopAllCoroutines() { foreach (var co in World.coroutines) if (co.owner == this) co.done = true; }
    }
}
