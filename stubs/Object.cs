// Stand-in for the Unity engine: objects, components and the hierarchy. It draws nothing.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        static int iNextId;
        internal readonly int iId = iNextId++;
        internal bool bDestroyed;

        public virtual string name { get; set; }

        // A destroyed object counts as null, as in the engine.
        public static implicit operator bool(Object obj) => !(obj is null) && !obj.bDestroyed;
        public static bool operator ==(Object a, Object b) => (a || b) ? ReferenceEquals(a, b) : true;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => ReferenceEquals(this, other);
        public override int GetHashCode() => iId;

        // Taken at the end of the frame.
        public static void Destroy(Object obj)
        {
            Engine.listDestroy.Add(obj);
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (Component c in Engine.Components())
            {
                if (c is T found) return found;
            }
            return null;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> listComponents = new List<Component>();
        bool bActiveSelf = true;

        public Transform transform { get; }
        public bool activeSelf => bActiveSelf;
        public bool activeInHierarchy => bActiveSelf && !bDestroyed && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        // bUI gives the object a RectTransform, as a UI object has.
        public GameObject(string name, bool bUI = false)
        {
            this.name = name;
            transform = bUI ? AddComponent<RectTransform>() : AddComponent<Transform>();
            Engine.listRoots.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            listComponents.Add(c);
            return c;
        }

        // Awake and OnEnable run at once when the object becomes active in the hierarchy.
        public void SetActive(bool value)
        {
            bool bWasActive = activeInHierarchy;
            bActiveSelf = value;
            if (!bWasActive && activeInHierarchy && !Engine.bLoading) Engine.Wake(this);
        }

        public T GetComponent<T>()
        {
            foreach (Component c in listComponents)
            {
                if (c is T found) return found;
            }
            return default;
        }

        public T GetComponentInChildren<T>()
        {
            T[] all = GetComponentsInChildren<T>();
            return all.Length > 0 ? all[0] : default;
        }

        // Active objects only, in hierarchy order.
        public T[] GetComponentsInChildren<T>()
        {
            List<T> list = new List<T>();
            Collect(list);
            return list.ToArray();
        }

        void Collect<T>(List<T> list)
        {
            if (!activeInHierarchy) return;
            foreach (Component c in listComponents)
            {
                if (c is T found) list.Add(found);
            }
            foreach (Transform child in transform.listChildren)
            {
                child.gameObject.Collect(list);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
    }

    public class Transform : Component
    {
        internal readonly List<Transform> listChildren = new List<Transform>();
        Vector3 vLocal;

        public Transform parent { get; private set; }

        // World position; a child keeps its offset from its parent.
        public Vector3 position
        {
            get => parent is null ? vLocal : parent.position + vLocal;
            set => vLocal = parent is null ? value : value - parent.position;
        }

        public void SetParent(Transform newParent)
        {
            Vector3 vWorld = position;
            Engine.listRoots.Remove(gameObject);
            parent = newParent;
            newParent.listChildren.Add(this);
            position = vWorld;
        }
    }

    public class RectTransform : Transform
    {
    }

    public class MonoBehaviour : Component
    {
        internal bool bAwake;
        internal bool bStarted;

        // Runs at once up to the first yield.
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine co = new Coroutine { routine = routine, owner = this };
            Engine.listCoroutines.Add(co);
            co.Step();
            return co;
        }

        public Coroutine StartCoroutine(string methodName)
        {
            return StartCoroutine((IEnumerator)Engine.Send(this, methodName));
        }

        public void StopCoroutine(IEnumerator routine)
        {
            foreach (Coroutine co in Engine.listCoroutines)
            {
                if (co.owner == this && co.routine == routine) co.bDone = true;
            }
        }
    }

    public class Coroutine
    {
        internal IEnumerator routine;
        internal MonoBehaviour owner;
        internal bool bDone;
        int iFrame;         // frame of the last yield
        float fWait;        // scaled seconds still to wait

        internal void Step()
        {
            if (!routine.MoveNext())
            {
                bDone = true;
                return;
            }
            iFrame = Engine.iFrame;
            fWait = routine.Current is WaitForSeconds wait ? wait.fSeconds : 0;
        }

        // Called once a frame; resumes from the next frame on, once the wait is over.
        internal void Tick()
        {
            if (iFrame == Engine.iFrame) return;
            fWait -= Time.deltaTime;
            if (fWait <= 0) Step();
        }
    }

    public class WaitForSeconds
    {
        internal float fSeconds;

        public WaitForSeconds(float seconds)
        {
            fSeconds = seconds;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }
}
