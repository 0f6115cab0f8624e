// Stand-in for the Unity engine (not Unity itself): MonoBehaviour and a player loop in simulated time.
// Frames are a fixed 1/60 s: Start once before a behaviour's first frame, Update every frame, then the coroutines that are due.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        // Runs the named IEnumerator method of this behaviour up to its first yield, and keeps it going.
        public void StartCoroutine(string methodName)
        {
            IEnumerator routine = (IEnumerator)PlayerLoop.Find(this, methodName).Invoke(this, null);
            PlayerLoop.Step(new PlayerLoop.Coroutine { owner = this, name = methodName, routine = routine });
        }

        // Ends the coroutines started under that name on this behaviour.
        public void StopCoroutine(string methodName)
        {
            foreach (PlayerLoop.Coroutine coroutine in PlayerLoop.coroutines)
            {
                if (coroutine.owner == this && coroutine.name == methodName)
                {
                    coroutine.stopped = true;
                }
            }
        }
    }

    public class WaitForSeconds
    {
        public float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Time
    {
        public static float deltaTime = 1f / 60f;
    }

    // Not a Unity API: what the engine does between frames, run by whoever plays Unity's part.
    public static class PlayerLoop
    {
        public class Coroutine
        {
            public MonoBehaviour owner;
            public string name;
            public IEnumerator routine;
            public double dueFrame;
            public bool stopped;
        }

        public static List<Coroutine> coroutines = new List<Coroutine>();
        private static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        private static List<MonoBehaviour> notStarted = new List<MonoBehaviour>();
        private static long frame;

        // Empties the scene, as loading a new one does.
        public static void Clear()
        {
            coroutines.Clear();
            behaviours.Clear();
            notStarted.Clear();
            frame = 0;
        }

        public static void Add(MonoBehaviour behaviour)
        {
            behaviours.Add(behaviour);
            notStarted.Add(behaviour);
            Call(behaviour, "Awake");
        }

        // Runs the player loop for that many seconds of simulated time.
        public static void Run(float seconds)
        {
            long frames = (long)System.Math.Round(seconds * 60.0);
            for (long n = 0; n < frames; n++)
            {
                frame++;
                List<MonoBehaviour> starting = new List<MonoBehaviour>(notStarted);
                notStarted.Clear();
                foreach (MonoBehaviour behaviour in starting)
                {
                    Call(behaviour, "Start");
                }
                foreach (MonoBehaviour behaviour in behaviours.ToArray())
                {
                    Call(behaviour, "Update");
                }
                foreach (Coroutine coroutine in coroutines.ToArray())
                {
                    if (!coroutine.stopped && coroutine.dueFrame <= frame)
                    {
                        coroutines.Remove(coroutine);
                        Step(coroutine);
                    }
                }
                coroutines.RemoveAll(coroutine => coroutine.stopped);
            }
        }

        public static void Step(Coroutine coroutine)
        {
            if (!coroutine.routine.MoveNext() || coroutine.stopped)
            {
                return;
            }
            WaitForSeconds wait = coroutine.routine.Current as WaitForSeconds;
            // A WaitForSeconds resumes on the first frame at or past its time; anything else, the next frame.
            coroutine.dueFrame = wait == null ? frame + 1 : System.Math.Max(frame + 1, System.Math.Ceiling(frame + wait.seconds * 60.0 - 1e-6));
            coroutines.Add(coroutine);
        }

        public static MethodInfo Find(MonoBehaviour behaviour, string methodName)
        {
            return behaviour.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        private static void Call(MonoBehaviour behaviour, string methodName)
        {
            MethodInfo method = Find(behaviour, methodName);
            if (method != null && method.GetParameters().Length == 0)
            {
                method.Invoke(behaviour, null);
            }
        }
    }
}
