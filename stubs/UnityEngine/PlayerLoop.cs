// Stand-in for the Unity engine: its frame loop and the scene's objects. The start (host/) calls
// Frame once for each frame; what it passes as input runs after Start and before Update.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine {
    public static class PlayerLoop {
        internal const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(MonoBehaviour owner, IEnumerator routine)> routines = new List<(MonoBehaviour, IEnumerator)>();
        internal static readonly List<Object> doomed = new List<Object>();

        public static void Frame(Action input) {
            // A coroutine started in this frame takes its next step in the next frame.
            var due = routines.ToList();
            // Start once for each enabled behaviour of an active object, including those that an
            // earlier Start turns on.
            for (bool again = true; again;) {
                again = false;
                foreach (var b in Behaviours().Where(b => !b.started && b.isActiveAndEnabled)) {
                    b.started = again = true;
                    Call(b, "Start");
                }
            }
            input?.Invoke();
            foreach (var b in Behaviours().Where(b => b.started && b.isActiveAndEnabled))
                Call(b, "Update");
            foreach (var r in due)
                if (!r.owner || !r.routine.MoveNext()) routines.Remove(r);
            Input.released.Clear();
            foreach (var o in doomed) {
                o.destroyed = true;
                if (o is GameObject g) objects.Remove(g);
            }
            doomed.Clear();
            if (SceneManager.pending >= 0) Load();
        }

        // Destroys the current scene's objects, then the start builds the new scene.
        static void Load() {
            foreach (var o in objects) o.destroyed = true;
            objects.Clear();
            routines.Clear();
            SceneManager.Loaded();
        }

        static List<MonoBehaviour> Behaviours() => objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();

        static void Call(MonoBehaviour b, string method) {
            var m = b.GetType().GetMethod(method, flags, Type.EmptyTypes);
            if (m != null) Invoke(b, m, null);
        }

        // An exception in a script is logged and the frame goes on, as in the engine.
        internal static void Invoke(MonoBehaviour b, MethodInfo m, object[] args) {
            try {
                m.Invoke(b, args);
            } catch (Exception e) {
                MonoBehaviour.print((e.InnerException ?? e).GetType().Name + ": " + (e.InnerException ?? e).Message);
            }
        }
    }
}
