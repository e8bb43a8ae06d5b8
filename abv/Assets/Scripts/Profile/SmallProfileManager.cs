using System;
using UnityEngine.UI;

public abstract class SmallProfileManager : zfMonoBehaviourSingleton<SmallProfileManager>
{
    public Guid ID;
    public Text NameText, ELOText, GamesWonText, GamesLostText, GamesPlayedText;
    public RawImage ProfileImage;
    public Image[] RankImages;

    protected abstract void GetRank();
    protected abstract void GetStatistics();

    public void Init(bool isOwnProfile, bool isFriend, Guid accountId, string displayName, string picUrl, bool canInvite, bool canChat, bool fromRequest)
    {
        ID = accountId;
        NameText.text = displayName;
        ELOText.text = GamesWonText.text = GamesLostText.text = GamesPlayedText.text = string.Empty;
        foreach (var rank in RankImages)
        {
            rank.gameObject.SetActive(false);
        }
        ProfileImage.texture = null;
        ProfileManagerBase.GetProfileImage(picUrl).Done(texture => ProfileImage.texture = texture);
        GetRank();
        GetStatistics();
    }

    public void CloseClicked()
    {
        zfTransitionQueueManager.Instance.Play("ExitSmallProfile");
    }
}
