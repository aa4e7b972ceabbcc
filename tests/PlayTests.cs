using Xunit;

public class PlayTests : GameTest
{
    [Fact]
    public void Job07_FindingEveryDifferenceWinsAndUnlocksTheNextLevel()
    {
        Load("SeekHall");
        OpenTheme(1);
        PlayLevel(1);
        FindAll();
        Wait(1);
        Assert.NotNull(Find(Second + "Result_win(Clone)"));
        Assert.Equal(1, User.getLastPlayRecord().iscomplect);
        Assert.Equal(2, User.getLocalInfoData()[0].common);
        Assert.Equal(4, User.getHealthNum());
    }
}
