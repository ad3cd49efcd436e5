/*
 * Plays the cleaning scene, number 3, by typed commands and checks each tool's effect and the tool
 * that appears next. Steps holds one command group per tool use, in the order the chain runs; it
 * is public because TattooTests replays it to reach the design stage. Each group presses a tool,
 * glides it onto its target, holds through a wait and releases. The waits give the scripts' timed
 * effects time to finish before the asserts.
 */
using UnityEngine;
using Xunit;

public class CleaningTests : GameTest
{
    public static readonly string[][] Steps =
    {
        new[] { "press Povidone", "move Cotton", "wait 5.5", "release" },
        new[] { "press Cotton", "move CottonEffect", "wait 3.5", "release", "wait 1.5" },
        new[] { "press Injection", "move InjectionPoint", "wait 2", "release", "wait 1" },
        new[] { "press SprayBottle", "move SprayPoint", "wait 6.5", "release" },
        new[] { "press Tissue", "move SprayEffect", "wait 3.5", "release", "wait 1.5" },
        new[] { "press SprayBottle2", "move SprayPoint", "wait 6.5", "release" },
        new[] { "press Tissue", "move SprayEffect", "wait 3.5", "release", "wait 1" },
    };

    static float Alpha(string name)
    {
        return Get(name).GetComponent<tk2dSprite>().color.a;
    }

    /// <summary>
    /// Drags the tool to (-5, 2), clear of every target, and lets go; the tool must then be back
    /// exactly where it started.
    /// </summary>
    static void DropsBack(string tool, float x, float y)
    {
        Play("press " + tool, "move -5,2", "release");
        Assert.Equal(new Vector3(x, y, 0), Get(tool).transform.position);
    }

    [Fact]
    public void CleaningChainRunsFromTheCustomerToTheTattooDrawButton()
    {
        // Set before loading because the scene picks its customer from it: with parts 2, the back
        // customer shows.
        GameManager.Instance.parts = 2;
        Program.Start(3);
        // A short wait lets the scene's scripts run before the logged event is checked.
        Play("wait 0.1");
        Assert.True(Printed("DMAD LogEvent CleaningScene"));
        Assert.True(Get("BackCustomer").activeSelf);
        Assert.False(Get("NeckCustomer").activeSelf);
        Play(Steps[0]);
        Assert.True(Alpha("WetCotton") > 1);
        Assert.Equal(-7f, Get("Povidone").transform.position.x);
        Play(Steps[1]);
        Assert.Equal(1f, Alpha("CottonEffect"), 2);
        // Each step is checked by where the next tool has come to rest, here the injection at x
        // 0.2.
        Assert.Equal(0.2f, Get("Injection").transform.position.x);
        Play(Steps[2]);
        Assert.Equal(0f, Get("Liquid").transform.localScale.y);
        Assert.Equal(0f, Get("SprayBottle").transform.position.x);
        Play(Steps[3]);
        Assert.Equal(1f, Alpha("SprayEffect"));
        Assert.Equal(-0.01f, Get("Tissue").transform.position.x);
        Play(Steps[4]);
        Assert.Equal(0f, Alpha("SprayEffect"), 2);
        Assert.Equal(0f, Get("SprayBottle2").transform.position.x);
        Play(Steps[5]);
        Assert.False(Get("TattooDrawButton").activeSelf);
        Play(Steps[6]);
        Assert.True(Get("TattooDrawButton").activeSelf);
        Assert.False(Get("SprayEffect").activeSelf);
    }

    [Fact]
    public void ToolsDroppedOffTheirTargetGoBackWithNoProgress()
    {
        Program.Start(3);
        // Each tool is dropped off target before its step, and none of these drops may move the
        // chain forward.
        DropsBack("Cotton", 0, -4);
        Assert.False(Get("PBar").activeSelf);
        DropsBack("Povidone", -2.18f, -3.73f);
        Assert.True(Get("PovidoneHint").activeSelf);
        Assert.False(Get("WetCotton").activeSelf);
        Play(Steps[0]);
        DropsBack("Cotton", 0, -4);
        Assert.Equal(0f, Alpha("CottonEffect"));
        Play(Steps[1]);
        DropsBack("Injection", 0.2f, -4);
        Assert.False(Get("SprayBottle").activeSelf);
        Play(Steps[2]);
        DropsBack("SprayBottle", 0, -3.69f);
        Assert.Equal(0f, Alpha("SprayEffect"));
        Play(Steps[3]);
        DropsBack("Tissue", -0.01f, -3.86f);
        Assert.Equal(1f, Alpha("SprayEffect"));
        Assert.False(Get("SprayBottle2").activeSelf);
    }

    [Fact]
    public void HintPulsesToFourFifthsAndBackAndPointerRocksBetweenMinusAndPlus25Degrees()
    {
        Program.Start(3);
        Play("wait 0.5");
        Assert.InRange(Get("PovidoneHint").transform.localScale.x, 0.8f, 0.81f);
        Play("wait 0.5");
        Assert.InRange(Get("PovidoneHint").transform.localScale.x, 0.99f, 1f);
        Play("press Povidone");
        // After the press, the pointer is sampled every 0.7 seconds and is expected at -25, 25 and
        // -25, within 1.5 degrees.
        foreach (float angle in new[] { -25f, 25f, -25f })
        {
            Play("wait 0.7");
            Assert.InRange(Get("CottonPointer").transform.eulerAngles.z, angle - 1.5f, angle + 1.5f);
        }
    }
}
