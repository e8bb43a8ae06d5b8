using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using ABV.Example;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the server stand-in once on a free loopback port; each test builds the scene anew and loads the menu.
public class ClientFixture
{
    public const string Anna = "11111111-1111-1111-1111-111111111111";
    public const string Ben = "22222222-2222-2222-2222-222222222222";
    public const string Clara = "33333333-3333-3333-3333-333333333333";

    public static readonly string Url;
    private static readonly HttpClient Http = new HttpClient();

    static ClientFixture()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        Url = "http://127.0.0.1:" + port + "/";
        string dir = AppContext.BaseDirectory;
        while (!File.Exists(Path.Combine(dir, "garvoVo.sln")))
        {
            dir = Path.GetDirectoryName(dir);
        }
        string data = Path.Combine(dir, "stubs", "GameServer", "data.json");
        new Thread(() => GameServer.Server.Main(new[] { data, port.ToString() })) { IsBackground = true }.Start();
        for (int i = 0; i < 100; i++)
        {
            try
            {
                Http.GetAsync(Url + "content/profilepics/abv_std.png").Result.Dispose();
                break;
            }
            catch (AggregateException)
            {
                Thread.Sleep(100);
            }
        }
    }

    public static void Start(string deviceId)
    {
        AbvScene.Build(Url, deviceId, Path.Combine(AppContext.BaseDirectory, "Resources"));
        Host.Load();
    }

    public static string Screen()
    {
        return string.Join("\n", Host.Screen());
    }

    // path of the running-games entry whose children show all the texts (a button by its name)
    public static string Entry(params string[] texts)
    {
        var lines = Host.Screen();
        return lines.Where(l => l.StartsWith("[Running/Content/") && l.EndsWith("]") && l.Count(c => c == '/') == 2).Select(l => l.Trim('[', ']'))
            .FirstOrDefault(p => texts.All(t => lines.Contains(p + "/" + t) || lines.Any(l => l.StartsWith("[" + p + "/" + t + "]"))));
    }

    public static void Push(string accountId, string messageJson)
    {
        Http.PostAsync(Url + "standin/push/" + accountId, new StringContent(messageJson, Encoding.UTF8, "application/json")).Result.EnsureSuccessStatusCode();
        Host.Wait(1.5f);
        Host.Settle();
    }
}
