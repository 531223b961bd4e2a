// Stand-in for the Unity player loop. Hosts and tests drive the scripts with Runner.Frame; nothing is
// drawn. Life cycle as in Unity: Awake on activation, Start before the first Update, coroutines and
// Invoke timers after Update, destroys and a requested scene load at the end of the frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using System.Threading;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Runner
    {
        internal class Timer
        {
            internal MonoBehaviour owner;
            internal string method;
            internal float due;
            internal float rate;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Timer> invokes = new List<Timer>();
        internal static int pendingRequests;

        /// <summary>
        /// Runs one frame of deltaTime seconds.
        /// </summary>
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            List<MonoBehaviour> started = new List<MonoBehaviour>();
            for (List<MonoBehaviour> fresh = Behaviours(b => !b.started); fresh.Count > 0; fresh = Behaviours(b => !b.started))
            {
                foreach (MonoBehaviour b in fresh)
                {
                    b.started = true;
                    b.Call("Start");
                }
            }
            // Only Update runs each frame; Unity also calls FixedUpdate and LateUpdate, which this
            // stub never calls.
            foreach (MonoBehaviour b in Behaviours(b => b.started))
            {
                if (Live(b) && b.enabled && b.gameObject.activeInHierarchy)
                {
                    b.Call("Update");
                }
            }
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (!Live(c.owner))
                {
                    coroutines.Remove(c);
                }
                else if (!(c.routine.Current is WWW www && !www.isDone) && !Step(c))
                {
                    coroutines.Remove(c);
                }
            }
            foreach (Timer t in invokes.ToArray())
            {
                if (!Live(t.owner))
                {
                    invokes.Remove(t);
                }
                else if (t.due <= Time.time + 0.0001f && invokes.Contains(t))
                {
                    if (t.rate > 0)
                    {
                        t.due += t.rate;
                    }
                    else
                    {
                        invokes.Remove(t);
                    }
                    t.owner.Call(t.method);
                }
            }
            EndOfFrame();
        }

        /// <summary>
        /// Blocks until every WWW in flight has its answer, as a phone's reply comes within a few
        /// frames; gives up after timeoutMs.
        /// </summary>
        public static void WaitForRequests(int timeoutMs = 10000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            while (Volatile.Read(ref pendingRequests) > 0 && DateTime.Now < end)
            {
                Thread.Sleep(2);
            }
        }

        /// <summary>
        /// Every object, kept ones too, is destroyed (OnDestroy runs), timers and coroutines stop.
        /// </summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray())
            {
                if (go.transform.parent == null)
                {
                    DestroyNow(go);
                }
            }
            coroutines.Clear();
            invokes.Clear();
            destroyQueue.Clear();
            SceneManager.pending = null;
        }

        /// <summary>
        /// The texts of the active objects of the scene, one a line, in hierarchy order.
        /// </summary>
        public static string ScreenTexts()
        {
            StringBuilder sb = new StringBuilder();
            foreach (GameObject go in objects)
            {
                Text text = go.GetComponent<Text>();
                if (go.activeInHierarchy && text != null && text.enabled && !string.IsNullOrEmpty(text.text))
                {
                    sb.AppendLine(go.name + ": " + text.text);
                }
            }
            return sb.ToString();
        }

        internal static bool Live(Component c)
        {
            return c && !c.gameObject.destroyed;
        }

        static List<MonoBehaviour> Behaviours(Predicate<MonoBehaviour> match)
        {
            List<MonoBehaviour> found = new List<MonoBehaviour>();
            foreach (GameObject go in objects.ToArray())
            {
                if (go.destroyed || !go.activeInHierarchy)
                {
                    continue;
                }
                foreach (Component c in go.components.ToArray())
                {
                    if (c is MonoBehaviour b && !b.destroyed && b.awoken && b.enabled && match(b))
                    {
                        found.Add(b);
                    }
                }
            }
            return found;
        }

        /// <summary>
        /// Awake for every component of go and its children that is active in the scene and not yet
        /// awake.
        /// </summary>
        internal static void Wake(GameObject go)
        {
            if (go.isAsset || go.destroyed || !go.activeInHierarchy)
            {
                return;
            }
            foreach (Component c in go.components.ToArray())
            {
                // Unity calls OnEnable right after each Awake; this method calls only Awake.
                if (c is MonoBehaviour b && !b.awoken)
                {
                    b.awoken = true;
                    b.Call("Awake");
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                Wake(child.gameObject);
            }
        }

        /// <summary>
        /// Runs a coroutine to its next yield; false once it has ended or thrown.
        /// </summary>
        internal static bool Step(Coroutine c)
        {
            bool more = false;
            Guard(() => more = c.routine.MoveNext());
            return more;
        }

        internal static void Guard(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Debug.LogException(e is TargetInvocationException && e.InnerException != null ? e.InnerException : e);
            }
        }

        static void EndOfFrame()
        {
            while (destroyQueue.Count > 0)
            {
                Object target = destroyQueue[0];
                destroyQueue.RemoveAt(0);
                if (target is GameObject go)
                {
                    DestroyNow(go);
                }
                else if (target is Component c && !c.destroyed)
                {
                    if (c is MonoBehaviour b && b.awoken)
                    {
                        b.Call("OnDestroy");
                    }
                    c.destroyed = true;
                    c.gameObject.components.Remove(c);
                }
            }
            if (SceneManager.pending != null)
            {
                Scene next = SceneManager.pending.Value;
                SceneManager.pending = null;
                foreach (GameObject go in objects.ToArray())
                {
                    if (go.transform.parent == null && !go.keep)
                    {
                        DestroyNow(go);
                    }
                }
                SceneManager.active = next;
                SceneManager.Raise(next);
            }
        }

        static void DestroyNow(GameObject go)
        {
            if (go.destroyed)
            {
                return;
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                DestroyNow(child.gameObject);
            }
            foreach (Component c in go.components.ToArray())
            {
                // Only OnDestroy is called; Unity first calls OnDisable on each enabled behaviour
                // of an active object.
                if (c is MonoBehaviour b && b.awoken)
                {
                    b.Call("OnDestroy");
                }
                c.destroyed = true;
            }
            go.destroyed = true;
            objects.Remove(go);
            if (go.transform.parent != null)
            {
                go.transform.parent.children.Remove(go.transform);
            }
        }
    }
}
