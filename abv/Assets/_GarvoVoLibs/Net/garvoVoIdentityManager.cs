using System;
using _GarvoVoLibs;
using garvoVo.BaseLogic.garvoVoApiCommands.Replys;
using garvoVo.Logic.Base.garvoVoApiCommands;
using Promises;
using UnityEngine;

// Login of this device (the server registers an unknown one) and the access token for the server.
public class garvoVoIdentityManager : zfMonoBehaviourSingleton<garvoVoIdentityManager>
{
    public bool CreateAlwaysNewUserForTesting;
    private Deferred login;
    private DateTime validUntil;

    public string GamePrefix
    {
        get { return ParameterHolder._.Prefix; }
    }

    public Guid garvoVoId { get; private set; }

    public string Token { get; private set; }

    protected override void Awake()
    {
        base.Awake();
        Token = PlayerPrefs.GetString("Token", null);
        validUntil = new DateTime(long.Parse(PlayerPrefs.GetString("TokenValidUntil", "0")), DateTimeKind.Utc);
    }

    public bool CheckAccessTokenValid()
    {
        return Token != null && validUntil > DateTime.UtcNow;
    }

    public Promise RegisterOrLogin()
    {
        if (login == null || Token != null && !CheckAccessTokenValid())
        {
            var def = login = new Deferred();
            Token = null;
            var deviceId = PlayerPrefs.GetString("DeviceId");
            if (deviceId == "")
            {
                deviceId = Guid.NewGuid().ToString();
                PlayerPrefs.SetString("DeviceId", deviceId);
            }
            WebServiceHelper._.ApiCall<LoginApiReply, DeviceLoginApiCommand>(new DeviceLoginApiCommand { DeviceId = deviceId, GamePrefix = GamePrefix })
                .Done(reply =>
                {
                    Token = reply.Reply.Token;
                    validUntil = reply.Reply.ValidUntilUTC.ToUniversalTime();
                    PlayerPrefs.SetString("Token", Token);
                    PlayerPrefs.SetString("TokenValidUntil", validUntil.Ticks.ToString());
                    garvoVoId = AccountInformationHolder.Instance.Id = reply.Reply.AccountId;
                    def.Resolve();
                })
                .Fail(reply =>
                {
                    Db.LogError("Login failed: " + reply.ClientError);
                    if (login == def)
                    {
                        login = null;
                    }
                    def.Reject();
                });
        }
        return login.Done(() => LPManager._.Login());
    }

    public void Logout()
    {
        Token = null;
        login = null;
        PlayerPrefs.DeleteKey("Token");
        PlayerPrefs.DeleteKey("TokenValidUntil");
        LPManager._.Logout();
    }
}
