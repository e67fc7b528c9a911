// Stand-in for Unity's player loop: the frame that the engine runs on the behaviours of a scene, and
// the messages it sends them. The start in example/ drives it and builds the scenes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public float wait;
        }

        /// <summary>Unity sends its messages to private methods too.</summary>
        public const BindingFlags Messages = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>The objects of the loaded scene.</summary>
        public static List<GameObject> objects = new List<GameObject>();
        /// <summary>Builds a scene's objects by its name, as a scene file would.</summary>
        public static Action<string> build;
        static List<Routine> routines = new List<Routine>();
        static HashSet<KeyCode> pressed = new HashSet<KeyCode>();

        /// <summary>The key is down in the next frame only.</summary>
        public static void Press(KeyCode key) { pressed.Add(key); }

        static List<MonoBehaviour> Behaviours()
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        }

        /// <summary>
        /// Sends a message to every behaviour of the scene's active objects that has that method, and
        /// starts it as a coroutine when it returns IEnumerator. Returns how many got it.
        /// </summary>
        public static int Send(string message, BindingFlags flags, params object[] args)
        {
            return Behaviours().Count(behaviour => Send(behaviour, message, flags, args));
        }

        static bool Send(MonoBehaviour behaviour, string message, BindingFlags flags, params object[] args)
        {
            var method = behaviour.GetType().GetMethod(message, flags | BindingFlags.Instance);
            if (method == null || method.GetParameters().Length != args.Length)
                return false;
            if (method.Invoke(behaviour, args) is IEnumerator steps)
                behaviour.StartCoroutine(steps);
            return true;
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
        {
            var routine = new Routine { owner = owner, steps = steps };
            routines.Add(routine);
            Next(routine);
        }

        static void Next(Routine routine)
        {
            if (routine.steps.MoveNext())
                routine.wait = (routine.steps.Current as WaitForSeconds)?.seconds ?? 0;
            else
                routines.Remove(routine);
        }

        /// <summary>
        /// Runs one frame of that many seconds: Main and Start once, Update, the coroutines, OnGUI,
        /// then a pending level load. Returns whether a scene was loaded.
        /// </summary>
        public static bool Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            Input.down = pressed;
            pressed = new HashSet<KeyCode>();
            foreach (var behaviour in Behaviours().Where(b => !b.started))
            {
                behaviour.started = true;
                Send(behaviour, "Main", Messages);
                Send(behaviour, "Start", Messages);
            }
            Send("Update", Messages);
            foreach (var routine in routines.ToList())
            {
                if (!objects.Contains(routine.owner.gameObject))
                    routines.Remove(routine);
                else if ((routine.wait -= Time.deltaTime) <= 0)
                    Next(routine);
            }
            GUI.labels.Clear();
            Send("OnGUI", Messages);
            Input.down.Clear();
            if (Application.pending == null)
                return false;
            objects.Clear();
            routines.Clear();
            Application.loadedLevelName = Application.pending;
            Application.pending = null;
            build(Application.loadedLevelName);
            return true;
        }
    }
}
