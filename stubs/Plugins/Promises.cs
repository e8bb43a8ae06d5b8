// Replacement for the Promises asset (c-promises): jQuery-style deferreds; callbacks added after settling run at once.
using System;
using System.Collections.Generic;

namespace Promises
{
    public interface Promise
    {
        Promise Done(Action callback);
        Promise Fail(Action callback);
        Promise Always(Action callback);
    }

    public interface Promise<T> : Promise
    {
        Promise<T> Done(Action<T> callback);
        Promise<T> Fail(Action<T> callback);
        new Promise<T> Done(Action callback);
        new Promise<T> Fail(Action callback);
        new Promise<T> Always(Action callback);
    }

    public class Deferred<T> : Promise<T>
    {
        private const int Resolved = 1, Rejected = 2, Settled = 3;
        private readonly List<KeyValuePair<int, Action<T>>> callbacks = new List<KeyValuePair<int, Action<T>>>();
        private int state;
        private T value;

        public Promise<T> Promise()
        {
            return this;
        }

        public void Resolve(T value)
        {
            Settle(Resolved, value);
        }

        public void Reject(T value)
        {
            Settle(Rejected, value);
        }

        public void Reject()
        {
            Settle(Rejected, default(T));
        }

        public Promise<T> Done(Action<T> callback)
        {
            return Add(Resolved, callback);
        }

        public Promise<T> Done(Action callback)
        {
            return Add(Resolved, v => callback());
        }

        public Promise<T> Fail(Action<T> callback)
        {
            return Add(Rejected, callback);
        }

        public Promise<T> Fail(Action callback)
        {
            return Add(Rejected, v => callback());
        }

        public Promise<T> Always(Action callback)
        {
            return Add(Settled, v => callback());
        }

        Promise Promise.Done(Action callback)
        {
            return Done(callback);
        }

        Promise Promise.Fail(Action callback)
        {
            return Fail(callback);
        }

        Promise Promise.Always(Action callback)
        {
            return Always(callback);
        }

        private Promise<T> Add(int when, Action<T> callback)
        {
            if (state == 0)
            {
                callbacks.Add(new KeyValuePair<int, Action<T>>(when, callback));
            }
            else if ((when & state) != 0)
            {
                callback(value);
            }
            return this;
        }

        private void Settle(int newState, T newValue)
        {
            if (state != 0)
            {
                return;
            }
            state = newState;
            value = newValue;
            foreach (var callback in callbacks)
            {
                if ((callback.Key & newState) != 0)
                {
                    callback.Value(newValue);
                }
            }
            callbacks.Clear();
        }
    }

    public class Deferred : Deferred<object>
    {
        public void Resolve()
        {
            Resolve(null);
        }
    }
}
