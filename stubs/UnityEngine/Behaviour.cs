// Stand-in for the Unity engine, not the engine: scripts, coroutines and keyboard input.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class MonoBehaviour : Component
    {
        internal bool started;
        readonly List<Coroutine> coroutines = new List<Coroutine>();

        /// <summary>Runs the routine up to its first yield now, and on from there in later frames.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine(routine);
            coroutines.Add(c);
            c.Step();
            return c;
        }

        public Coroutine StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Engine.Call(this, methodName));

        public Coroutine StartCoroutine(string methodName, object value) => StartCoroutine((IEnumerator)Engine.Call(this, methodName, value));

        internal void StepCoroutines()
        {
            foreach (var c in coroutines.ToArray())
            {
                if (c.Due)
                {
                    c.Step();
                }
            }
            coroutines.RemoveAll(c => c.done);
        }
    }

    public sealed class Coroutine
    {
        readonly IEnumerator routine;
        double resumeTime;
        int resumeFrame;
        internal bool done;

        internal Coroutine(IEnumerator routine)
        {
            this.routine = routine;
            done = routine == null;
        }

        /// <summary>
        /// After yield return null it goes on in the next frame, after WaitForSeconds once that
        /// much game time has passed.
        /// </summary>
        internal bool Due => !done && Engine.frame >= resumeFrame && Engine.time >= resumeTime - 1e-6;

        internal void Step()
        {
            if (done)
            {
                return;
            }
            try
            {
                done = !routine.MoveNext();
            }
            catch (System.Exception e)
            {
                Engine.Report(e);
                done = true;
            }
            resumeFrame = Engine.frame + 1;
            resumeTime = Engine.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0);
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public enum KeyCode
    {
        None, A, D, S, W, Space, UpArrow, LeftArrow, RightArrow
    }

    /// <summary>The keys that the host holds in this frame and in the one before.</summary>
    public static class Input
    {
        static HashSet<KeyCode> now = new HashSet<KeyCode>(), before = new HashSet<KeyCode>();

        internal static void Step(IEnumerable<KeyCode> held)
        {
            before = now;
            now = new HashSet<KeyCode>(held);
        }

        public static bool anyKey => now.Count > 0;

        public static bool GetKey(KeyCode key) => now.Contains(key);

        public static bool GetKeyDown(KeyCode key) => now.Contains(key) && !before.Contains(key);

        public static bool GetKeyUp(KeyCode key) => !now.Contains(key) && before.Contains(key);

        /// <summary>-1, 0 or 1 from the arrows and A/D.</summary>
        public static float GetAxis(string axisName) =>
            (GetKey(KeyCode.RightArrow) || GetKey(KeyCode.D) ? 1 : 0) - (GetKey(KeyCode.LeftArrow) || GetKey(KeyCode.A) ? 1 : 0);
    }
}
