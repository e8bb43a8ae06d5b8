using System;
using UnityEngine;

public class TutorialMenuManager : zfMonoBehaviourSingleton<TutorialMenuManager>
{
    public GameObject[] Pages;

    private int page;

    public void Init()
    {
        Show(0);
    }

    public void NextClicked()
    {
        Show(Math.Min(page + 1, Pages.Length - 1));
    }

    public void PreviousClicked()
    {
        Show(Math.Max(page - 1, 0));
    }

    private void Show(int index)
    {
        page = index;
        for (int i = 0; i < Pages.Length; i++)
        {
            Pages[i].SetActive(i == page);
        }
    }
}
