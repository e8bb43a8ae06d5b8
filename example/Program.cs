// Starts the client as the previous scene does: waits for the server, builds the scene, loads the menu, then runs typed lines.
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.IO;
using System.Net.Http;
using System.Threading;
using UnityEngine;

namespace ABV.Example
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string url = args.Length > 0 ? args[0].TrimEnd('/') + "/" : "http://127.0.0.1:5080/";
            string device = args.Length > 1 ? args[1] : "device-anna";
            var output = Console.Out;
            Console.SetOut(Console.Error);
            if (!WaitForServer(url, 60))
            {
                output.WriteLine("no answer from " + url);
                return 1;
            }
            Directory.CreateDirectory(UnifiedIO.Directory.Root);
            EngineHost.PlayerPrefsFile = Path.Combine(UnifiedIO.Directory.Root, device + ".prefs.json");
            AbvScene.Build(url, device, Path.Combine(AppContext.BaseDirectory, "Resources"));
            Host.Load();
            var lines = new BlockingCollection<string>();
            new Thread(() =>
            {
                for (string line; (line = System.Console.In.ReadLine()) != null;)
                {
                    lines.Add(line);
                }
                lines.CompleteAdding();
            }) { IsBackground = true }.Start();
            while (!EngineHost.QuitRequested && !lines.IsCompleted)
            {
                if (lines.TryTake(out var line))
                {
                    output.WriteLine("> " + line);
                    Run(line.Trim(), output);
                }
                else
                {
                    Host.Frame();
                }
            }
            return 0;
        }

        static void Run(string line, TextWriter output)
        {
            var words = line.Split(' ', 2);
            string rest = words.Length > 1 ? words[1].Trim() : "";
            var args = rest.Split(' ', 2);
            try
            {
                switch (words[0])
                {
                    case "click": Host.Click(rest); break;
                    case "type": Host.Type(args[0], args.Length > 1 ? args[1] : ""); break;
                    case "toggle": Host.Toggle(args[0], args.Length > 1 && args[1] == "on"); break;
                    case "key": Host.Key(Enum.Parse<KeyCode>(rest, true)); break;
                    case "gui": Host.Gui(rest); break;
                    case "pause": Host.Pause(); break;
                    case "resume": Host.Resume(); break;
                    case "wait": Host.Wait(float.Parse(rest, CultureInfo.InvariantCulture)); break;
                    case "screen": Host.Screen().ForEach(output.WriteLine); break;
                    case "quit": Application.Quit(); break;
                    case "": break;
                    default: output.WriteLine("unknown command: " + line); break;
                }
            }
            catch (Exception e) when (e is ArgumentException || e is InvalidOperationException || e is FormatException)
            {
                output.WriteLine("error: " + e.Message);
            }
        }

        static bool WaitForServer(string url, int seconds)
        {
            using (var client = new HttpClient { Timeout = TimeSpan.FromSeconds(2) })
            {
                for (var end = DateTime.UtcNow.AddSeconds(seconds); DateTime.UtcNow < end; Thread.Sleep(500))
                {
                    try
                    {
                        client.GetAsync(url).Result.Dispose();
                        return true;
                    }
                    catch (AggregateException)
                    {
                    }
                }
            }
            return false;
        }
    }
}
