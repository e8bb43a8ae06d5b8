using System;
using System.Linq;
using garvoVo.BaseLogic.Profile;
using I2.Loc;
using Promises;
using UnityEngine;
using UnityEngine.UI;

public abstract class ProfileManagerBase : zfMonoBehaviourSingleton<ProfileManagerBase>
{
    public Action OnLogout;
    public Guid ID;
    public Text NameText, FriendsText;
    public Text GamesLostText, GamesPlayedText, GamesWonText, FriendlyGamesLostText, FriendlyGamesPlayedText, FriendlyGamesWonText, ELOText;
    public RawImage ProfileImage;
    public GameObject LogoutButton;

    protected abstract void LoadStatistics();

    public static Promise<Texture> GetProfileImage(string name)
    {
        var def = new Deferred<Texture>();
        ProfilePicsRepo.Instance.GetProfilePic(name).Done(pic => def.Resolve(pic.Item2)).Fail(() => def.Reject());
        return def.Promise();
    }

    public void Init(garvoVoAccountInfo info, bool isOwnProfile, bool fromSearch, bool fromRequest)
    {
        ID = info.garvoVoId;
        NameText.text = info.DisplayName;
        LogoutButton.SetActive(isOwnProfile);
        GetProfileImage(info.ProfilePicUrl).Done(texture => ProfileImage.texture = texture);
        ProfileRepo.Instance.Friends(ID).Done(friends => FriendsText.text = string.Join("\n", friends.Values.Select(f => f.DisplayName)));
        LoadStatistics();
        LoadingBlockerManager.Instance.HideBlock();
    }

    public Promise LoadOwnProfile()
    {
        var def = new Deferred();
        garvoVoIdentityManager._.RegisterOrLogin().Done(() => ProfileRepo.Instance.MyProfile.Done(info =>
        {
            Init(info, true, false, false);
            def.Resolve();
        }).Fail(() => def.Reject())).Fail(() => def.Reject());
        def.Fail(() => LoadingBlockerManager.Instance.ShowBlock(ScriptLocalization.Get("NotificationNoInternet"), "Ok", () => { }));
        return def.Promise();
    }

    public void Clear()
    {
        ID = Guid.Empty;
        ProfileImage.texture = null;
        NameText.text = FriendsText.text = GamesLostText.text = GamesPlayedText.text = GamesWonText.text = string.Empty;
        FriendlyGamesLostText.text = FriendlyGamesPlayedText.text = FriendlyGamesWonText.text = ELOText.text = string.Empty;
    }

    public void ProfileClicked()
    {
        Clear();
        LoadOwnProfile();
    }

    public void LogoutClicked()
    {
        garvoVoIdentityManager._.Logout();
        ProfileRepo.Instance.Logout();
        OnLogout();
    }
}
