using System;
using System.Collections.Generic;
using Assets._GarvoVoLibs.Net;
using garvoVo.BaseLogic.garvoVoMessaging;
using garvoVo.BaseLogic.garvoVoMessaging.Messages;
using garvoVo.BaseLogic.garvoVoMessaging.Signals;
using garvoVo.BaseLogic.Profile;
using Promises;
using UnityEngine;
using UnityEngine.UI;

public class garvoVo_iPlayerInfo
{
    public string DisplayName;

    public garvoVo_iPlayerInfo(ChatParticipant participant)
    {
        DisplayName = participant.DisplayName;
    }
}

// The messages screen: my notification thread, game invites as invite entries.
public class ChatThreadsManager : zfMonoBehaviourSingleton<ChatThreadsManager>
{
    public Action<GameObject, ChatThreadMessage, bool> CustomGameClicked;
    public Transform Content;
    public GameObject InvitePrefab;
    public Text MessagePrefab;
    public Text ChatTitle;
    public GameObject NewChatMessageIndicator;
    private readonly HashSet<Guid> shownInvites = new HashSet<Guid>();

    public Promise LoadMyMessages()
    {
        var def = new Deferred();
        Net.Social.RequestNotificationsThreadForUser(new StringSignal(garvoVoIdentityManager._.GamePrefix)).Done(signal =>
        {
            foreach (var message in signal.ChatThread.ChatMessages)
            {
                Add(message);
            }
            LoadingBlockerManager.Instance.HideBlock();
            def.Resolve();
        }).Fail(() => def.Reject());
        return def.Promise();
    }

    public void NewCustomTwoPlayerGameCreaded(NotifyCustomTwoPlayerGameCreated msg)
    {
        Add(new ChatThreadMessage { Sender = msg.CreatorID, Notification = msg });
    }

    public void SetNewChatMessageIndicator()
    {
        NewChatMessageIndicator.SetActive(true);
    }

    public void ShowChat(garvoVo_iPlayerInfo player)
    {
        ChatTitle.text = player.DisplayName;
    }

    public void Clear()
    {
        var entries = new List<GameObject>();
        foreach (Transform child in Content)
        {
            entries.Add(child.gameObject);
        }
        entries.ForEach(Destroy);
        shownInvites.Clear();
        ChatTitle.text = string.Empty;
        NewChatMessageIndicator.SetActive(false);
    }

    private void Add(ChatThreadMessage message)
    {
        bool invite = message.Notification is NotifyCustomTwoPlayerGameCreated;
        if (invite && !shownInvites.Add(message.Notification.MessageID))
        {
            return;
        }
        var entry = Instantiate(invite ? InvitePrefab : MessagePrefab.gameObject);
        entry.transform.SetParent(Content);
        entry.SetActive(true);
        if (invite)
        {
            CustomGameClicked(entry, message, true);
        }
        else
        {
            entry.GetComponent<Text>().text = message.Notification != null ? message.Notification.MessageAsText() : message.Message;
        }
    }
}
