// Stand-in for the Unity engine: static services (Input, GUI, Screen, Application, Debug, Time, Random, PlayerPrefs, Resources) and attributes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public enum KeyCode
    {
        Tab = 9,
        RightShift = 303,
        LeftShift = 304
    }

    public enum RuntimePlatform
    {
        WindowsPlayer = 2,
        WindowsEditor = 7,
        LinuxPlayer = 13
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key)
        {
            return EngineHost.keys.Contains(key);
        }

        public static bool GetKey(KeyCode key)
        {
            return EngineHost.keys.Contains(key);
        }
    }

    public static class GUI
    {
        public static bool Button(Rect position, string text)
        {
            return EngineHost.buttons.Contains(text);
        }
    }

    public static class Screen
    {
        public static int width { get; internal set; } = 1280;

        public static int height { get; internal set; } = 720;
    }

    public static class Application
    {
        public static RuntimePlatform platform
        {
            get { return RuntimePlatform.LinuxPlayer; }
        }

        public static void Quit()
        {
            EngineHost.QuitRequested = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            Console.Error.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }

        public static float time { get; internal set; }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            return values.TryGetValue(key, out var value) && value is int i ? i : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
            Write();
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return values.TryGetValue(key, out var value) && value is string s ? s : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
            Write();
        }

        public static bool HasKey(string key)
        {
            return values.ContainsKey(key);
        }

        public static void DeleteKey(string key)
        {
            values.Remove(key);
            Write();
        }

        // kept in the host's file when it names one, else in memory only
        internal static void Read()
        {
            values.Clear();
            if (EngineHost.PlayerPrefsFile != null && File.Exists(EngineHost.PlayerPrefsFile))
            {
                foreach (var entry in JsonDocument.Parse(File.ReadAllText(EngineHost.PlayerPrefsFile)).RootElement.EnumerateObject())
                {
                    values[entry.Name] = entry.Value.ValueKind == JsonValueKind.Number ? entry.Value.GetInt32() : (object)entry.Value.GetString();
                }
            }
        }

        static void Write()
        {
            if (EngineHost.PlayerPrefsFile != null)
            {
                File.WriteAllText(EngineHost.PlayerPrefsFile, JsonSerializer.Serialize(values));
            }
        }
    }

    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            var file = Path.Combine(EngineHost.ResourcesFolder ?? "", path + ".png");
            if (EngineHost.ResourcesFolder == null || !typeof(T).IsAssignableFrom(typeof(Texture2D)) || !File.Exists(file))
            {
                return null;
            }
            var texture = new Texture2D(2, 2) { name = path };
            return texture.LoadImage(File.ReadAllBytes(file)) ? (T)(Object)texture : null;
        }

        public static AsyncOperation UnloadUnusedAssets()
        {
            return new AsyncOperation();
        }
    }

    public class AsyncOperation
    {
    }

    public sealed class SerializeField : Attribute
    {
    }

    public sealed class HideInInspector : Attribute
    {
    }

    public sealed class ContextMenu : Attribute
    {
        public ContextMenu(string itemName)
        {
        }
    }

    public sealed class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent)
        {
        }
    }
}
