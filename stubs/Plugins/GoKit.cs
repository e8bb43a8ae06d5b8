// Replacement for GoKit (prime31): tweens of material colours and of properties or fields, advanced each frame.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum GoEaseType
{
    Linear,
    QuadInOut
}

public enum GoTweenState
{
    Running,
    Paused,
    Complete,
    Destroyed
}

public static class Go
{
    private static readonly List<AbstractGoTween> tweens = new List<AbstractGoTween>();

    public static int RunningCount
    {
        get { return tweens.Count; }
    }

    public static GoTween to(object target, float duration, GoTweenConfig config)
    {
        PluginLoop.Ensure();
        var tween = new GoTween(target, duration, config);
        tweens.Add(tween);
        return tween;
    }

    internal static void Tick(float dt)
    {
        foreach (var tween in tweens.ToArray())
        {
            tween.Tick(dt);
        }
    }

    internal static void Remove(AbstractGoTween tween)
    {
        tweens.Remove(tween);
    }

    internal static void Clear()
    {
        tweens.Clear();
    }
}

public class GoTweenConfig
{
    internal readonly List<Func<object, Action<float>>> Properties = new List<Func<object, Action<float>>>();
    internal GoEaseType EaseType;
    internal Action<AbstractGoTween> OnComplete;

    public GoTweenConfig materialColor(Color endValue, string propertyName)
    {
        Properties.Add(target =>
        {
            var material = (Material)target;
            var start = material.GetColor(propertyName);
            return t => material.SetColor(propertyName, Color.LerpUnclamped(start, endValue, t));
        });
        return this;
    }

    public GoTweenConfig localRotation(Quaternion endValue, bool isRelative)
    {
        return Member("localRotation", endValue, isRelative, (a, b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
            a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z), Quaternion.LerpUnclamped);
    }

    public GoTweenConfig localPosition(Vector3 endValue, bool isRelative)
    {
        return Member("localPosition", endValue, isRelative, (a, b) => a + b, Vector3.LerpUnclamped);
    }

    public GoTweenConfig position(Vector3 endValue, bool isRelative)
    {
        return Member("position", endValue, isRelative, (a, b) => a + b, Vector3.LerpUnclamped);
    }

    public GoTweenConfig vector3Prop(string propertyName, Vector3 endValue, bool isRelative)
    {
        return Member(propertyName, endValue, isRelative, (a, b) => a + b, Vector3.LerpUnclamped);
    }

    public GoTweenConfig vector2Prop(string propertyName, Vector2 endValue, bool isRelative)
    {
        return Member(propertyName, endValue, isRelative, (a, b) => a + b, Vector2.LerpUnclamped);
    }

    public GoTweenConfig floatProp(string propertyName, float endValue, bool isRelative)
    {
        return Member(propertyName, endValue, isRelative, (a, b) => a + b, (a, b, t) => a + (b - a) * t);
    }

    public GoTweenConfig setEaseType(GoEaseType easeType)
    {
        EaseType = easeType;
        return this;
    }

    public GoTweenConfig onComplete(Action<AbstractGoTween> onComplete)
    {
        OnComplete = onComplete;
        return this;
    }

    private GoTweenConfig Member<T>(string name, T endValue, bool isRelative, Func<T, T, T> add, Func<T, T, float, T> lerp)
    {
        Properties.Add(target =>
        {
            var property = target.GetType().GetProperty(name);
            var field = property == null ? target.GetType().GetField(name) : null;
            var start = (T)(property != null ? property.GetValue(target) : field.GetValue(target));
            var end = isRelative ? add(start, endValue) : endValue;
            return t =>
            {
                object value = lerp(start, end, t);
                if (property != null)
                {
                    property.SetValue(target, value);
                }
                else
                {
                    field.SetValue(target, value);
                }
            };
        });
        return this;
    }
}

public abstract class AbstractGoTween
{
    private readonly object target;
    private readonly float duration;
    private readonly GoTweenConfig config;
    private readonly List<Action<float>> setters = new List<Action<float>>();
    private float elapsed;

    protected AbstractGoTween(object target, float duration, GoTweenConfig config)
    {
        this.target = target;
        this.duration = duration;
        this.config = config;
        foreach (var property in config.Properties)
        {
            setters.Add(property(target));
        }
    }

    public GoTweenState state { get; private set; }

    public void complete()
    {
        if (state == GoTweenState.Complete || state == GoTweenState.Destroyed)
        {
            return;
        }
        Apply(1);
        Stop(GoTweenState.Complete);
        if (config.OnComplete != null)
        {
            config.OnComplete(this);
        }
    }

    public void pause()
    {
        if (state == GoTweenState.Running)
        {
            Stop(GoTweenState.Paused);
        }
    }

    public void destroy()
    {
        Stop(GoTweenState.Destroyed);
    }

    internal void Tick(float dt)
    {
        if (target is UnityEngine.Object o && o == null)
        {
            destroy();
            return;
        }
        elapsed += dt;
        if (elapsed >= duration)
        {
            complete();
            return;
        }
        float t = elapsed / duration;
        Apply(config.EaseType == GoEaseType.QuadInOut ? (t < .5f ? 2 * t * t : 1 - 2 * (1 - t) * (1 - t)) : t);
    }

    private void Apply(float t)
    {
        foreach (var setter in setters)
        {
            setter(t);
        }
    }

    private void Stop(GoTweenState newState)
    {
        state = newState;
        Go.Remove(this);
    }
}

public class GoTween : AbstractGoTween
{
    internal GoTween(object target, float duration, GoTweenConfig config) : base(target, duration, config)
    {
    }
}
