using UnityEngine;

public enum GameState
{
    InMenu
}

public class TopPanelManager : zfMonoBehaviourSingleton<TopPanelManager>
{
    public GameObject MenuElements;
    public GameObject MessageImage;

    public void ChangeState(GameState state)
    {
        MenuElements.SetActive(state == GameState.InMenu);
    }

    public void UpdateMessageImage(bool newMessages)
    {
        MessageImage.SetActive(newMessages);
    }
}
