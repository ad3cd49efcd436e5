/*
 * Checks part selection in scene 2: only the last chosen part shows its star and tick, and the
 * interstitial is skipped once when coming from the cleaning scene.
 */
using Xunit;

public class PartsSelectionTests : GameTest
{
    [Fact]
    public void ChosenPartShowsItsStarAndTickAndNextOpensTheCleaningScene()
    {
        Program.Start(2);
        Assert.False(Get("NextButton").activeSelf);
        Play("tap Neck", "tap Arm");
        Assert.Equal(1, GameManager.Instance.parts);
        Assert.True(Get("ArmStar").activeSelf && Get("ArmTick").activeSelf && Get("NextButton").activeSelf);
        Assert.False(Get("NeckStar").activeSelf || Get("BodyTick").activeSelf);
        Play("tap NextButton");
        Assert.Equal(3, Program.Scene);
    }

    [Fact]
    public void InterstitialIsShownUnlessComingBackFromTheTattooDesign()
    {
        // Set before loading. The first load clears the flag, so the second load shows the ad.
        GameManager.Instance.isFromCleaning = true;
        Program.Start(2);
        Play("wait 0.1");
        Assert.True(Printed("DMAD LogEvent SelectionScene"));
        Assert.False(Printed("AdsCalling ShowInterstitial"));
        Assert.False(GameManager.Instance.isFromCleaning);
        Program.Start(2);
        Play("wait 0.1");
        Assert.True(Printed("AdsCalling ShowInterstitial"));
    }
}
