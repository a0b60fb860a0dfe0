/*
 * Checks that the command host answers an unknown command, and a click on an absent button, with a
 * message, and then still handles the next click.
 */
using Xunit;

public class HostTests
{
    [Fact]
    public void AnUnknownCommandOrAButtonNotOnTheScreenIsAnsweredAndPlayGoesOn()
    {
        if (Play.Elsewhere()) return;
        Assert.StartsWith("[MainMenu]", Play.Start());
        Assert.Contains("unknown command: jump 3\n[MainMenu]", Play.Do("jump 3"));
        Assert.Contains("no button NextButton on the screen\n[MainMenu]", Play.Do("click NextButton"));
        Assert.Contains("[Tutorial]", Play.Do("click PlayButton"));
    }
}
