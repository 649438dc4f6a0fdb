// Stand-in for the engine's player loop: runs frames on a simulated clock. Awake when a component
// is added, Start before its first frame, then Update, coroutines, OnGUI and end-of-frame waits.
// This is the one entry the example and the tests call: Host.Run(seconds) or Host.Frame(dt).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Host
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        static List<KeyValuePair<float, Action>> timers = new List<KeyValuePair<float, Action>>();
        static bool endOfFrame;

        public static float time { get; private set; }
        public static int frameCount { get; private set; }

        /// <summary>Runs frames of dt seconds until the given simulated time has passed.</summary>
        public static void Run(float seconds, float dt = 0.1f)
        {
            float end = time + seconds - dt / 2;
            while (time < end) Frame(dt);
        }

        /// <summary>Runs an action at the first frame at or after the given delay, as a device's reply.</summary>
        public static void After(float seconds, Action action)
        {
            timers.Add(new KeyValuePair<float, Action>(time + seconds, action));
        }

        public static void Frame(float dt)
        {
            time += dt;
            frameCount++;
            foreach (var timer in timers.Where(t => t.Key <= time).ToList())
            {
                timers.Remove(timer);
                Guard(timer.Value);
            }
            var live = Behaviours();
            foreach (var b in live.OfType<MonoBehaviour>())
                if (!b.started && Live(b)) { b.started = true; b.Invoke("Start", null, false); }
            foreach (var b in live)
                if (Live(b))
                {
                    if (b is MonoBehaviour m) m.Invoke("Update", null, false);
                    else Guard(() => b.Tick(dt));
                }
            foreach (var co in coroutines.ToList()) if (Ready(co)) Step(co);
            GUILayout.BeginFrame();
            // Runs once per frame here, while Unity calls OnGUI at least twice per frame, for
            // layout and repaint, and again for each input event.
            foreach (var b in live.OfType<MonoBehaviour>()) if (Live(b)) b.Invoke("OnGUI", null, false);
            GUILayout.EndFrame();
            endOfFrame = true;
            foreach (var co in coroutines.ToList()) if (co.waitingOn is WaitForEndOfFrame && !co.done) Step(co);
            endOfFrame = false;
            coroutines.RemoveAll(c => c.done);
        }

        static List<Behaviour> Behaviours()
        {
            return objects.ToList().SelectMany(o => o.components.OfType<Behaviour>().ToList()).ToList();
        }

        static bool Live(Behaviour b)
        {
            return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy &&
                   (!(b is MonoBehaviour m) || m.awoken);
        }

        static bool Ready(Coroutine co)
        {
            if (co.done) return false;
            switch (co.waitingOn)
            {
                case WaitForSeconds w: return time >= w.until;
                case Coroutine other: return other.done;
                case WaitForEndOfFrame _: return false;
                case int frame: return frameCount > frame;
                default: return true;
            }
        }

        static void Guard(Action action)
        {
            try { action(); }
            catch (Exception e) { Debug.LogException(e); }
        }

        /// <summary>Advances a coroutine until it waits; nested IEnumerators (WWW, requests) run inside it.</summary>
        internal static void Step(Coroutine co)
        {
            while (!co.done)
            {
                // Only destruction ends a coroutine here; Unity also stops it when its object is
                // deactivated.
                if (co.owner.destroyed || co.owner.gameObject == null || co.owner.gameObject.destroyed) { co.done = true; return; }
                IEnumerator top = co.stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); co.done = true; return; }
                if (!moved)
                {
                    co.stack.Pop();
                    if (co.stack.Count == 0) co.done = true;
                    continue;
                }
                object current = top.Current;
                if (current is IEnumerator nested)
                {
                    co.stack.Push(nested);
                    continue;
                }
                if (current is WaitForSeconds w) w.until = time + w.seconds;
                co.waitingOn = current is YieldInstruction ? current : (object)frameCount;
                if (current is WaitForEndOfFrame && endOfFrame) co.waitingOn = frameCount;
                return;
            }
        }
    }

    public class YieldInstruction { }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds, until;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>A yield that holds its coroutine while keepWaiting is true.</summary>
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public void Reset() { }
    }

    public class AsyncOperation : CustomYieldInstruction
    {
        /// <summary>
        /// Always reports done here, while Unity's AsyncOperation stays unfinished until its work
        /// completes.
        /// </summary>
        public virtual bool isDone { get { return true; } }
        public override bool keepWaiting { get { return !isDone; } }
    }
}
