using System.Collections.Generic;
using garvoVo.BaseLogic.garvoVoMessaging.Signals.Statistics;
using garvoVo.Logic.ABV.Model;
using Newtonsoft.Json;
using Xunit;

public class SignalPackingTests
{
    private static readonly JsonSerializerSettings Settings = new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.Auto };

    [Fact]
    public void PackedSignalHoldsGzipAndUnpacksWithItsInterfaceTypedMember()
    {
        var signal = new StatisticsReplySignal
        {
            Error = "none",
            GameStatistics = new Statistics { WonMatches = 3, AnimalGathered = new Dictionary<AnimalType, int> { { AnimalType.PIG, 7 } } }
        };

        StatisticsReplySignal packed = signal.Pack(s => JsonConvert.SerializeObject(s, Settings));

        Assert.Null(packed.GameStatistics);
        Assert.Equal(0x1f, packed.C[0]);
        Assert.Equal(0x8b, packed.C[1]);

        var wire = JsonConvert.DeserializeObject<StatisticsReplySignal>(JsonConvert.SerializeObject(packed, Settings), Settings);
        StatisticsReplySignal unpacked = wire.Unpack(json => JsonConvert.DeserializeObject<StatisticsReplySignal>(json, Settings));

        Assert.Equal("none", unpacked.Error);
        var statistics = Assert.IsType<Statistics>(unpacked.GameStatistics);
        Assert.Equal(3, statistics.WonMatches);
        Assert.Equal(7, statistics.AnimalGathered[AnimalType.PIG]);
    }
}
