namespace garvoVo.Logic.ABV.AI
{
    public interface IabvAI
    {
    }
}
