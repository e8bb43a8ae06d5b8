using System;
using System.Collections.Generic;
using System.Linq;
using _GarvoVoLibs;
using garvoVo.Logic.Base.garvoVoMessaging;
using Newtonsoft.Json;
using Promises;

// Push feed: polls the server for the queued messages and hands each to the listeners of its type.
public class LPManager : zfMonoBehaviourSingleton<LPManager>
{
    private readonly Dictionary<Type, EventHandler<FeedMessageArgs>> listeners = new Dictionary<Type, EventHandler<FeedMessageArgs>>();
    private Deferred login;
    private int session;

    public Guid CurrentGameID { get; set; }

    public void AddListener(Type messageType, EventHandler<FeedMessageArgs> handler)
    {
        EventHandler<FeedMessageArgs> handlers;
        listeners.TryGetValue(messageType, out handlers);
        listeners[messageType] = handlers + handler;
    }

    public void RemoveListener(Type messageType, EventHandler<FeedMessageArgs> handler)
    {
        EventHandler<FeedMessageArgs> handlers;
        listeners.TryGetValue(messageType, out handlers);
        handlers -= handler;
        if (handlers == null)
        {
            listeners.Remove(messageType);
        }
        else
        {
            listeners[messageType] = handlers;
        }
    }

    public Promise<object> Login()
    {
        if (login == null)
        {
            login = new Deferred();
            Poll(++session, login);
        }
        return login.Promise();
    }

    public void Logout()
    {
        login = null;
        session++;
    }

    private void Poll(int current, Deferred def)
    {
        WebServiceHelper._.Post(WebServiceHelper._.BaseUrl + "lp/poll", "{}", text =>
        {
            if (current != session)
            {
                return;
            }
            Run.After(1f, () =>
            {
                if (current == session)
                {
                    Poll(current, def);
                }
            });
            def.Resolve();
            var serializer = JsonSerializer.Create(WebServiceHelper.JsonSettings);
            foreach (var json in JsonConvert.DeserializeObject<UnityJObjectPollReply>(text, WebServiceHelper.JsonSettings).Msgs)
            {
                var name = (string)json["MessageType"];
                var type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(name)).FirstOrDefault(t => t != null);
                EventHandler<FeedMessageArgs> handlers;
                if (type == null || !listeners.TryGetValue(type, out handlers))
                {
                    Db.LogWarning("No listener for " + name);
                    continue;
                }
                var message = (garvoVoMessageBase)json.ToObject(type, serializer);
                handlers(this, new FeedMessageArgs(message, message.GameId == CurrentGameID));
            }
        }, error =>
        {
            if (current == session)
            {
                Db.LogWarning("Poll failed: " + error);
                Logout();
                def.Reject();
            }
        });
    }

    public class FeedMessageArgs : EventArgs
    {
        public FeedMessageArgs(garvoVoMessageBase message, bool priority)
        {
            Message = message;
            Priority = priority;
        }

        public garvoVoMessageBase Message { get; private set; }

        public bool Priority { get; private set; }
    }
}
