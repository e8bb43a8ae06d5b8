using System.Linq;
using garvoVo.BaseLogic.BaseModel;
using garvoVo.BaseLogic.garvoVoMessaging.Signals;
using I2.Loc;
using UnityEngine.UI;

// Lists the DLCs the account owns and the free ones; nothing can be bought.
public class DLCManagerBase<TGame, TPlayer, TStatistics> : zfMonoBehaviourSingleton<DLCManagerBase<TGame, TPlayer, TStatistics>>
    where TGame : IBaseGame<TGame, TPlayer, TStatistics>
    where TPlayer : IBasePlayer<TPlayer, TStatistics>
    where TStatistics : IGameStatistics
{
    public Text DLCListText;

    public void Init()
    {
        DLCListText.text = string.Empty;
        garvoVoIdentityManager._.RegisterOrLogin().Done(() => MessageManager.GameHub.IAPs(new EmptySignal()).Done(signal =>
        {
            DLCListText.text = string.Join("\n", signal.IAPs.Select(dlc => dlc + " - " + ScriptLocalization.Get("Owned"))
                .Concat(signal.FreeIAPs.Select(dlc => dlc + " - " + ScriptLocalization.Get("Free"))));
        }));
    }
}
