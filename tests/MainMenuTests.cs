/*
 * Checks the main menu: the three-second loading bar, a single music object across scene loads,
 * and the escape menu, store pages and Play. Waits on either side of a threshold pin the timings,
 * such as 2.9 and 3.1 seconds for the bar.
 */
using UnityEngine;
using Xunit;

public class MainMenuTests : GameTest
{
    [Fact]
    public void LoadingBarGrowsForThreeSecondsThenThePanelHides()
    {
        Program.Start(1);
        Play("wait 2.9");
        Assert.InRange(Get("LoadingBar").transform.localScale.x, 0.9f, 0.99f);
        Assert.True(Get("Loading").activeSelf);
        Play("wait 0.2");
        Assert.Equal(1f, Get("LoadingBar").transform.localScale.x);
        Assert.False(Get("Loading").activeSelf);
    }

    [Fact]
    public void MusicOutlivesSceneLoadsAndOneIsLeftBackOnTheMenu()
    {
        Program.Start(1);
        Play("tap Play", "wait 1.1");
        Assert.Equal(2, Program.Scene);
        // Exactly one MusicControllar must remain, both after the load into scene 2 and after the
        // return to scene 1.
        Assert.Single(GameObject.FindObjectsOfType<MusicControllar>());
        Play("tap Back");
        Assert.Equal(1, Program.Scene);
        Assert.Single(GameObject.FindObjectsOfType<MusicControllar>());
    }

    [Fact]
    public void MenuLogsItsStartExitsOnYesOpensTheStorePagesAndPlays()
    {
        Program.Start(1);
        Play("key Escape");
        Assert.True(Printed("RALNELOR ShowCustomMoreFun"));
        Assert.True(Printed("RALNELOR LogEvent MainMenu"));
        Assert.True(Get("ExitMenu").activeSelf);
        Play("tap No");
        Assert.False(Get("ExitMenu").activeSelf);
        Play("key Escape", "tap Yes", "tap RateUs", "tap MoreFun");
        Assert.True(Printed("Quit"));
        Assert.True(Printed("OpenURL market://details?id=com.example.tattooshop"));
        Assert.True(Printed("OpenURL market://search?q=pub:Example"));
        Play("tap Play");
        Assert.True(Get("StarParticles").activeSelf);
        // After Play, the scene is still 1 at 0.9 seconds and has become 2 by 1.1 seconds.
        Play("wait 0.9");
        Assert.Equal(1, Program.Scene);
        Play("wait 0.2");
        Assert.Equal(2, Program.Scene);
        Assert.True(Printed("RALNELOR HideCustomMoreFun"));
    }
}
