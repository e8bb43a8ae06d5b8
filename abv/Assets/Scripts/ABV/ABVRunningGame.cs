/*
 * Fills one running-game card. Init picks the opponent and loads their picture, shows the turn
 * number and whose move it is, and scales four animal bars for each seat. It also shows any
 * buildings past the first seven as expansion icons that open an info screen. AddAdditionalInfo
 * fills those icons from a list of building names instead, and SetVisibilityAdditionalElements
 * toggles both seats' data panels.
 */
using Assets._GarvoVoLibs.UI.TrashMan;
using garvoVo.BaseLogic;
using garvoVo.BaseLogic.BaseModel;
using garvoVo.Logic.ABV.Model;
using I2.Loc;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class ABVRunningGame : RunningGameBase<Game, Player, Statistics>
{
    /// <summary>
    /// Parent objects and bar images for seat one and seat two; each bar's vertical scale shows
    /// that animal's count.
    /// </summary>
    public GameObject P1DataParent;
    public Image P1Pigs;
    public Image P1Horses;
    public Image P1Cows;
    public Image P1Sheeps;
    public GameObject P2DataParent;
    public Image P2Pigs;
    public Image P2Horses;
    public Image P2Cows;
    public Image P2Sheeps;
    /// <summary>
    /// Slots and captions for expansion buildings, filled by index from 0; both arrays need at
    /// least as many entries as buildings shown.
    /// </summary>
    public RectTransform[] SpecialBuildings;
    public Text[] SpecialBuildingNames;

    public override void Init(Game g, bool infocus)
    {
        SetVisibilityAdditionalElements(true);
        updatetime = true;
        AcceptButton.gameObject.SetActive(false);
        RejectButton.gameObject.SetActive(false);
        SurrenderButton.gameObject.SetActive(true);
        VictoryButton.gameObject.SetActive(false);
        Focus.SetActive(infocus);
        game = g;
        Gametype.text = LocalizationManager.GetTermTranslation(g.MetaGameInfos.GameType.ToString());
        //Find opponent
        opponent = null;
        // The opponent ends up as the last player whose id differs from the local account; if
        // every player has the local id, the last player is used.
        foreach (var player in g.Players)
        {
            if (player.Value.Id != AccountInformationHolder.Instance.Id)
                opponent = player.Value;
        }
        if (opponent == null)
        {
            opponent = g.Players.Last().Value;
        }
        OppenentName.text = opponent.Name;
        if (opponent.ImageUrl == null)
        {
            opponent.ImageUrl = "abv_std";
        }
        if (opponent.Name == null)
        {
            opponent.Name = "NoName";
        }
        string imagename = opponent.ImageUrl;
        // A name containing "(" is treated as an AI player: its trimmed name is looked up in
        // AINames and the image becomes "AI_" plus that index, so index 3 gives "AI_3".
        if (opponent.Name.Contains("("))
        {
            string avname = ParameterHolder.TrimAIName(opponent.Name);
            var index = System.Array.IndexOf(ParameterHolder._.AINames, avname);
            imagename = "AI_" + index;
        }
        ProfileManagerBase.GetProfileImage(imagename).Done((theTexture) => { OpponentRawImage.texture = theTexture; });
        //Other funny stuff
        if (g.CurrentRound != -1)
        {
            // Rounds are shown one-based, so round 0 reads "Turn 1"; a round of -1 falls through
            // to the not-started text.
            Turn.text = ScriptLocalization.Get("Turn") + " " + (g.CurrentRound + 1).ToString("0");
        }
        else
        {
            Turn.text = "Game not started yet";
        }
        #region Normal Update
        if (game.MetaGameInfos.GameType != GameType.DUO)
        {
            if (!game.MetaGameInfos.GameEnded)
            {
                TimeLeft.gameObject.SetActive(true);
                ActionPending.gameObject.SetActive(true);
                // When the current player is anyone but the opponent, the local player is expected
                // to act, and this is shown in green.
                if (g.CurrentPlayer != opponent.Id)
                {
                    ActionPending.text = ScriptLocalization.Get("Waiting for Action");
                    ActionPending.color = Color.green;
                }
                else
                {
                    ActionPending.text = ScriptLocalization.Get("Waiting for Opponent");
                    ActionPending.color = Color.white;
                }
            }
            else
            {
                TimeLeft.gameObject.SetActive(false);
                ActionPending.gameObject.SetActive(true);
                ActionPending.color = Color.cyan;
                ActionPending.text = ScriptLocalization.Get("Game Ended");
            }
        }
        else
        {
            // Duo games show neither time nor pending action, and UpdateTime below is skipped for
            // them too.
            TimeLeft.gameObject.SetActive(false);
            ActionPending.gameObject.SetActive(false);
        }
        #endregion
        if (game.MetaGameInfos.GameType != GameType.DUO)
        {
            UpdateTime();
        }
        //Update Me
        var me = g.Players[g.PlayerOneID];
        //P1 Pigs
        var factor = 0.0909090909f * me.Farm.PlacedAnimals[AnimalType.PIG];
        // Each bar scales by count times a fixed factor, capped at 1: pigs fill at 11, horses at
        // 9, cows at 10 and sheep at 13. For example, 5 pigs gives 5 × 0.0909 ≈ 0.45. Seat one
        // always uses PlayerOneID and seat two PlayerTwoID, whichever seat the local account
        // holds.
        if (factor > 1) factor = 1;
        P1Pigs.transform.localScale = new Vector3(1, factor, 1);
        //P1 Horses
        factor = 0.1111111111f * me.Farm.PlacedAnimals[AnimalType.HORSE];
        if (factor > 1) factor = 1;
        P1Horses.transform.localScale = new Vector3(1, factor, 1);
        //P1 Cows
        factor = 0.1f * me.Farm.PlacedAnimals[AnimalType.COW];
        if (factor > 1) factor = 1;
        P1Cows.transform.localScale = new Vector3(1, factor, 1);
        //P1 Sheeps
        factor = 0.07692307692f * me.Farm.PlacedAnimals[AnimalType.SHEEP];
        if (factor > 1) factor = 1;
        P1Sheeps.transform.localScale = new Vector3(1, factor, 1);
        //Update Opponent
        var opp = g.Players[g.PlayerTwoID];
        //P2 Pigs
        factor = 0.0909090909f * opp.Farm.PlacedAnimals[AnimalType.PIG];
        if (factor > 1) factor = 1;
        P2Pigs.transform.localScale = new Vector3(1, factor, 1);
        //P2 Horses
        factor = 0.1111111111f * opp.Farm.PlacedAnimals[AnimalType.HORSE];
        if (factor > 1) factor = 1;
        P2Horses.transform.localScale = new Vector3(1, factor, 1);
        //P2 Cows
        factor = 0.1f * opp.Farm.PlacedAnimals[AnimalType.COW];
        if (factor > 1) factor = 1;
        P2Cows.transform.localScale = new Vector3(1, factor, 1);
        //P2 Sheeps
        factor = 0.07692307692f * opp.Farm.PlacedAnimals[AnimalType.SHEEP];
        if (factor > 1) factor = 1;
        P2Sheeps.transform.localScale = new Vector3(1, factor, 1);
        // Only buildings from index 7 onward are shown, each in slot i − 7; with 9 buildings,
        // indices 7 and 8 fill slots 0 and 1.
        if (game.AllBuildings.Count > 7)
        {
            for (int i = 7; i < game.AllBuildings.Count; i++)
            {
                BuildingType buildingtype = game.AllBuildings.ElementAt(i).Key;
                SpecialBuildingNames[i - 7].text = ScriptLocalization.Get("Building" + buildingtype + "_Name");
                var trashedguy = TrashMan.spawn(PrefabHolder._.GetBuildingHUD(buildingtype));
                // The spawned HUD icon has dragging turned off so it acts only as a clickable
                // icon.
                trashedguy.GetComponent<HUDObjectDragHandler>().enabled = false;
                var rect = trashedguy.GetComponent<RectTransform>();
                trashedguy.transform.SetParent(SpecialBuildings[i - 7]);
                rect.anchoredPosition = new Vector2(30, -27);
                rect.sizeDelta = new Vector2(60, 60);
                trashedguy.transform.localScale = new Vector3(1, 1, 1);

                var button = trashedguy.GetComponent<Button>();
                if (button == null)
                {
                    button = trashedguy.AddComponent<Button>();
                }
                // Existing listeners are cleared first so a reused icon opens only this building's
                // info.
                button.onClick.RemoveAllListeners();
                // buildingtype is a fresh local on each pass, so each closure keeps its own
                // building.
                button.onClick.AddListener(() => { InfoClicked(buildingtype); });
            }
        }
        else
        {
            // With seven or fewer buildings, all slots and captions are hidden and only the first
            // caption is shown, reading "No Expansion".
            foreach (var tra in SpecialBuildings)
            {
                tra.gameObject.SetActive(false);
            }
            foreach (var txt in SpecialBuildingNames)
            {
                txt.gameObject.SetActive(false);
            }
            SpecialBuildingNames[0].gameObject.SetActive(true);
            SpecialBuildingNames[0].text = ScriptLocalization.Get("No Expansion");
        }
    }

    private void InfoClicked(BuildingType buildingtype)
    {
        InfoScreen.Instance.ShowBuildingInfo(buildingtype);
    }

    protected override void AddAdditionalInfo(IAdditionalGameData additionalGameData)
    {
        // The data must be ABVAdditionalGameData; the cast throws for any other type.
        var ad = (ABVAdditionalGameData)additionalGameData;
        if (ad.SelectedBuildings.Count == 0)
        {
            foreach (var tra in SpecialBuildings)
            {
                tra.gameObject.SetActive(false);
            }
            foreach (var txt in SpecialBuildingNames)
            {
                txt.gameObject.SetActive(false);
            }
            SpecialBuildingNames[0].gameObject.SetActive(true);
            SpecialBuildingNames[0].text = ScriptLocalization.Get("No Expansion");
            return;
        }
        // Each name in SelectedBuildings must match a BuildingType member, since Enum.Parse throws
        // otherwise; the click handler parses the same string again when pressed.
        for (int i = 0; i < ad.SelectedBuildings.Count; i++)
        {
            string buildingtype = ad.SelectedBuildings[i];
            SpecialBuildingNames[i].text = ScriptLocalization.Get("Building" + buildingtype + "_Name");
            var trashedguy = TrashMan.spawn(PrefabHolder._.GetBuildingHUD((BuildingType)System.Enum.Parse(typeof(BuildingType), buildingtype)));
            trashedguy.GetComponent<HUDObjectDragHandler>().enabled = false;
            var rect = trashedguy.GetComponent<RectTransform>();
            trashedguy.transform.SetParent(SpecialBuildings[i]);
            rect.anchoredPosition = new Vector2(30, -27);
            rect.sizeDelta = new Vector2(60, 60);
            trashedguy.transform.localScale = new Vector3(1, 1, 1);

            var button = trashedguy.GetComponent<Button>();
            if (button == null)
            {
                button = trashedguy.AddComponent<Button>();
            }
            button.onClick.RemoveAllListeners();
            button.onClick.AddListener(() => { InfoClicked((BuildingType)System.Enum.Parse(typeof(BuildingType), buildingtype)); });
        }
    }

    protected override void SetVisibilityAdditionalElements(bool visible)
    {
        // Both seats' panels are toggled together.
        P1DataParent.SetActive(visible);
        P2DataParent.SetActive(visible);
    }
}
