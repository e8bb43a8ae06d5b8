using System;
using System.Collections.Generic;
using garvoVo.BaseLogic.BaseModel;

namespace garvoVo.BaseLogic.garvoVoMessaging.Signals.Games
{
    public class MyGamesReplySignal<TGame> : garvoVoBaseSignal<MyGamesReplySignal<TGame>>
        where TGame : IBaseGameBase
    {
        public MyGamesReplySignal()
        {
        }

        public DateTime ServerTime { get; set; }

        public Guid UserId { get; set; }

        public List<TGame> Games { get; set; }

        public List<TGame> UnarchivedEndedGames { get; set; }
    }
}
