/*
 * Plays levels through GameRun and reads boards with GameRun.Cell, where x counts from the left
 * inner column and y from the bottom row up. Level 1's bottom row reads p, f, t, z from x 0.
 * ClearLevel1's three right moves rely on that row, crossing food and a trap onto the receiver.
 */
using Xunit;

/// <summary>Jobs 17 to 27: the play scene and its result, each through the start program.</summary>
public class PlaySceneTests
{
    readonly GameRun game = new();

    [Fact]
    public void DesignedBoardIsTheMapWithStageVisualsAndTutorial()
    {
        // Three seconds of waiting remove the tutorial, and so does clicking it.
        string[] screens = game.Screens([.. GameRun.Level1, "show", "wait 3", "show"]);
        Assert.EndsWith("##########\n#....s...#\n#.s....f.#\n#e....s..#\n#.......s#\n#........#\n#........#\n#.ws...w.#\n#pftz....#\n##########\n", screens[0]);
        Assert.Contains("TopVisual: [playGui_topBg]\nReceiverImage: [receiver_stage1]", screens[0]);
        Assert.Contains("ReceiverComment: Walk to me with the arrow keys!", screens[0]);
        Assert.Contains("Tutorial1: [tutorial1]", screens[0]);
        Assert.DoesNotContain("Tutorial1", screens[1]);
        Assert.DoesNotContain("Tutorial1", game.Screen([.. GameRun.Level1, "click Tutorial1"]));
    }

    [Fact]
    public void MultiMapLevelOpensTheNextMapAndClearsOnTheLast()
    {
        game.With(("LevelClearStage1", "1"));
        // One recorded clear makes Deliver open level 2, which has two maps, each finished by one
        // move right. Its 3 ruby reward lifts 10 to 13.
        string[] screens = game.Screens("click Delivery", "click Stage1Play", "click Deliver", "show", "move right", "show",
            "move right", "show", "click ResultPopup ReturnToMain");
        Assert.Contains("MapNumber: 1\nMapCount: 2", screens[0]);
        Assert.Equal('g', GameRun.Cell(screens[0], 1, 0));
        Assert.Contains("MapNumber: 2\nMapCount: 2", screens[1]);
        Assert.Equal('z', GameRun.Cell(screens[1], 1, 0));
        Assert.Contains("ResultTitle: Delivered!", screens[2]);
        Assert.Contains("ResultGold: 0\nResultRuby: 3", screens[2]);
        Assert.Equal("13", game.Saved("SavedRuby"));
        Assert.Equal("500", game.Saved("SavedGold"));
    }

    [Fact]
    public void RandomBoardPutsThePlayerAndReceiverInOppositeCorners()
    {
        // The player and receiver sit at (0, 0) and (7, 7), opposite corners of an eight by eight
        // board.
        string screen = game.Screen("click Delivery", "click Stage1Play", "click RandomDeliver");
        Assert.Equal('p', GameRun.Cell(screen, 0, 0));
        Assert.Equal('z', GameRun.Cell(screen, 7, 7));
        Assert.Contains("\n##########\n", screen);
    }

    [Fact]
    public void TurnsMoveTheEnemyCloserUntilItAttacks()
    {
        // Moving down from the bottom row leaves the player in place but still passes a turn. The
        // enemy steps from (0, 5) to (0, 4), then reaches (0, 1) after five turns, with food down
        // from 20 to 15.
        string[] screens = game.Screens([.. GameRun.Level1, "move down", "show", "move down", "move down", "move down", "move down", "show"]);
        Assert.Equal('p', GameRun.Cell(screens[0], 0, 0));
        Assert.Equal('e', GameRun.Cell(screens[0], 0, 4));
        Assert.Equal('e', GameRun.Cell(screens[1], 0, 1));
        Assert.Contains("Food: 15", screens[1]);
    }

    [Fact]
    public void BreakableWallShowsTwoDamageSpritesAndGoesOnTheThirdHit()
    {
        // The player, at (1, 1)'s foot after one right move, hits the wall three times. The second
        // hit shows the broken sprite with the wall still standing, and the third clears it.
        string[] screens = game.Screens([.. GameRun.Level1, "move right", "move up", "show", "move up", "show", "move up", "show"]);
        Assert.Contains("Box1: [box1_damaged]", screens[0]);
        Assert.Contains("WallEffect: [walleffect]", screens[0]);
        Assert.Contains("Box1: [box1_broken]", screens[1]);
        Assert.Equal('w', GameRun.Cell(screens[1], 1, 1));
        Assert.Equal('.', GameRun.Cell(screens[2], 1, 1));
    }

    [Fact]
    public void FoodAndTrapsShowFadingTextsAndATrapHurtsOnceAVisit()
    {
        // Food goes 20, 30, 25. The move up is blocked, leaving the player on the trap. Stepping
        // off and back on costs another 5.
        string[] screens = game.Screens([.. GameRun.Level1, "move right", "show", "move right", "move up", "show", "wait 2", "show", "move left", "move right", "show"]);
        Assert.Contains("Food: 30", screens[0]);
        Assert.Contains("EffectText: +10", screens[0]);
        Assert.Contains("Food: 25", screens[1]);
        Assert.Contains("EffectText: -5", screens[1]);
        Assert.DoesNotContain("EffectText", screens[2]);
        Assert.Equal('p', GameRun.Cell(screens[2], 2, 0));
        Assert.Contains("Food: 20", screens[3]);
    }

    [Fact]
    public void TimeLimitCountsDownAndRunsOutIntoTheFailResult()
    {
        string[] screens = game.Screens([.. GameRun.Level1, "show", "wait 1", "show", "wait 60", "show"]);
        Assert.Contains("Time: 01:00", screens[0]);
        Assert.Contains("Time: 00:59", screens[1]);
        Assert.Contains("Time: 00:00", screens[2]);
        Assert.Contains("ResultTitle: Delivery failed\nResultMessage: The parcel did not arrive.\nResultGold: 0\nResultRuby: 0", screens[2]);
    }

    [Fact]
    public void ClearShowsTheRewardAndAddsAWork()
    {
        // The clear adds one work to courier 1 in the save.
        string output = game.Run([.. GameRun.ClearLevel1, "show"]);
        Assert.Contains("ResultTitle: Delivered!\nResultMessage: The receiver got the parcel in time.\nResultGold: 50\nResultRuby: 0", output);
        Assert.Contains("LevelClearEffect: [level_clear_effect]", output);
        Assert.Contains("sound: level_clear", output);
        Assert.Equal("1", game.Saved("WorkingPlayer1"));
    }

    [Fact]
    public void ResultButtonsSaveTheRewardAndGoOnReplayOrReturn()
    {
        // Replay saves 550 gold and the clear. The selector then opens on level 2, so LevelLeft
        // reaches level 1 again. GoNextStage then opens level 2 with 600 saved.
        string replay = game.Screen([.. GameRun.ClearLevel1, "click ResultPopup ReplayThisLevel"]);
        Assert.Contains("Food: 20\nTime: 01:00", replay);
        Assert.Contains("DebugLevel: 1\n", replay);
        Assert.DoesNotContain("ResultTitle", replay);
        Assert.Equal("550", game.Saved("SavedGold"));
        Assert.Equal("1", game.Saved("LevelClearStage1"));
        string next = game.Screen("click Delivery", "click Stage1Play", "click LevelLeft", "click Deliver", "move right", "move right", "move right", "click ResultPopup GoNextStage");
        Assert.Contains("DebugLevel: 2\n", next);
        Assert.Equal("600", game.Saved("SavedGold"));
        Assert.StartsWith("MainScene", game.Screen([.. GameRun.Level1, "wait 91", "click ResultPopup ReturnToMain"]));
    }

    [Fact]
    public void LeavingALevelReturnsToTheMainMenu()
    {
        string output = game.Run([.. GameRun.Level1, "click LevelManager ReturnMainScene", "show"]);
        Assert.Contains("ad: banner hidden", output);
        Assert.StartsWith("MainScene", output[(output.LastIndexOf("== ") + 3)..]);
    }

    [Fact]
    public void DebugLabelsShowStageLevelAndReward()
    {
        Assert.Contains("DebugStage: stage1\nDebugLevel: 1\nDebugRewardType: gold\nDebugRewardNum: 50", game.Screen(GameRun.Level1));
    }
}
