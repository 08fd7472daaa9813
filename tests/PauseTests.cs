/*
 * Escape and the Controls, Return, Resume and Quit buttons are checked against the sequence of
 * menu, MainGUI and scene events.
 */
using System.Linq;
using Xunit;

/// <summary>The pause menu of the level's HUD.</summary>
public class PauseTests
{
    [Fact]
    public void EscapeAndTheMenuButtonsMoveBetweenGamePauseAndControls()
    {
        var play = new Play("click Play", "hold Escape 0", "hold Escape 0", "hold Escape 0", "click Controls", "hold Escape 0",
            "click Controls", "click Return", "click Resume", "hold Escape 0", "click Quit");
        // Skip(2) drops the "scene 0" logged at start and the "scene 2" from "click Play", so the
        // list begins at the first Escape.
        var menus = play.Events.Where(e => e.Contains("Menu") || e.StartsWith("MainGUI") || e.StartsWith("scene")).Skip(2);
        Assert.Equal(new[]
        {
            "PauseMenu shown", "MainGUI hidden", "PauseMenu hidden", "MainGUI shown", "PauseMenu shown", "MainGUI hidden",
            "PauseMenu hidden", "ControlsMenu shown", "PauseMenu shown", "ControlsMenu hidden",
            "PauseMenu hidden", "ControlsMenu shown", "PauseMenu shown", "ControlsMenu hidden",
            "PauseMenu hidden", "MainGUI shown", "PauseMenu shown", "MainGUI hidden", "scene 0",
        }, menus);
    }
}
