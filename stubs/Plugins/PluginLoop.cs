// Replacement for the frame hooks of GoKit, Run and BestHTTP: one hidden behaviour advances them each frame.
using UnityEngine;

internal class PluginLoop : MonoBehaviour
{
    private static PluginLoop instance;

    internal static void Ensure()
    {
        if (instance == null)
        {
            var go = new GameObject("PluginLoop");
            Object.DontDestroyOnLoad(go);
            instance = go.AddComponent<PluginLoop>();
        }
    }

    private void Update()
    {
        BestHTTP.HTTPRequest.Drain();
        Run.Tick(Time.deltaTime);
        Go.Tick(Time.deltaTime);
    }

    private void OnDisable()
    {
        BestHTTP.HTTPRequest.Drop();
        Run.Clear();
        Go.Clear();
    }
}
