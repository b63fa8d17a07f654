// Stand-in for the Unity engine, not Unity's code: the engine's own part, which the player and
// the tests drive. Scenes are registered by name; a frame starts new behaviours, updates them,
// resumes due coroutines, then destroys and loads what the frame asked for; game time advances
// by a fixed step.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float Step = 0.02f;

        /// <summary>Each scene's name, with the method that builds its objects.</summary>
        public static readonly Dictionary<string, System.Action> Scenes = new Dictionary<string, System.Action>();

        /// <summary>The scene's objects in order; prefabs are not among them.</summary>
        public static readonly List<GameObject> Objects = new List<GameObject>();

        public static bool QuitCalled;

        internal static int frame, loadFrame;
        internal static string levelToLoad;
        internal static KeyCode? heldKey;
        internal static bool mouseDown;
        internal static readonly List<Object> destroyed = new List<Object>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine, float due)> routines = new List<(MonoBehaviour, IEnumerator, float)>();

        public static void Load(string scene)
        {
            levelToLoad = null;
            Objects.Clear();
            routines.Clear();
            destroyed.Clear();
            loadFrame = frame;
            System.Console.WriteLine("scene: " + scene);
            Scenes[scene]();
        }

        /// <summary>Keeps an object and its children aside as a prefab: never started, updated or found, only cloned.</summary>
        public static void SetAside(GameObject gameObject)
        {
            Objects.Remove(gameObject);
            foreach (var child in gameObject.transform.children) SetAside(child.gameObject);
        }

        public static void Frame()
        {
            for (var i = 0; i < Objects.Count; i++)
            {
                foreach (var behaviour in Behaviours(Objects[i]).Where(b => !b.started))
                {
                    behaviour.started = true;
                    if (Call(behaviour, "Start") is IEnumerator routine) Resume(behaviour, routine);
                }
            }
            foreach (var gameObject in Objects.ToList())
            {
                foreach (var behaviour in Behaviours(gameObject).Where(b => b.started)) Call(behaviour, "Update");
            }
            foreach (var due in routines.Where(r => Time.time >= r.due).ToList())
            {
                routines.Remove(due);
                Resume(due.owner, due.routine);
            }
            foreach (var obj in destroyed)
            {
                if (obj is GameObject gameObject) SetAside(gameObject);
                else ((Component)obj).gameObject.components.Remove((Component)obj);
            }
            destroyed.Clear();
            routines.RemoveAll(r => !Alive(r.owner));
            frame++;
            if (levelToLoad != null) Load(levelToLoad);
        }

        public static void Run(float seconds)
        {
            for (var i = 0; i < System.Math.Round(seconds / Step); i++) Frame();
        }

        /// <summary>A click on an object, or on none: OnMouseDown to its behaviours, then a frame with the button down.</summary>
        public static void Click(GameObject target)
        {
            mouseDown = true;
            if (target != null)
            {
                foreach (var behaviour in Behaviours(target)) Call(behaviour, "OnMouseDown");
            }
            Frame();
            mouseDown = false;
        }

        /// <summary>A key held for one frame.</summary>
        public static void Key(KeyCode key)
        {
            heldKey = key;
            Frame();
            heldKey = null;
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext()) routines.Add((owner, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? Step)));
        }

        static bool Alive(MonoBehaviour behaviour)
        {
            return Objects.Contains(behaviour.gameObject) && behaviour.gameObject.components.Contains(behaviour);
        }

        static List<MonoBehaviour> Behaviours(GameObject gameObject)
        {
            return gameObject.components.OfType<MonoBehaviour>().ToList();
        }

        static object Call(MonoBehaviour behaviour, string method)
        {
            return behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, null);
        }
    }
}
