/*
 * Checks the menu, briefing, credits and caught scenes. A Play with no commands stays at the start
 * scene, and Application.LoadLevel jumps straight to a scene before the next commands run.
 */
using UnityEngine;
using Xunit;

/// <summary>The start: scenes 0, 1, 3 and 5 as the example builds them.</summary>
public class StartTests
{
    [Fact]
    public void MenuButtonsLoadTheirScenesAndExitQuits()
    {
        Assert.True(new Play("click Play").Has("scene 2"));
        Assert.True(new Play("click HowTo").Has("scene 1"));
        // After Exit quits, the later Play click loads nothing, so "quit" stays the last event.
        var exit = new Play("click Exit", "click Play");
        Assert.Equal("quit", exit.Events[^1]);
        Assert.False(exit.Has("scene 2"));
    }

    [Fact]
    public void BriefingRunsItsSequenceAfterTheClipThenLoadsTheLevel()
    {
        // After scene 1 loads, Penny shows at 7 s and hides at 9 s, M2 shows at 12 s and the level
        // loads at 15 s.
        var play = new Play("click HowTo", "wait 16");
        double start = play.When("scene 1");
        Play.Near(start + 7, play.When("Penny shown"));
        Play.Near(start + 9, play.When("Penny hidden"));
        Play.Near(start + 12, play.When("M2 shown"));
        Play.Near(start + 15, play.When("scene 2"));
        Assert.Equal("scene 0", new Play("click HowTo", "click MainMenu").Events[^1]);
    }

    [Fact]
    public void CreditsRiseTo185ThenGoBackToTheMenu()
    {
        var play = new Play();
        Application.LoadLevel(3);
        play.Then("wait 1");
        // One second in, the credits stand at y 49; by five seconds they are at 185, and the menu
        // returns about 8.7 s after scene 3 loaded.
        Assert.Equal("(0.0, 49.0, 0.0)", play.Where("Credits"));
        play.Then("wait 4");
        Assert.Equal("(0.0, 185.0, 0.0)", play.Where("Credits"));
        play.Then("wait 5");
        Play.Near(play.When("scene 3") + 8.7, play.When("scene 0"));
    }

    [Fact]
    public void CaughtRetriesOrQuits()
    {
        var play = new Play();
        Application.LoadLevel(5);
        play.Then("click Retry");
        // The log starts with "scene 0" from the start, then "scene 5" from the direct load, then
        // "scene 2" from Retry.
        Assert.Equal(new[] { "scene 0", "scene 5", "scene 2" }, play.Events.GetRange(0, 3));
        Application.LoadLevel(5);
        play.Then("click Quit");
        Assert.Equal("quit", play.Events[^1]);
    }
}
