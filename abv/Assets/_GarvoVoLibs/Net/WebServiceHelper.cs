using System;
using System.Linq;
using System.Text;
using _GarvoVoLibs;
using BestHTTP;
using garvoVo.Logic.Base.garvoVoMessaging;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using Promises;

// REST client of the game server; also carries the posts of the hubs and the push feed.
public class WebServiceHelper : zfMonoBehaviourSingleton<WebServiceHelper>
{
    public static readonly JsonSerializerSettings JsonSettings = new JsonSerializerSettings
    {
        TypeNameHandling = TypeNameHandling.Auto,
        SerializationBinder = new LibraryTypesBinder(),
        Converters = { new SmallGuidConverter() }
    };

    public string BaseUrl;

    public string BaseUrlContent
    {
        get { return BaseUrl + "content/"; }
    }

    public Promise<ApiCallResult<TReply>> ApiCall<TReply, TCommand>(TCommand command)
    {
        var def = new Deferred<ApiCallResult<TReply>>();
        Post(BaseUrl + "api/" + typeof(TCommand).Name, JsonConvert.SerializeObject(command, JsonSettings),
            text => def.Resolve(new ApiCallResult<TReply> { Reply = JsonConvert.DeserializeObject<TReply>(text, JsonSettings) }),
            error => def.Reject(new ApiCallResult<TReply> { ClientError = error }));
        return def.Promise();
    }

    public void Post(string url, string json, Action<string> done, Action<string> fail)
    {
        var request = new HTTPRequest(new Uri(url), HTTPMethods.Post, (req, resp) =>
        {
            if (req.State != HTTPRequestStates.Finished)
            {
                fail(req.State.ToString());
            }
            else if (!resp.IsSuccess)
            {
                fail(resp.DataAsText == "" ? "HTTP " + resp.StatusCode : resp.DataAsText);
            }
            else
            {
                done(resp.DataAsText);
            }
        });
        request.RawData = Encoding.UTF8.GetBytes(json);
        if (garvoVoIdentityManager._.Token != null)
        {
            request.AddHeader("Authorization", "Bearer " + garvoVoIdentityManager._.Token);
        }
        request.Send();
    }
}

public class ApiCallResult<T>
{
    public T Reply { get; set; }

    public string ClientError { get; set; }
}

// A "$type" in a message may only name a type of the shared library.
public class LibraryTypesBinder : DefaultSerializationBinder
{
    public override Type BindToType(string assemblyName, string typeName)
    {
        var library = typeof(garvoVoMessageBase).Assembly;
        var type = assemblyName == library.GetName().Name ? base.BindToType(assemblyName, typeName) : null;
        if (type == null || type.GetGenericArguments().Any(argument => argument.Assembly != library))
        {
            throw new JsonSerializationException("Type not allowed: " + typeName + ", " + assemblyName);
        }
        return type;
    }
}
