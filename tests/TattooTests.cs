/*
 * Takes a customer through cleaning to the design stage, then chooses, draws and photographs a
 * tattoo. Clean sets the part, replays all of CleaningTests.Steps and taps the draw button.
 * Drawing drags the machine along y 1 from x -1.6 to 1.6, across every mask box, which must clear
 * them.
 */
using UnityEngine;
using Xunit;

public class TattooTests : GameTest
{
    static readonly string[] Drawing = { "press TattooMachine", "move -1.6,1", "move 1.6,1", "release" };

    static void Clean(int part)
    {
        GameManager.Instance.parts = part;
        Program.Start(3);
        foreach (string[] step in CleaningTests.Steps)
        {
            Play(step);
        }
        // The wait lets the design panel reach its position before the asserts.
        Play("tap TattooDrawButton", "wait 1");
    }

    [Fact]
    public void DesignIsChosenDrawnAndPhotographed()
    {
        Clean(1);
        Assert.True(Get("GridBg").activeSelf);
        Assert.False(Get("Table").activeSelf || Get("TattooDrawButton").activeSelf || Get("NeckTattooPanel").activeSelf);
        Assert.Equal(-2.21f, Get("ArmTattooPanel").transform.position.x);
        Assert.True(Printed("AdsCalling ShowInterstitial") && Printed("DMAD LogEvent TatooDesigning"));
        Play("tap ArmTattoo3", "wait 1");
        Assert.True(Get("ArmTattoos3").activeSelf);
        Assert.False(Get("ArmTattoos0").activeSelf);
        Assert.Equal(-1.43f, Get("TattooMachine").transform.position.x);
        Assert.Equal(0f, Get("PBarFill").transform.localScale.y);
        Play(Drawing);
        Assert.Empty(GameObject.FindGameObjectsWithTag("Mask"));
        Assert.True(Get("CameraButton").activeSelf);
        Assert.False(Get("PBar").activeSelf);
        Play("tap CameraButton");
        Assert.True(Get("Frame").activeSelf && Get("NextBodyButton").activeSelf);
        Assert.False(Get("TattooMachine").activeSelf || Get("GridBg").activeSelf || Get("CameraButton").activeSelf || Get("BackBtn").activeSelf);
        Assert.True(Printed("DMAD LogEvent CameraClicked"));
        Play("tap NextBodyButton");
        Assert.Equal(4, Program.Scene);
    }

    [Fact]
    public void PhotoLeadsToTheNextCustomerOrHomeAndBackReturnsToTheSelection()
    {
        // The photo stage is replayed once for each exit button. Each button must set Home to 1
        // and Character to 0, starting from the values set just before the tap.
        foreach ((string button, int scene) in new[] { ("NextCustButton", 4), ("Home", 1) })
        {
            Clean(0);
            Play("tap NeckTattoo0", "wait 1");
            Play(Drawing);
            Play("tap CameraButton");
            GameManager.Instance.Home = 0;
            GameManager.Instance.Character = 2;
            Play("tap " + button);
            Assert.Equal(scene, Program.Scene);
            Assert.Equal(1, GameManager.Instance.Home);
            Assert.Equal(0, GameManager.Instance.Character);
        }
        Program.Start(3);
        // Both drag flags are set so the test can check that the back button clears them.
        GameManager.Instance.IsDragging = GameManager.Instance.isUp = true;
        Play("tap BackBtn");
        Assert.Equal(2, Program.Scene);
        Assert.False(GameManager.Instance.IsDragging || GameManager.Instance.isUp);
    }

    [Fact]
    public void MachineShowsNoPointerOnceDrawnAndAnotherDesignResetsTheDrawing()
    {
        Clean(2);
        Play("tap BodyTattoo1", "wait 1");
        Play(Drawing);
        // A second press after a finished drawing must show neither the pointer nor the progress
        // bar.
        Play("press TattooMachine");
        Assert.False(Get("MachinePointer").activeSelf || Get("PBar").activeSelf);
        // Choosing another design must restore all eleven masks, re-enable the end colliders and
        // empty the bar.
        Play("release", "tap BodyTattoo4", "wait 1");
        Assert.True(Get("BodyTattoos4").activeSelf);
        Assert.False(Get("BodyTattoos1").activeSelf || Get("CameraButton").activeSelf);
        Assert.Equal(11, GameObject.FindGameObjectsWithTag("Mask").Length);
        Assert.All(GameObject.FindGameObjectsWithTag("Collider"), c => Assert.True(c.GetComponent<BoxCollider>().enabled));
        Assert.Equal(0f, Get("PBarFill").transform.localScale.y);
        Play("press TattooMachine");
        Assert.True(Get("MachinePointer").activeSelf && Get("PBar").activeSelf);
    }
}
