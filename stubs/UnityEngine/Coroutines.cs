// Unity engine stand-in: coroutines and what they can yield (WaitForSeconds, WaitForEndOfFrame, AsyncOperation).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public class AsyncOperation : YieldInstruction
    {
        bool done;

        public bool isDone
        {
            get { return done; }
        }

        public float progress
        {
            // Only 0 or 1 here; Unity also reports values in between while the operation runs.
            get { return done ? 1f : 0f; }
        }

        internal void Finish()
        {
            done = true;
        }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string methodName;
        internal bool finished;
        internal object waitFor;
        internal float resumeAt;
        internal int lastFrame;

        internal Coroutine()
        {
        }
    }

    internal static class Scheduler
    {
        static readonly List<Coroutine> running = new List<Coroutine>();

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null) return null;
            if (owner.isDestroyed || (object)owner.go == null || owner.go.isAsset || !owner.go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine { owner = owner, routine = routine, methodName = methodName };
            running.Add(c);
            Advance(c);
            return c;
        }

        static void Advance(Coroutine c)
        {
            c.lastFrame = Time.frameCount;
            bool more;
            try
            {
                more = c.routine.MoveNext();
            }
            catch (Exception e)
            {
                Player.ReportException(e);
                more = false;
            }
            if (c.finished) return;
            if (!more)
            {
                Finish(c);
                return;
            }
            c.waitFor = c.routine.Current;
            if (c.waitFor is WaitForSeconds w)
                c.resumeAt = Time.time + w.seconds;
        }

        static void Finish(Coroutine c)
        {
            c.finished = true;
            running.Remove(c);
        }

        static bool Ready(Coroutine c)
        {
            object w = c.waitFor;
            if (w == null) return true;
            if (w is WaitForSeconds) return Time.time >= c.resumeAt - 1e-5f;
            if (w is WaitForEndOfFrame) return false;
            if (w is Coroutine n) return n.finished;
            if (w is AsyncOperation op) return op.isDone;
            if (w is WWW www) return www.isDone;
            return true;
        }

        // After Update. A coroutine resumes at most once per frame, except that one waiting on a
        // nested coroutine resumes in the same frame the nested one ends.
        internal static void ResumeFrame()
        {
            int frame = Time.frameCount;
            for (int pass = 0; pass < 100; pass++)
            {
                bool again = false;
                foreach (Coroutine c in running.ToArray())
                {
                    if (c.finished) continue;
                    bool nested = c.waitFor is Coroutine;
                    if (c.lastFrame >= frame && !nested) continue;
                    if (!Ready(c)) continue;
                    Advance(c);
                    again |= !c.finished && c.waitFor is Coroutine;
                    again |= c.finished;
                }
                if (!again) break;
            }
        }

        internal static void ResumeEndOfFrame()
        {
            foreach (Coroutine c in running.ToArray())
                if (!c.finished && c.waitFor is WaitForEndOfFrame)
                    Advance(c);
        }

        internal static void StopAll(MonoBehaviour owner)
        {
            foreach (Coroutine c in running.ToArray())
                if (ReferenceEquals(c.owner, owner)) Finish(c);
        }

        internal static void StopByName(MonoBehaviour owner, string methodName)
        {
            foreach (Coroutine c in running.ToArray())
                if (ReferenceEquals(c.owner, owner) && c.methodName == methodName) Finish(c);
        }

        internal static void Clear()
        {
            foreach (Coroutine c in running) c.finished = true;
            running.Clear();
        }
    }
}
