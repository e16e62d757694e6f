/*
 * Covers refusals and edge cases: points too low to buy, unfinished endings, empty food, the kept
 * clear record, ad timing and unknown buttons.
 */
using Xunit;

/// <summary>The rules, branches and error paths that the jobs rest on.</summary>
public class RuleTests
{
    readonly GameRun game = new();

    [Fact]
    public void TooFewPointsForAStageACourierOrACompanionShowTheFailMessage()
    {
        // Each try, made with the default 500 gold, is refused without a purchase popup.
        string[] screens = game.Screens("click Delivery", "click Stage3 PurchaseButtionClick", "show", "click MainSceneManager MPopClose",
            "click Upgrade", "click Courier3 PurchaseButton", "show", "click MainSceneManager MPopClose",
            "click People", "click Companion3 PurchaseButtionClick", "show");
        foreach (string screen in screens)
        {
            Assert.Contains("Message: Not enough points.", screen);
            Assert.DoesNotContain("PurchasePrice", screen);
        }
        Assert.Equal("500", game.Saved("SavedGold"));
    }

    [Fact]
    public void EndingNotYetReachedShowsTheNoClearMessage()
    {
        string screen = game.Screen("click Courier1 NowPlayingButtion", "click CourierInfoPopup ViewEndingClick");
        Assert.Contains("Message: Finish this courier's work to see the ending.", screen);
        Assert.DoesNotContain("EndingScript", screen);
    }

    [Fact]
    public void NoFoodFailsTheLevel()
    {
        string screen = game.Screen([.. GameRun.Level1, .. Enumerable.Repeat("move down", 8)]);
        Assert.Contains("Food: 0", screen);
        Assert.Contains("ResultTitle: Delivery failed", screen);
    }

    [Fact]
    public void LevelProgressIsSavedOnlyAboveTheRecordedClear()
    {
        game.With(("LevelClearStage1", "2"));
        // Clearing level 1 again pays its 50 gold but leaves the record at 2.
        game.Run("click Delivery", "click Stage1Play", "click LevelLeft", "click Deliver", "move right", "move right", "move right", "click ResultPopup ReturnToMain");
        Assert.Equal("2", game.Saved("LevelClearStage1"));
        Assert.Equal("550", game.Saved("SavedGold"));
    }

    [Fact]
    public void EveryFourthReturnShowsTheInterstitial()
    {
        string[] round = [.. GameRun.Level1, "wait 61", "click ResultPopup ReturnToMain"];
        // Each round fails level 1 by waiting past its minute. parts[0] holds the first three
        // rounds' output, and parts[1] holds the fourth's.
        string[] parts = game.Run([.. round, .. round, .. round, "show", .. round, "show"]).Split("== ");
        Assert.DoesNotContain("ad: interstitial shown", parts[0]);
        Assert.Contains("ad: interstitial shown", parts[1]);
    }

    [Fact]
    public void AnUnknownButtonIsReported()
    {
        // Run also asserts a zero exit code, so the game survives the unknown click.
        Assert.Contains("no such button: Nowhere", game.Run("click Nowhere"));
    }
}
