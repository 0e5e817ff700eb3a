using Xunit;

// The stand-in's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class PlayDataTests
{
    [Fact]
    public void KeepsScoreInRangeAndIgnoresOutOfRange()
    {
        playData data = new playData();
        data.SetStageScore(1, 3);
        data.SetStageScore(2, 5);
        data.SetStageScore(-1, 5);

        Assert.Equal(3, data.GetStageScore(1));
        Assert.Equal(0, data.GetStageScore(0));
        Assert.Equal(0, data.GetStageScore(2));
        Assert.Equal(0, data.GetStageScore(-1));
    }
}
