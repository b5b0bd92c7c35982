using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// The engine stand-in's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test plays the scene the start builds, through the start's own commands.</summary>
public class GameTests
{
    static readonly Level[] levels = XmlController.GetLevels();
    /// <summary>
    /// Adding one modulo 4 always picks a different answer and wraps 3 round to 0, so a correct
    /// answer of 3 gives "tap Answer0".
    /// </summary>
    static readonly string wrong = "tap Answer" + (levels[0].correctAnswer + 1) % 4;
    /// <summary>
    /// Three wrong answers use up the three lives of a first start, and the wait lets the game-over
    /// screen come up.
    /// </summary>
    static readonly string toGameOver = "tap Play;" + wrong + ";" + wrong + ";" + wrong + ";wait 1";

    /// <summary>A start with saved values of its own, as a first start on a new device, with a network.</summary>
    static Program Start(params (string key, int value)[] saved)
    {
        // The network is set again at each start because the gift test switches it off and the
        // state is static.
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        // A new prefs file for each start keeps saved coins, sound and counters from leaking
        // between tests.
        PlayerPrefs.file = Path.Combine(Path.GetTempPath(), "quiz-test-" + Guid.NewGuid() + ".txt");
        foreach ((string key, int value) in saved)
        {
            PlayerPrefs.SetInt(key, value);
        }
        return new Program();
    }

    static GameController Game(Program start) => start.managers.GetComponent<GameController>();

    static string Play(Program start, string commands)
    {
        // Split always yields at least one piece, so screen is assigned before it is returned.
        string screen = null;
        foreach (string command in commands.Split(';'))
        {
            screen = start.Command(command);
            // Any screen starting with "? " fails the test at that command, with the screen as the
            // message.
            Assert.False(screen.StartsWith("? "), screen);
        }
        return screen;
    }

    /// <summary>Plays from the menu, then moves on to a level as a won level before it would.</summary>
    static Program StartAt(int level, params (string key, int value)[] saved)
    {
        Program start = Start(saved);
        Play(start, "tap Play");
        GameController game = Game(start);
        // Two below the level number, so that moving on as after a win lands on the level asked
        // for, e.g. StartAt(40) sets 38.
        game._currentRound = level - 2;
        game.NextQuestion();
        game.enableCurrentLevel(true);
        game.SetEntry(true);
        return start;
    }

    [Fact]
    public void PlayShowsLevelOneWithThreeLivesAndFiftyCoins()
    {
        string screen = Play(Start(), "tap Play");

        Assert.Contains("level 1, lives 3", screen);
        Assert.Contains("Coins: 50", screen);
        Assert.Contains("Question: " + levels[0].questionText, screen);
        Assert.Contains("Answer3: " + levels[0].Answers[3], screen);
    }

    [Fact]
    public void WrongAnswerCostsALifeAndKeepsTheQuestion()
    {
        Program start = Start();
        Play(start, "tap Play");

        string screen = Play(start, wrong + ";wait 1");

        Assert.Contains("level 1, lives 2", screen);
        Assert.Contains("Question: " + levels[0].questionText, screen);
        Assert.Contains("Hint, Answer0, Answer1, Answer2, Answer3", screen);
    }

    [Fact]
    public void RightAnswerBringsTheNextLevelAfterTheClips()
    {
        Program start = Start();
        Play(start, "tap Play");

        string screen = Play(start, "tap Answer" + levels[0].correctAnswer);
        Assert.Contains("level 1, lives 3", screen);
        // Only the tap list after "tap:" is searched, since the answer lines above it also contain
        // "Answer0".
        Assert.DoesNotContain("Answer0", screen.Substring(screen.IndexOf("tap:")));

        // The answer clips must finish before the next level is shown, so it only appears after
        // this wait.
        screen = Play(start, "wait 0.4");
        Assert.Contains("level 2, lives 3", screen);
        Assert.Contains("Question: " + levels[1].questionText, screen);
        Assert.Contains("Hint, Blue, Red", screen);
    }

    [Fact]
    public void NoLivesLeftBringsGameOverAndTheVideoContinuesTheSameLevel()
    {
        Program start = Start();
        Assert.Contains("== Game, GameOver ==", Play(start, toGameOver));

        Assert.Contains("video shown: rewardedVideo, Finished", Play(start, "tap Continue"));
        string screen = Play(start, "wait 1");
        Assert.Contains("== Game ==", screen);
        Assert.Contains("level 1, lives 3", screen);
        Assert.Contains("Question: " + levels[0].questionText, screen);
    }

    [Fact]
    public void LastLevelsWinBringsVictoryAndMenuGoesBack()
    {
        Program start = StartAt(40);

        Assert.Contains("== Victory ==", Play(start, "tap Door;wait 0.5"));

        string screen = Play(start, "tap Menu;wait 0.5");
        Assert.Contains("== Menu ==", screen);
        // Going back to the menu after victory must hide the last stage's object.
        Assert.False(Game(start).m_levelsDict["40"].activeSelf);
    }

    [Fact]
    public void SolutionIsPaidOnceAndShown()
    {
        Program start = Start();
        Play(start, "tap Play");

        string screen = Play(start, "tap Hint");
        Assert.Contains("Title: Solution", screen);
        Assert.Contains("Message: - " + levels[0].coins + " Coins", screen);

        // Paying once reveals the solution, and opening the hint again must show it without the
        // pay button or a second charge.
        screen = Play(start, "tap PopUpButton;tap Close;wait 0.5;tap Hint");
        Assert.Contains("Coins: " + (50 - levels[0].coins), screen);
        Assert.Contains("Message: " + levels[0].solution, screen);
        Assert.DoesNotContain("PopUpButton", screen);
    }

    [Fact]
    public void SolutionWithTooFewCoinsPlaysTheErrorSoundAndChargesNothing()
    {
        // One coin short of the solution's price.
        Program start = Start(("thq2_coins", levels[0].coins - 1));

        string screen = Play(start, "tap Play;tap Hint;tap PopUpButton");

        Assert.Contains("sound: error", screen);
        Assert.Contains("Coins: " + (levels[0].coins - 1), screen);
        Assert.Contains("PopUpButton: REVEAL", screen);
    }

    [Theory]
    [InlineData(2, "tap Red", "tap Blue")]
    [InlineData(3, "tap Feather", "tap Anvil")]
    [InlineData(4, "tap Pillow", "tap Cat")]
    [InlineData(5, "tap Carrot", "tap Banana")]
    [InlineData(6, "tap Penguin", "tap Bat")]
    [InlineData(34, "tap Lamp", "tap Switch")]
    [InlineData(35, "tap Ant;tap Dog", "tap Ant;tap Mouse;tap Dog;tap Elephant")]
    [InlineData(36, "tap Button1;tap Button3", "tap Button1;tap Button2;tap Button2;tap Button3")]
    [InlineData(37, "tap Button;tap Button;tap Button;tap Button;tap Button", "tap Button;tap Button;tap Button;tap Button;wait 4")]
    [InlineData(38, "tap Flowerpot", "tap Doormat")]
    [InlineData(39, "tap Egg;tap Broken Egg;wait 2.5", "tap Egg;tap Broken Egg;wait 2;tap Dinosaur")]
    [InlineData(40, "tap Window", "tap Door")]
    public void StageCostsALifeOnAWrongPlayAndIsWonOnTheRightOne(int level, string wrongPlay, string rightPlay)
    {
        Program start = StartAt(level);

        // Every stage starts with three lives, so a wrong play must leave two.
        Assert.Contains("level " + level + ", lives 2", Play(start, wrongPlay));

        // The wait lets the wrong play's feedback end before the right play starts.
        string screen = Play(start, "wait 1;" + rightPlay + ";wait 0.5");
        Assert.Contains(level == 40 ? "== Victory ==" : "level " + (level + 1) + ", lives 2", screen);
    }

    [Fact]
    public void StageShownAgainForgetsTheWinTimerOfTheAttemptBefore()
    {
        // Four taps start the win timer, and hiding and showing the stage must drop it, so waiting
        // alone wins nothing.
        Program start = StartAt(37);
        Play(start, "tap Button;tap Button;tap Button;tap Button");
        Game(start).enableCurrentLevel(false);
        Game(start).enableCurrentLevel(true);

        Assert.Contains("level 37, lives 3", Play(start, "wait 4.5"));
        // After the reset, four new taps and the wait still win as usual.
        Assert.Contains("level 38, lives 3", Play(start, "tap Button;tap Button;tap Button;tap Button;wait 4.5"));
    }

    [Theory]
    [InlineData(7, "drag Grand Ma 2 3;wait 6", new[] { "level 8, lives 3" })]
    [InlineData(7, "wait 2.5", new[] { "level 7, lives 2" })]
    [InlineData(7, "drag Stop 0 3", new[] { "level 7, lives 2" })]
    [InlineData(9, "drag Line 0 0;drag Circle 1 1;drag Cigarette -1 1.5;wait 0.5", new[] { "level 10, lives 3" })]
    [InlineData(9, "drag Line 0 0;drag Circle 5 5", new[] { "level 9, lives 2", "Line at (0, 0)", "Circle at (-4, 0)" })]
    public void DragStageIsWonOrLostWhereThingsAreDropped(int level, string commands, string[] expected)
    {
        string screen = Play(StartAt(level), commands);

        Assert.All(expected, e => Assert.Contains(e, screen));
    }

    [Fact]
    public void LevelsFileHoldsFortyLevelsWhoseStagesAreTheStageObjects()
    {
        Program start = Start();

        Assert.Equal(40, levels.Length);
        // Stages are the type 0 levels, keyed by their number as text.
        string[] stages = Enumerable.Range(1, 40).Where(n => levels[n - 1].type == 0).Select(n => n.ToString()).ToArray();
        // Keys are sorted as numbers, because as text "10" would come before "2".
        Assert.Equal(stages, Game(start).m_levelsDict.Keys.OrderBy(int.Parse));
        Assert.All(levels.Where(l => l.type == 0), l => Assert.Equal(-1, l.correctAnswer));
        Assert.All(levels.Where(l => l.type != 0), l => Assert.InRange(l.correctAnswer, 0, 3));
        Assert.All(levels.Where(l => l.type != 0), l => Assert.Equal(4, l.Answers.Length));
        // Every type 2 level needs a sprite resource named after its level number.
        Assert.All(Enumerable.Range(1, 40).Where(n => levels[n - 1].type == 2), n => Assert.NotNull(Resources.Load<Sprite>(n.ToString())));
    }

    [Theory]
    [InlineData(0, true)]
    [InlineData(1, false)]
    public void InterstitialComesEveryFewAdvancesOnceItsDelayHasPassedUnlessAdsAreOff(int noAds, bool shown)
    {
        Program start = StartAt(2, ("thq2_noads", noAds));
        // Waiting 31 lets the delay pass, and the third advance from level 2 then brings the
        // interstitial unless ads are off.
        string screens = Play(start, "tap Blue;wait 31;tap Anvil;wait 0.5") + Play(start, "tap Cat;wait 0.5");
        Assert.Equal(shown, screens.Contains("interstitial shown"));

        // The next three advances have no such wait, so none of them may show the interstitial.
        Assert.DoesNotContain("interstitial shown", Play(start, "tap Banana;wait 0.5;tap Bat;wait 0.5;drag Grand Ma 2 3;wait 6"));
    }

    [Theory]
    [InlineData(0, true)]
    [InlineData(1, false)]
    public void AppLovinStartsWithTheSceneAndShowsWhenGameOverGoesToTheMenuUnlessAdsAreOff(int noAds, bool shown)
    {
        Program start = Start(("thq2_noads", noAds));
        // A "wait 0" runs the first frame, where AppLovin starts.
        Assert.Equal(shown, Play(start, "wait 0").Contains("AppLovin started"));

        string screen = Play(start, toGameOver + ";tap Menu");
        Assert.Equal(shown, screen.Contains("AppLovin interstitial shown"));
    }

    [Fact]
    public void FreeCoinsVideoGivesFiftyCoinsInAPopUpThatCollectCloses()
    {
        Program start = Start();

        string screen = Play(start, "tap FreeCoins");
        Assert.Contains("video shown: rewardedVideo, Finished", screen);
        Assert.Contains("Title: Congratulations", screen);
        Assert.Contains("Message: + 50", screen);
        Assert.Equal(100, PlayerPrefs.GetInt("thq2_coins"));

        screen = Play(start, "tap PopUpButton;wait 0.5;tap Play");
        Assert.Contains("== Menu, Game ==", screen);
        Assert.Contains("Coins: 100", screen);
    }

    [Fact]
    public void SkippedVideoGivesNothingAndDoesNotContinue()
    {
        Program start = Start();
        Advertisement.result = ShowResult.Skipped;

        Assert.DoesNotContain("PopUp", Play(start, "tap FreeCoins"));
        // The default of 50 makes the check hold whether or not the coins key was ever saved.
        Assert.Equal(50, PlayerPrefs.GetInt("thq2_coins", 50));

        string screen = Play(start, toGameOver + ";tap Continue;wait 1");
        Assert.Contains("== Game, GameOver ==", screen);
    }

    [Fact]
    public void GiftsShakeWhileFreeCoinsCanBeTappedAndIdleWithoutNetwork()
    {
        Program start = Start();
        string screen = Play(start, "tap Play;wait 0.5");
        Assert.Contains("GameGift gift shakes", screen);
        Assert.Contains("tap: GameGift", screen);

        Application.internetReachability = NetworkReachability.NotReachable;
        screen = Play(start, "wait 0.1");
        Assert.Contains("GameGift gift is idle", screen);
        Assert.DoesNotContain("GameGift,", screen);
    }

    [Fact]
    public void SoundButtonMutesAndTheChoiceHoldsAtTheNextStart()
    {
        Assert.Contains("Sound: SoundOff", Play(Start(), "tap Sound"));

        // A new Program without Start keeps the same prefs file, like a restart on the same
        // device.
        Program start = new Program();
        Assert.Contains("Sound: SoundOff", Play(start, "wait 0"));
        Assert.DoesNotContain("sound: error", Play(start, "tap Play;" + wrong));

        start = new Program();
        Assert.Contains("Sound: SoundOn", Play(start, "tap Sound"));
        Assert.Contains("sound: error", Play(start, "tap Play;" + wrong));
    }

    [Fact]
    public void RateUsComesOnTheThirdStartLaterCountsAgainAndOkNeverAsksAgain()
    {
        Program start = Start();
        Assert.DoesNotContain("RateUs", Play(start, "wait 1"));
        Assert.DoesNotContain("RateUs", Play(new Program(), "wait 1"));
        // The third start is the first to ask for a rating.
        Assert.Contains("== Menu, RateUs ==", Play(start = new Program(), "wait 1"));

        // Later restarts the count, so only the third start after it asks again.
        Assert.Contains("== Menu ==", Play(start, "tap Later;wait 1"));
        Assert.DoesNotContain("RateUs", Play(new Program(), "wait 1"));
        Assert.DoesNotContain("RateUs", Play(new Program(), "wait 1"));
        Assert.Contains("== Menu, RateUs ==", Play(start = new Program(), "wait 1"));

        // OK stops the question for every later start.
        Assert.Contains("open: market://details?id=" + Application.identifier, Play(start, "tap OK"));
        Assert.Contains("== Menu ==", Play(start, "wait 1"));
        for (int i = 0; i < 4; i++)
        {
            Assert.DoesNotContain("RateUs", Play(new Program(), "wait 1"));
        }
    }

    [Fact]
    public void ContainersAreTheTaggedPanelsFoundByName()
    {
        Program start = Start();
        Play(start, toGameOver);

        // The table is built again after game over, so both open panels are in it.
        GetContainers.SetContainerHashTable();
        Assert.Equal(new[] { "Game", "GameOver" }, GetContainers.GetAllContainers());
        GameObject[] found = GetContainers.GetMultipleContainers(new[] { "GameOver", "Game" });
        Assert.Equal(new[] { "GameOver", "Game" }, found.Select(c => c.name));
        Assert.Same(found[1], GetContainers.GetSingleContainer("Game"));
        // A name with no tagged panel gives null.
        Assert.Null(GetContainers.GetSingleContainer("Shop"));
    }
}
