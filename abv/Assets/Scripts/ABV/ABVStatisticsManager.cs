/*
 * Adds the game's resource and animal totals to the statistics screen. AdditionalStats copies
 * seven counts from the statistics dictionaries into text fields, and ClearAdditional resets all
 * of them to "0".
 */
using garvoVo.Logic.ABV.Model;
using UnityEngine.UI;

public class ABVStatisticsManager : StatisticsManager<Statistics>
{
    public Text Wood;
    public Text Stone;
    public Text Reed;
    public Text Sheep;
    public Text Cow;
    public Text Pig;
    public Text Horse;

    protected override void AdditionalStats(Statistics statistics)
    {
        // Each dictionary must hold every key read here, or the indexer throws
        // KeyNotFoundException.
        Wood.text = statistics.RessourceCollected[RessourceType.WOOD].ToString();
        Stone.text = statistics.RessourceCollected[RessourceType.STONE].ToString();
        Reed.text = statistics.RessourceCollected[RessourceType.REED].ToString();
        Sheep.text = statistics.AnimalGathered[AnimalType.SHEEP].ToString();
        Cow.text = statistics.AnimalGathered[AnimalType.COW].ToString();
        Pig.text = statistics.AnimalGathered[AnimalType.PIG].ToString();
        Horse.text = statistics.AnimalGathered[AnimalType.HORSE].ToString();
    }

    protected override void ClearAdditional()
    {
        Wood.text = "0";
        Stone.text = "0";
        Reed.text = "0";
        Sheep.text = "0";
        Cow.text = "0";
        Pig.text = "0";
        Horse.text = "0";
    }

}
