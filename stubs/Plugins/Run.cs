// Replacement for the Run coroutine helper: an action after a delay, counted on the frame loop.
using System;
using System.Collections.Generic;

public class Run
{
    private static readonly List<Run> runs = new List<Run>();
    private float delay;
    private Action action;

    public static Run After(float delay, Action action)
    {
        PluginLoop.Ensure();
        var run = new Run { delay = delay, action = action };
        runs.Add(run);
        return run;
    }

    public void Abort()
    {
        runs.Remove(this);
    }

    internal static void Tick(float dt)
    {
        foreach (var run in runs.ToArray())
        {
            run.delay -= dt;
            if (run.delay <= 0 && runs.Remove(run))
            {
                run.action();
            }
        }
    }

    internal static void Clear()
    {
        runs.Clear();
    }
}
