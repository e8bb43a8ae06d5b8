using System;
using garvoVo.BaseLogic.garvoVoMessaging.Signals;
using Newtonsoft.Json;
using Promises;

// Connection to the server's hubs: each hub call posts the packed signal and unpacks the reply signal, one call at a time in order.
public class SRManager : zfMonoBehaviourSingleton<SRManager>
{
    private string uri;
    private Deferred busy;

    public bool IsOnline
    {
        get { return garvoVoIdentityManager._.CheckAccessTokenValid(); }
    }

    public void SetUri(string newUri)
    {
        uri = newUri;
    }

    public Promise<object> Connect()
    {
        var def = new Deferred();
        garvoVoIdentityManager._.RegisterOrLogin()
            .Done(() => LPManager._.Login().Done(() => def.Resolve()).Fail(() => def.Reject()))
            .Fail(() => def.Reject());
        return def.Promise();
    }

    public Promise<TReply> Call<TReply, TSignal>(string hub, string method, TSignal signal)
        where TReply : garvoVoBaseSignal<TReply>, new()
        where TSignal : garvoVoBaseSignal<TSignal>, new()
    {
        var settings = WebServiceHelper.JsonSettings;
        var def = new Deferred<TReply>();
        var body = JsonConvert.SerializeObject(signal.Pack(s => JsonConvert.SerializeObject(s, settings)), settings);
        var url = (uri ?? WebServiceHelper._.BaseUrl) + "hubs/" + hub + "/" + method;
        var previous = busy;
        var current = busy = new Deferred();
        Action send = () => garvoVoIdentityManager._.RegisterOrLogin().Always(() => WebServiceHelper._.Post(url, body, text =>
        {
            current.Resolve();
            var reply = JsonConvert.DeserializeObject<TReply>(text, settings).Unpack(json => JsonConvert.DeserializeObject<TReply>(json, settings));
            if (reply.Error != null)
            {
                def.Reject(reply);
            }
            else
            {
                def.Resolve(reply);
            }
        }, error =>
        {
            current.Resolve();
            def.Reject(new TReply { Error = error });
        }));
        if (previous == null)
        {
            send();
        }
        else
        {
            previous.Always(send);
        }
        return def.Promise();
    }
}
