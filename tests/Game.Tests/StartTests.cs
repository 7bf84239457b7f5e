using Xunit;

public class StartTests : Play
{
    [Fact]
    public void TheStartLoadsTheMenuAndAnswersItsCommands()
    {
        // A later run: the intro cinematic has played.
        PreferenceManager.SetCineMaticHasPlayed();
        string text = RunStart("screen\nwait 1\nbogus\nquit\nscreen\n");
        Assert.Contains("[scene Menu]", text);
        Assert.Contains("unknown command bogus", text);
        // Nothing runs after quit: the screen is shown once.
        Assert.Equal(2, text.Split("[scene Menu]").Length);
    }
}
