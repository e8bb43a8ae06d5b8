// The host's part: frames, typed operations as a person does them, and the visible screen as lines.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using BestHTTP;
using garvoVo.Logic.ABV.Model;
using UnityEngine;
using UnityEngine.UI;

namespace ABV.Example
{
    public static class Host
    {
        public const float FrameTime = 1 / 30f;

        public static void Load()
        {
            Frame();
            MenuScreenManagerBase<Game, Player, Statistics>.Instance.FullyLoaded();
            Settle();
        }

        public static void Frame()
        {
            EngineHost.Frame(FrameTime);
            Thread.Sleep(33);
        }

        public static void Settle(float maxSeconds = 10)
        {
            int quiet = 0;
            for (float t = 0; t < maxSeconds && quiet < 10; t += FrameTime)
            {
                Frame();
                quiet = HTTPRequest.Pending == 0 && Go.RunningCount == 0 ? quiet + 1 : 0;
            }
        }

        public static void Wait(float seconds)
        {
            for (float t = 0; t < seconds; t += FrameTime)
            {
                Frame();
            }
        }

        public static GameObject Find(string path)
        {
            var t = AbvScene.Root.transform;
            foreach (var part in path.Split('/'))
            {
                t = t.Cast<Transform>().FirstOrDefault(c => Name(c) == part);
                if (t == null)
                {
                    throw new ArgumentException("no object " + path);
                }
            }
            return t.gameObject;
        }

        public static void Click(string path)
        {
            Usable<Button>(path).onClick.Invoke();
            Settle();
        }

        public static void Type(string path, string text)
        {
            var field = Usable<InputField>(path);
            field.text = text;
            field.onEndEdit.Invoke(text);
            Settle();
        }

        public static void Toggle(string path, bool on)
        {
            Usable<Toggle>(path).isOn = on;
            Settle();
        }

        public static void Key(KeyCode key)
        {
            EngineHost.PressKey(key);
            Settle();
        }

        public static void Gui(string label)
        {
            EngineHost.PressGUIButton(label);
            Settle();
        }

        public static void Pause()
        {
            EngineHost.ApplicationFocus(false);
            EngineHost.ApplicationPause(true);
            Settle();
        }

        public static void Resume()
        {
            EngineHost.ApplicationPause(false);
            EngineHost.ApplicationFocus(true);
            Settle();
        }

        public static List<string> Screen()
        {
            var lines = new List<string>();
            Collect(AbvScene.Root.transform, "", lines);
            return lines;
        }

        static void Collect(Transform parent, string path, List<string> lines)
        {
            foreach (Transform t in parent)
            {
                var go = t.gameObject;
                var group = go.GetComponent<CanvasGroup>();
                if (!go.activeSelf || group != null && group.alpha == 0)
                {
                    continue;
                }
                string p = path + Name(t);
                var text = go.GetComponent<Text>();
                var selectable = go.GetComponent<Selectable>();
                var picture = go.GetComponent<RawImage>();
                string label = text != null && text.text != "" ? text.text + (text.color.Equals(Color.red) ? " (red)" : "") : null;
                if (selectable is Button && Usable(selectable))
                {
                    lines.Add("[" + p + "]" + (label == null ? "" : " " + label));
                }
                else if (selectable is Toggle toggle)
                {
                    lines.Add("toggle " + p + ": " + (toggle.isOn ? "on" : "off"));
                }
                else if (selectable is InputField field)
                {
                    lines.Add("input " + p + ": " + field.text);
                }
                else if (label != null)
                {
                    lines.Add(p + ": " + label);
                }
                else if (picture != null && picture.texture != null)
                {
                    lines.Add(p + ": <picture>");
                }
                Collect(t, p + "/", lines);
            }
        }

        static string Name(Transform t)
        {
            int n = t.parent.Cast<Transform>().TakeWhile(c => c != t).Count(c => c.name == t.name) + 1;
            return n > 1 ? t.name + "#" + n : t.name;
        }

        static T Usable<T>(string path) where T : Selectable
        {
            var selectable = Find(path).GetComponent<T>();
            if (selectable == null || !Usable(selectable))
            {
                throw new InvalidOperationException(path + " is not a visible, interactable " + typeof(T).Name);
            }
            return selectable;
        }

        static bool Usable(Selectable selectable)
        {
            for (var t = selectable.transform; t != null; t = t.parent)
            {
                var group = t.GetComponent<CanvasGroup>();
                if (!t.gameObject.activeSelf || group != null && (group.alpha == 0 || !group.blocksRaycasts || !group.interactable))
                {
                    return false;
                }
            }
            return selectable.interactable;
        }
    }
}
