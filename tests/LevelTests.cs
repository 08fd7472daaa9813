/*
 * Checks scene 2 by typing command scripts into the game through Play and reading its timestamped
 * event log. Most tests start with "click Play", walk the janitor along x to a task with move
 * commands, then hold E or F there. Timing is checked with When and Near (within 0.05 s), order
 * with InOrder, repeats with Count and positions with Where and Y. Then keeps driving the same
 * run, so a test can change the scene between commands, for example by creating, destroying or
 * ticking objects directly.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The level, scene 2, as the example builds it; tasks stand every 3 units along x and `move 1 0 1.5` walks 3.</summary>
public class LevelTests
{
    [Fact]
    public void ClockShowsTheWatchAtOneMinuteCountsDownInMinutesAndSecondsAndEndsInScene5()
    {
        var play = new Play("click Play", "wait 241");
        double start = play.When("scene 2");
        Play.Near(start + 60, play.When("Watch shown"));
        // The slice at 17 drops the "Watch/TimerText: " prefix, which is exactly 17 characters.
        var shown = play.Events.Where(e => e.StartsWith("Watch/TimerText: ")).Select(e => e[17..]);
        // Seconds 179 down to 0 format as "2:59" down to "0:00", and 5 formats as "0:05". Equal
        // compares the whole sequence, so the first shown value is 2:59 and every second appears
        // exactly once.
        var expected = Enumerable.Range(0, 180).Reverse().Select(s => $"{s / 60}:{s % 60:00}");
        Assert.Equal(expected, shown);
        Play.Near(start + 240, play.When("scene 5"));
    }

    [Fact]
    public void MessagesComeAt0_12_60_180WithTheToneAndThePanelSlidesInAndOut()
    {
        var play = new Play("click Play", "wait 5");
        // Five seconds in, the panel sits near y 0, and by eleven seconds it stands between 90 and
        // 100.
        Assert.InRange(play.Y("Panel"), -5, 5);
        play.Then("wait 6");
        Assert.InRange(play.Y("Panel"), 90, 100);
        play.Then("wait 170");
        double start = play.When("scene 2");
        // Tone times are taken relative to the load of scene 2; the 181 seconds waited in total
        // leave room for the tone at 180.
        var tones = play.Times("World plays MessageTone").Select(t => t - start).ToArray();
        Assert.Equal(4, tones.Length);
        new[] { 0, 12, 60, 180 }.Zip(tones).ToList().ForEach(p => Play.Near(p.First, p.Second));
        Assert.Equal(4, play.Events.Count(e => e.StartsWith("Panel/Message: ")));
        // InOrder only needs these events in this order, not side by side, so M, Q, M means the
        // first sender returns after a different one.
        play.InOrder("Panel/Author: Sender: M", "Panel/Author: Sender: Q", "Panel/Author: Sender: M");
    }

    [Fact]
    public void JanitorWalksJumpsOnceAndStepsSoundByFloor()
    {
        var play = new Play("click Play", "move 1 0 1.5");
        // Walking 1.5 in a move command covers 3 units, which puts the janitor at the first task
        // on x 3.
        Assert.Equal("(3.0, 0.0, 0.0)", play.Where("Janitor"));
        play.Then("hold Space 0", "wait 0.26");
        Assert.True(play.Y("Janitor") > 1);
        // The second Space press comes while the janitor is still in the air; one second later he
        // is back at y 0.
        play.Then("hold Space 0", "wait 1");
        Assert.Equal(0, play.Y("Janitor"));
        // A walk of 19 more units crosses floors that give floorboard, then tile, then carpet
        // steps.
        play.Then("move 1 0 9.5");
        play.InOrder("Janitor plays FloorboardSteps", "Janitor plays TileSteps", "Janitor plays CarpetSteps");
    }

    [Fact]
    public void BloodIsMoppedOnlyWhereItIs()
    {
        // Mopping at the start position, away from the blood, plays nothing; at x 3 the sound
        // comes before the blood is removed.
        var play = new Play("click Play", "hold E 3");
        Assert.False(play.Has("Janitor plays BloodClean"));
        play.Then("move 1 0 1.5", "hold E 3");
        play.InOrder("Janitor plays BloodClean", "Blood removed");
    }

    [Fact]
    public void GirlWakesAndTheBedIsMade()
    {
        var play = new Play("click Play", "move 1 0 3", "hold E 0");
        play.InOrder("InfoText: Press E to Wake Up", "Janitor plays Scream", "Girl removed", "MadeBed(Clone) added", "Bed removed");
    }

    [Fact]
    public void ShellsClothingAndBodyArePickedUp()
    {
        // Each 1.5 step adds 3 units, so the three presses happen at x 9, 12 and 15.
        var play = new Play("click Play", "move 1 0 4.5", "hold E 0", "move 1 0 1.5", "hold E 0", "move 1 0 1.5", "hold E 0");
        play.InOrder("InfoText: Press E to Pick Up Shells", "Janitor plays ShellPickup", "Shells removed", "Clothing removed",
            "InfoText: Press E to Dispose of Body", "Janitor plays Zipper", "Body removed");
    }

    [Fact]
    public void TableIsFixedAndItsPromptGoesWhenLeftOrFixed()
    {
        // The table is at x 18; stepping on to 19.5 clears its prompt, and stepping back to 18
        // shows it again before F fixes it.
        new Play("click Play", "move 1 0 9", "move 1 0 0.75", "move -1 0 0.75", "hold F 0").InOrder("InfoText: Press F to fix Table",
            "InfoText: ", "InfoText: Press F to fix Table", "FixedTable(Clone) added", "Table removed", "InfoText: ");
    }

    [Fact]
    public void SpaRemindsAndIsCleanedOnce()
    {
        var play = new Play("click Play", "move 1 0 10.5");
        Assert.True(play.Has("Panel/Message: Don't get too comfy.... remember you have work to do."));
        // Pressing E twice on the spa still shows its prompt only once.
        play.Then("hold E 0", "hold E 0");
        play.InOrder("InfoText: Press E to Clean Spa", "Spa material CleanSpa", "SpaRow/Checkmark shown");
        Assert.Equal(1, play.Count("InfoText: Press E to Clean Spa"));
    }

    [Fact]
    public void DoorOpensOnce()
    {
        var play = new Play("click Play", "move 1 0 12", "hold E 0", "hold E 0");
        play.InOrder("InfoText: Press E to Open", "Door/DoorTrigger plays DoorOpen", "Door animation", "Door material Transparent");
        Assert.Equal(1, play.Count("Door/DoorTrigger plays DoorOpen"));
        Assert.Equal(1, play.Count("Door animation"));
    }

    [Fact]
    public void SinkAndToiletHideTheirPromptWhileTheySoundAndWhenLeft()
    {
        // The sink is at x 27 and the toilet at x 30; each prompt clears while its sound plays,
        // returns after 1.2 s, and clears again when the janitor walks on.
        var play = new Play("click Play", "move 1 0 13.5", "hold F 0", "wait 1.2", "move 1 0 1.5", "hold F 0", "wait 1.2", "move 1 0 0.75");
        play.InOrder("InfoText: Press F to use sink", "Sink plays Tap", "InfoText: ", "InfoText: Press F to use sink", "InfoText: ",
            "InfoText: Press F to flush toilet", "Toilet plays Flush", "InfoText: ", "InfoText: Press F to flush toilet", "InfoText: ");
    }

    [Fact]
    public void ChecklistTicksARowWithinThreeSecondsOnce()
    {
        var play = new Play("click Play", "move 1 0 1.5", "hold E 3", "wait 6");
        // The blood row is ticked within 3 s of the blood going, and the tick sound plays once.
        Assert.InRange(play.When("BloodRow/Checkmark shown") - play.When("Blood removed"), 0, 3);
        Assert.Equal(1, play.Count("AdditionalSound plays Tick"));
    }

    [Fact]
    public void TaskTicksOnlyOnceItsLastTaggedObjectIsGone()
    {
        var play = new Play("click Play");
        // A second object tagged "blood" keeps the blood row unticked after the mopping, until it
        // is destroyed.
        var stain = new GameObject("Stain") { tag = "blood" };
        play.Then("move 1 0 1.5", "hold E 3", "wait 4");
        Assert.False(play.Has("BloodRow/Checkmark shown"));
        Object.Destroy(stain);
        play.Then("wait 4");
        Assert.True(play.Has("BloodRow/Checkmark shown"));
    }

    [Fact]
    public void AllSixTasksShowTheExitWhichEndsTheLevel()
    {
        // Actions happen at x 3, 6, 9, 12, 15 and 18: mopping for 3 s, four E presses and one F
        // press.
        var play = new Play("click Play", "move 1 0 1.5", "hold E 3", "move 1 0 1.5", "hold E 0", "move 1 0 1.5", "hold E 0",
            "move 1 0 1.5", "hold E 0", "move 1 0 1.5", "hold E 0", "move 1 0 1.5", "hold F 0", "wait 3");
        play.InOrder("Panel/Message: Well Done! Now get out of there.", "Exit shown");
        // The walk of 15 units reaches the exit and the next 2 units leave it, so the last prompt
        // is empty; stepping back and pressing E loads scene 3.
        play.Then("move 1 0 7.5", "move 1 0 1");
        Assert.Equal("InfoText: ", play.Events.Last(e => e.StartsWith("InfoText")));
        play.Then("move -1 0 1", "hold E 0");
        Assert.Equal("scene 3", play.Events[^1]);
    }

    [Fact]
    public void ExitStaysHiddenWhileAnyOfTheSixIsMissing()
    {
        var play = new Play("click Play");
        // Tick activates a row's Checkmark child directly, without doing its task.
        void Tick(string row) => GameObject.Find(row).transform.FindChild("Checkmark").gameObject.SetActive(true);
        foreach (var row in new[] { "BloodRow", "GirlRow", "ShellsRow", "ClothingRow", "EnemyRow", "SpaRow" }) Tick(row);
        play.Then("wait 1");
        Assert.False(play.Has("Exit shown"));
        // With the six other rows ticked, the exit stays hidden; it shows only after BrokenRow is
        // ticked, even with a wait of 0.
        Tick("BrokenRow");
        play.Then("wait 0");
        Assert.True(play.Has("Exit shown"));
    }

    [Fact]
    public void WallTurnsSeeThroughWhileItHidesTheJanitor()
    {
        // Walking to x 6 first turns the wall see-through and later turns it back to its wall
        // material.
        new Play("click Play", "move 1 0 3").InOrder("Wall material SeeThrough", "Wall material Wall");
    }
}
