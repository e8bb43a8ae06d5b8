using garvoVo.Logic.ABV.Model;
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;

public class InfoScreen : zfMonoBehaviourSingleton<InfoScreen>
{
    public GameObject Panel;
    public Text BuildingName;

    public void ShowBuildingInfo(BuildingType type)
    {
        BuildingName.text = ScriptLocalization.Get("Building" + type + "_Name");
        Panel.SetActive(true);
    }

    public void Hide()
    {
        Panel.SetActive(false);
    }
}
