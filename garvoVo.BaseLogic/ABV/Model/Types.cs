namespace garvoVo.Logic.ABV.Model
{
    public enum AnimalType
    {
        SHEEP,
        COW,
        PIG,
        HORSE
    }

    public enum RessourceType
    {
        WOOD,
        STONE,
        REED
    }

    public enum BuildingType
    {
        FARMHOUSE,
        STABLE,
        BARN,
        MARKET,
        MILL,
        SAWMILL,
        QUARRY,
        WORKSHOP,
        SILO,
        FISHPOND
    }
}
