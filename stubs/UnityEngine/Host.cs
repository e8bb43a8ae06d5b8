// Stand-in for the Unity engine: the player loop, driven by the host program (frames, input, screen, messages).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class EngineHost
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Object> destroys = new List<Object>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static HashSet<string> buttons = new HashSet<string>();
        internal static int frame;
        static HashSet<KeyCode> nextKeys = new HashSet<KeyCode>();
        static HashSet<string> nextButtons = new HashSet<string>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        public static string ResourcesFolder { get; set; }

        public static string PlayerPrefsFile { get; set; }

        public static bool QuitRequested { get; internal set; }

        public static IEnumerable<GameObject> RootObjects
        {
            get { return roots.ToArray(); }
        }

        public static void SetScreenSize(int width, int height)
        {
            Screen.width = width;
            Screen.height = height;
        }

        public static void PressKey(KeyCode key)
        {
            nextKeys.Add(key);
        }

        public static void PressGUIButton(string label)
        {
            nextButtons.Add(label);
        }

        public static void Frame(float deltaTime)
        {
            frame++;
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            (keys, nextKeys) = (nextKeys, keys);
            (buttons, nextButtons) = (nextButtons, buttons);
            var all = Behaviours();
            foreach (var b in all)
            {
                if (b.on && !b.started)
                {
                    b.started = true;
                    Send(b, "Start");
                }
            }
            foreach (var b in all)
            {
                if (b.on && b.started)
                {
                    Send(b, "Update");
                }
            }
            foreach (var c in coroutines.ToArray())
            {
                if (c.frame < frame)
                {
                    Step(c);
                }
            }
            foreach (var b in all)
            {
                if (b.on)
                {
                    Send(b, "OnGUI");
                }
            }
            while (destroys.Count > 0)
            {
                var o = destroys[0];
                destroys.RemoveAt(0);
                DestroyNow(o);
            }
            keys.Clear();
            buttons.Clear();
        }

        public static void ApplicationPause(bool paused)
        {
            foreach (var b in Behaviours())
            {
                Send(b, "OnApplicationPause", paused);
            }
        }

        public static void ApplicationFocus(bool focused)
        {
            foreach (var b in Behaviours())
            {
                Send(b, "OnApplicationFocus", focused);
            }
        }

        public static void Reset()
        {
            foreach (var go in roots.ToArray())
            {
                Kill(go);
            }
            roots.Clear();
            destroys.Clear();
            coroutines.Clear();
            keys.Clear();
            nextKeys.Clear();
            buttons.Clear();
            nextButtons.Clear();
            PlayerPrefs.Read();
            Selectable.allSelectables.Clear();
            EventSystem.current = null;
            Time.time = Time.deltaTime = 0;
            frame = 0;
            QuitRequested = false;
        }

        static List<MonoBehaviour> Behaviours()
        {
            var list = new List<MonoBehaviour>();
            foreach (var go in roots.ToArray())
            {
                Collect(go, list);
            }
            return list;
        }

        static void Collect(GameObject go, List<MonoBehaviour> list)
        {
            if (go.activeSelf)
            {
                list.AddRange(go.components.OfType<MonoBehaviour>());
                foreach (var child in go.transform.children)
                {
                    Collect(child.gameObject, list);
                }
            }
        }

        internal static void Sync(GameObject go)
        {
            foreach (var c in go.components.ToArray())
            {
                if (c is MonoBehaviour b)
                {
                    Sync(b);
                }
            }
            foreach (var child in go.transform.children.ToArray())
            {
                Sync(child.gameObject);
            }
        }

        internal static void Sync(MonoBehaviour b)
        {
            if (b.destroyed || b.go is null)
            {
                return;
            }
            if (!b.awoken && b.gameObject.activeInHierarchy)
            {
                b.awoken = true;
                Send(b, "Awake");
            }
            bool on = b.enabled && b.gameObject.activeInHierarchy;
            if (on != b.on && b.awoken)
            {
                b.on = on;
                Send(b, on ? "OnEnable" : "OnDisable");
            }
        }

        static void DestroyNow(Object o)
        {
            if (o.destroyed || o is Transform)
            {
                return;
            }
            if (o is GameObject go)
            {
                go.transform.Attach(null);
                roots.Remove(go);
                Kill(go);
            }
            else if (o is Component c)
            {
                c.gameObject.components.Remove(c);
                Disable(c);
            }
            o.destroyed = true;
        }

        static void Kill(GameObject go)
        {
            foreach (var child in go.transform.children.ToArray())
            {
                Kill(child.gameObject);
            }
            foreach (var c in go.components)
            {
                Disable(c);
            }
            go.destroyed = true;
        }

        static void Disable(Component c)
        {
            if (c is MonoBehaviour b && b.on)
            {
                b.on = false;
                Send(b, "OnDisable");
            }
            c.destroyed = true;
        }

        internal static void Step(Coroutine c)
        {
            if (!c.owner.destroyed && c.owner.gameObject.activeInHierarchy)
            {
                try
                {
                    while (c.stack.Count > 0)
                    {
                        var e = c.stack.Peek();
                        if (!e.MoveNext())
                        {
                            c.stack.Pop();
                        }
                        else if (e.Current is IEnumerator nested)
                        {
                            c.stack.Push(nested);
                        }
                        else
                        {
                            return;
                        }
                    }
                }
                catch (Exception ex)
                {
                    Debug.LogError(ex);
                }
            }
            coroutines.Remove(c);
        }

        static void Send(MonoBehaviour b, string message, params object[] args)
        {
            var type = b.GetType();
            if (!messages.TryGetValue((type, message), out var method))
            {
                for (var t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == message && m.GetParameters().Length == args.Length);
                }
                messages[(type, message)] = method;
            }
            try
            {
                method?.Invoke(b, args);
            }
            catch (TargetInvocationException ex)
            {
                Debug.LogError(ex.InnerException);
            }
        }
    }
}
