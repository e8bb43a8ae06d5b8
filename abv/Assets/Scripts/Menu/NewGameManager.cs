using System;
using System.Linq;
using garvoVo.BaseLogic.Profile;
using I2.Loc;
using UnityEngine.UI;

public class MenuPlayer
{
    public bool AI;
    public int AIId;
    public string Name;
    public FriendInfo FriendInfo;
}

public class NewGameManager : zfMonoBehaviourSingleton<NewGameManager>
{
    public Action<MenuPlayer[]> StartLocalPlayAction;
    public Action<MenuPlayer[]> StartCustomGameAction;
    public Text FriendText;

    private FriendInfo friend;
    private int friendIndex = -1;

    public void StartLocalClicked()
    {
        StartLocalPlayAction(new[]
        {
            new MenuPlayer { Name = ScriptLocalization.Get("You") },
            new MenuPlayer { AI = true, AIId = 0, Name = ParameterHolder._.AINames[0] }
        });
    }

    // cycles the invitee through my friends
    public void NextFriendClicked()
    {
        garvoVoIdentityManager._.RegisterOrLogin().Done(() => ProfileRepo.Instance.MyFriends.Done(friends =>
        {
            if (friends.Count > 0)
            {
                friendIndex = (friendIndex + 1) % friends.Count;
                friend = friends.Values.ElementAt(friendIndex);
                FriendText.text = friend.DisplayName;
            }
        }));
    }

    public void StartCustomClicked()
    {
        if (friend != null)
        {
            StartCustomGameAction(new[] { new MenuPlayer(), new MenuPlayer { Name = friend.DisplayName, FriendInfo = friend } });
        }
    }
}
