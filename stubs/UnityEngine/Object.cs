// Stand-in for the Unity engine: its objects, components and messages, written from the calls of
// src/ and the start. Not the engine; just enough of it for the scripts to run.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
    public class Object {
        public string name;
        internal bool destroyed;

        internal virtual bool alive => !destroyed;

        // False for null and for destroyed objects, as in the engine.
        public static implicit operator bool(Object o) => o is not null && o.alive;

        // The object leaves the scene at the end of the frame.
        public static void Destroy(Object o) => PlayerLoop.doomed.Add(o);
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class GameObject : Object {
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf;

        public GameObject(string name) {
            this.name = name;
            transform = AddComponent<Transform>();
            PlayerLoop.objects.Add(this);
        }

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new() {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        // Calls the method, public or not, on each MonoBehaviour of this object.
        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) {
            bool received = false;
            foreach (var b in components.OfType<MonoBehaviour>().ToList()) {
                var m = b.GetType().GetMethod(methodName, PlayerLoop.flags);
                if (m == null) continue;
                received = true;
                PlayerLoop.Invoke(b, m, m.GetParameters().Length == 0 ? null : new[] { value });
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
                MonoBehaviour.print("SendMessage " + methodName + " has no receiver!");
        }
    }

    public class Component : Object {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        internal override bool alive => !destroyed && gameObject;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component {
        public bool enabled = true;
        public bool isActiveAndEnabled => enabled && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour {
        internal bool started;

        // The engine's log: a line to standard error.
        public static void print(object message) => Console.Error.WriteLine(message);

        // Runs to the first yield at once, then one step a frame.
        public void StartCoroutine(IEnumerator routine) {
            if (routine.MoveNext()) PlayerLoop.routines.Add((this, routine));
        }
    }
}
