using System;
using System.Collections.Generic;
using garvoVo.BaseLogic.Mechanics.ELO_Rating;
using Xunit;

public class ELOManagerTests
{
    private static ELOManager Manager()
    {
        return new ELOManager(500, new List<ELORank>
        {
            new ELORank(0, 999, "Rank1", false, 0, 32),
            new ELORank(1000, 1999, "Rank2", true, 0, 24)
        });
    }

    private static ELOMatchResult[] Play(int pointsA, double positionA, int pointsB, double positionB)
    {
        var a = new ELOMatchResult(Guid.NewGuid(), pointsA, positionA, "");
        var b = new ELOMatchResult(Guid.NewGuid(), pointsB, positionB, "");
        Manager().DoMatch(new List<ELOMatchResult> { a, b });
        return new[] { a, b };
    }

    [Fact]
    public void WinnerGainsKHalfPlusBonusAndLoserLosesAsMuch()
    {
        var r = Play(500, 1, 500, 0);
        Assert.Equal(517, r[0].RankingPoints);
        Assert.Equal(483, r[1].RankingPoints);
        Assert.Equal(500, r[0].RankingPointsOld);
        Assert.Equal("Rank1", r[0].RankName);
    }

    [Fact]
    public void LossOfTheFirstPlayerMirrorsTheWin()
    {
        var r = Play(500, 0, 500, 1);
        Assert.Equal(483, r[0].RankingPoints);
        Assert.Equal(517, r[1].RankingPoints);
    }

    [Fact]
    public void DrawBetweenEqualPlayersChangesNothing()
    {
        var r = Play(700, 1, 700, 1);
        Assert.Equal(700, r[0].RankingPoints);
        Assert.Equal(700, r[1].RankingPoints);
    }

    [Fact]
    public void PointLossBlockRankKeepsItsPointsWhenLosing()
    {
        var r = Play(500, 1, 1000, 0);
        Assert.Equal(531, r[0].RankingPoints);
        Assert.Equal(1000, r[1].RankingPoints);
        Assert.Equal("Rank2", r[1].RankName);
    }

    [Fact]
    public void WinnerClimbingOverARankBorderGetsTheNewRankName()
    {
        var r = Play(990, 1, 990, 0);
        Assert.Equal(1007, r[0].RankingPoints);
        Assert.Equal("Rank2", r[0].RankName);
        Assert.Equal("Rank1", r[1].RankName);
    }
}
