using garvoVo.Logic.ABV.Model;
using UnityEngine;

public class PrefabHolder : zfMonoBehaviourSingleton<PrefabHolder>
{
    public GameObject[] BuildingHUDs;

    public GameObject GetBuildingHUD(BuildingType type)
    {
        return BuildingHUDs[(int)type];
    }
}
