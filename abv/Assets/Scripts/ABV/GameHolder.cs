using garvoVo.Logic.ABV.Model;

public class GameHolder : GameHolderBase<Game, Player, Statistics>
{
}
