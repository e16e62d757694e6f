/*
 * Drives the main menu through GameRun, one instance per test and so one temporary save folder per
 * test. Each test reads the last screen, every shown screen in order, or raw output. Some tests
 * seed the save with With before the launch they check.
 */
using Xunit;

/// <summary>Jobs 1 to 16: the main menu, each through the start program.</summary>
public class MainMenuTests
{
    readonly GameRun game = new();

    [Fact]
    public void FirstLaunchWritesTheDefaultSaveAndALaterLaunchKeepsIt()
    {
        // A fresh save starts at 500 gold and 10 rubies, with stage 1 and courier 1 active and
        // stage 2 not. After With writes 777, the next launch shows 777, so the save is read back
        // rather than reset.
        Assert.Contains("Gold: 500\nRuby: 10\n", game.Screen());
        Assert.Equal("1", game.Saved("ActivateStage1"));
        Assert.Equal("1", game.Saved("ActivatePlayer1"));
        Assert.Equal("0", game.Saved("ActivateStage2"));
        game.With(("SavedGold", "777"));
        Assert.Contains("Gold: 777", game.Screen());
    }

    [Fact]
    public void BalancesRefreshEveryTenSeconds()
    {
        // The purchase is confirmed but the popup is never cancelled, and the first show still
        // reads 500. Only the show ten seconds later reads 200, which is 500 less the 300 stage
        // price.
        string[] screens = game.Screens("wait 1", "click Delivery", "click Stage2 PurchaseButtionClick",
            "click PurchasePopup PurchaseButtonClick", "show", "wait 10", "show");
        Assert.Contains("Gold: 500", screens[0]);
        Assert.Contains("Gold: 200", screens[1]);
    }

    [Fact]
    public void TabsShowTheirPanelAndRolloverAndCloseTheLevelSelector()
    {
        // The four screens are the default tab, the People tab, the Shop tab opened while the
        // level selector was up, and the menu after leaving a level, which comes back on the
        // Delivery tab.
        string[] screens = game.Screens("show", "click People", "show", "click Delivery", "click Stage1Play",
            "click Shop", "show", "click Delivery", "click Stage1Play", "click Deliver", "click LevelManager ReturnMainScene", "show");
        Assert.Contains("UpgradeRollOver", screens[0]);
        Assert.Contains("Courier1Owned", screens[0]);
        Assert.Contains("PeopleRollOver", screens[1]);
        Assert.Contains("Companion1Locked", screens[1]);
        Assert.DoesNotContain("Courier1Owned", screens[1]);
        Assert.Contains("AdRemove: remove ads", screens[2]);
        // Switching tabs closes the level selector, so the Shop screen has no SelectedLevel line.
        Assert.DoesNotContain("SelectedLevel", screens[2]);
        Assert.Contains("DeliveryRollOver", screens[3]);
        Assert.Contains("Stage1Play", screens[3]);
    }

    [Fact]
    public void TopViewShowsTheCourierAndHidesAndShows()
    {
        string[] screens = game.Screens("show", "click MainTop HideMainTopObject", "show", "click MainTop ShowMainTopObject", "show");
        Assert.Contains("TopCourier1: [topcourier1]", screens[0]);
        Assert.DoesNotContain("TopCourier1", screens[1]);
        Assert.Contains("TopCourier1: [topcourier1]", screens[2]);
    }

    [Fact]
    public void StageListOffersPlayOrPurchaseWithPriceAndIcon()
    {
        string screen = game.Screen("click Delivery");
        Assert.Contains("Stage1Play: play", screen);
        // A locked stage shows its purchase, locked, price and icon lines in that order and no
        // play line. Stage 2 is priced in gold and stage 4 in rubies.
        Assert.Contains("Stage2Purchase: purchase\nStage2Locked: locked\nStage2Price: 300\nStage2PointType: [icon_gold]", screen);
        Assert.Contains("Stage4Price: 5\nStage4PointType: [icon_ruby]", screen);
        Assert.DoesNotContain("Stage2Play", screen);
    }

    [Fact]
    public void OpeningAStageShowsTheNextLevelToPlay()
    {
        // With no clears the selector opens on level 1. After one recorded clear it opens on level
        // 2.
        Assert.Contains("StageFlag1: [flag_stage1]\nLevelNext: next\nMaxLevel: 2\nSelectedLevel: 1", game.Screen("click Delivery", "click Stage1Play"));
        game.With(("LevelClearStage1", "1"));
        Assert.Contains("SelectedLevel: 2", game.Screen("click Delivery", "click Stage1Play"));
    }

    [Fact]
    public void LevelSelectorArrowsStayWithinTheStageAndShowFlagAndReward()
    {
        // Two right clicks stop at MaxLevel 2 and two left clicks stop at 1, so the arrows clamp
        // rather than wrap.
        string[] screens = game.Screens("click Delivery", "click Stage1Play", "click LevelRight", "click LevelRight", "show",
            "click LevelLeft", "click LevelLeft", "show");
        Assert.Contains("LevelLocked: locked\nMaxLevel: 2\nSelectedLevel: 2\nReward: 3\nRewardType: [icon_ruby]", screens[0]);
        Assert.Contains("LevelNext: next\nMaxLevel: 2\nSelectedLevel: 1\nReward: 50\nRewardType: [icon_gold]", screens[1]);
    }

    [Fact]
    public void DeliverPlaysAnOpenLevelAndShowsTheMessageForALockedOne()
    {
        // Level 2 is still locked, so Deliver shows the message instead of starting. MPopClose
        // removes the message, and back on level 1 the same button opens the play scene.
        string[] screens = game.Screens("click Delivery", "click Stage1Play", "click LevelRight", "click Deliver", "show",
            "click MainSceneManager MPopClose", "show", "click LevelLeft", "click Deliver", "show");
        Assert.Contains("Message: This level is locked.", screens[0]);
        Assert.DoesNotContain("Message:", screens[1]);
        Assert.StartsWith("PlayScene", screens[2]);
    }

    [Fact]
    public void RandomDeliveryPlaysARandomBoardWithTheStageRandomReward()
    {
        // The stage's random reward of 30 gold replaces level 1's 50.
        string screen = game.Screen("click Delivery", "click Stage1Play", "click RandomDeliver");
        Assert.StartsWith("PlayScene", screen);
        Assert.Contains("DebugRewardType: gold\nDebugRewardNum: 30", screen);
        Assert.DoesNotContain("Tutorial1", screen);
    }

    [Fact]
    public void BuyingAStageChargesAndUnlocksIt()
    {
        // The first screen is the purchase popup. Confirming charges 300 of the 500 gold, and
        // cancelling closes the popup.
        string[] screens = game.Screens("click Delivery", "click Stage2 PurchaseButtionClick", "show",
            "click PurchasePopup PurchaseButtonClick", "click PurchasePopup CancelButtionClick", "show");
        Assert.Contains("PurchasePrice: 300\nPurchasePointType: gold", screens[0]);
        Assert.Contains("Gold: 200", screens[1]);
        Assert.Contains("Stage2Play: play", screens[1]);
        Assert.Equal("1", game.Saved("ActivateStage2"));
    }

    [Fact]
    public void BuyingACourierMakesItAvailable()
    {
        // Gold drops from 500 to 300, so courier 2 costs 200. Buying does not switch couriers, so
        // courier 1 stays now playing.
        string screen = game.Screen("click Courier2 PurchaseButton", "click PurchasePopup PurchaseButtonClick", "click PurchasePopup CancelButtionClick");
        Assert.Contains("Gold: 300", screen);
        Assert.Contains("Courier1NowPlaying: now playing", screen);
        Assert.Contains("Courier2Owned: owned\nCourier2Available: available", screen);
        Assert.Contains("Courier3Locked: locked\nCourier3Purchase: purchase", screen);
        Assert.Equal("1", game.Saved("ActivatePlayer2"));
    }

    [Fact]
    public void BuyingACompanionPutsItToWorkAndOnTop()
    {
        // Gold drops from 500 to 400, so companion 1 costs 100. The save records it under
        // CollectItem1.
        string screen = game.Screen("click People", "click Companion1 PurchaseButtionClick", "click PurchasePopup PurchaseButtonClick", "click PurchasePopup CancelButtionClick");
        Assert.Contains("Gold: 400", screen);
        Assert.Contains("Companion1Owned: owned\nCompanion1Working: working", screen);
        Assert.Contains("TopCompanion1: [topcompanion1]", screen);
        Assert.Equal("1", game.Saved("CollectItem1"));
    }

    [Fact]
    public void CourierInfoShowsTheCourierAndChoosingSavesIt()
    {
        game.With(("ActivatePlayer2", "1"));
        // Courier 2 is made owned through the save first, so it shows as available. After choosing
        // it, the save records courier 2 as 1.
        string[] screens = game.Screens("click Courier2 AvailableButton", "show", "click CourierInfoPopup ChangeSelectPlayer", "show");
        Assert.Contains("CourierName: Bike courier\nCourierStory: Fast on two wheels.\nCourierWork: 0\nCourierTotalWork: 3\nCourierSprite: [clist_player2]", screens[0]);
        Assert.Contains("Courier2NowPlaying: now playing", screens[1]);
        Assert.Contains("TopCourier2: [topcourier2]", screens[1]);
        Assert.Equal("1", game.Saved("NowSelectedPlayer"));
    }

    [Fact]
    public void EndingOpensOnceTheWorkIsDoneAndCloses()
    {
        game.With(("WorkingPlayer1", "1"));
        // One recorded work for courier 1 opens the ending here. The ending replaces the info
        // popup, and closing it removes every Ending line.
        string[] screens = game.Screens("click Courier1 NowPlayingButtion", "click CourierInfoPopup ViewEndingClick", "show",
            "click EndingPopup CloseButtonClick", "show");
        Assert.Contains("EndingImage: [endingscene1]\nEndingScript: The rookie became the town's favourite courier.", screens[0]);
        Assert.DoesNotContain("CourierName", screens[0]);
        Assert.DoesNotContain("Ending", screens[1]);
    }

    [Fact]
    public void AdsSettingShowsOnOrOffAndTheBannerFollowsIt()
    {
        // Raw output is checked because the banner line is printed during play, not on a screen.
        string on = game.Run(["click Shop", "show", .. GameRun.Level1]);
        Assert.Contains("AdRemove: remove ads", on);
        Assert.Contains("ad: banner shown", on);
        game.With(("AdmobCheck", "off"));
        string off = game.Run(["click Shop", "show", .. GameRun.Level1]);
        Assert.Contains("AdRemoved: ads removed", off);
        Assert.DoesNotContain("AdRemove:", off);
        Assert.DoesNotContain("ad: banner shown", off);
    }

    [Fact]
    public void SoundPlaysMusicClicksAndEffectsOnlyWhenOn()
    {
        // With both settings off, the click sound still plays while the play music and move
        // effects do not.
        string on = game.Run([.. GameRun.Level1, "move right"]);
        Assert.StartsWith("sound: bgm_main", on);
        Assert.Contains("sound: button_click", on);
        Assert.Contains("sound: bgm_play", on);
        Assert.Contains("sound: player_move", on);
        game.With(("SoundEffectControl", "off"), ("BgmControl", "off"));
        string off = game.Run([.. GameRun.Level1, "move right"]);
        Assert.Contains("sound: button_click", off);
        Assert.DoesNotContain("sound: bgm_play", off);
        Assert.DoesNotContain("sound: player_move", off);
    }
}
