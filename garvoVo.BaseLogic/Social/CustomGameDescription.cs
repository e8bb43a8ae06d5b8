using System;
using System.Collections.Generic;
using garvoVo.BaseLogic.BaseModel;
using garvoVo.BaseLogic.Profile;

namespace garvoVo.BaseLogic.Social
{
    [Serializable]
    public class CustomGameDescription
    {
        public List<FriendInfo> Invitees { get; set; }

        public IAdditionalGameData AdditionalGameData { get; set; }
    }
}
