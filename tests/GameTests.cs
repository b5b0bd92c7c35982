using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test plays the scene the start builds, through the start's own commands.</summary>
public class GameTests
{
    static readonly Level[] levels = XmlController.GetLevels();

    /// <summary>A start with saved values of its own, as a first start on a new device.</summary>
    static Program Start(params (string key, int value)[] saved)
    {
        PlayerPrefs.file = Path.Combine(Path.GetTempPath(), "quiz-test-" + Guid.NewGuid() + ".txt");
        foreach ((string key, int value) in saved)
        {
            PlayerPrefs.SetInt(key, value);
        }
        return new Program();
    }

    static GameController Game(Program start) => start.managers.GetComponent<GameController>();
    static int Lives(Program start) => start.managers.GetComponent<LivesController>().GetCurrentLives();

    static string Play(Program start, string commands)
    {
        string screen = null;
        foreach (string command in commands.Split(';'))
        {
            screen = start.Command(command);
            Assert.False(screen.StartsWith("? "), screen);
        }
        return screen;
    }

    /// <summary>Plays from the menu, then moves on to a level as a won level before it would.</summary>
    static Program StartAt(int level)
    {
        Program start = Start();
        Play(start, "tap Play");
        GameController game = Game(start);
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

        string screen = Play(start, "tap Answer" + (levels[0].correctAnswer + 1) % 4 + ";wait 1");

        Assert.Contains("level 1, lives 2", screen);
        Assert.Contains("Question: " + levels[0].questionText, screen);
        Assert.Contains("tap: Hint, Answer0, Answer1, Answer2, Answer3", screen);
    }

    [Fact]
    public void RightAnswerBringsTheNextLevelAfterTheClips()
    {
        Program start = Start();
        Play(start, "tap Play");

        string screen = Play(start, "tap Answer" + levels[0].correctAnswer);
        Assert.Contains("level 1, lives 3", screen);
        Assert.DoesNotContain("Answer0", screen.Substring(screen.IndexOf("tap:")));

        screen = Play(start, "wait 0.4");
        Assert.Contains("level 2, lives 3", screen);
        Assert.Contains("Question: " + levels[1].questionText, screen);
        Assert.Contains("tap: Hint, Blue, Red", screen);
    }

    [Fact]
    public void NoLivesLeftBringsGameOverAndTheVideoContinuesTheSameLevel()
    {
        Program start = Start();
        string wrong = "tap Answer" + (levels[0].correctAnswer + 1) % 4;
        Play(start, "tap Play;" + wrong + ";" + wrong + ";" + wrong);

        Assert.Contains("== Game, GameOver ==", Play(start, "wait 1"));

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

        screen = Play(start, "tap PopUpButton;tap Close;wait 0.5;tap Hint");
        Assert.Contains("Coins: " + (50 - levels[0].coins), screen);
        Assert.Contains("Message: " + levels[0].solution, screen);
        Assert.DoesNotContain("PopUpButton", screen);
    }

    [Fact]
    public void SolutionWithTooFewCoinsPlaysTheErrorSoundAndChargesNothing()
    {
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
    public void StageCostsALifeOnAWrongPlayAndIsWonOnTheRightOne(int level, string wrong, string right)
    {
        Program start = StartAt(level);

        Assert.Contains("level " + level + ", lives 2", Play(start, wrong));

        string screen = Play(start, "wait 1;" + right + ";wait 0.5");
        Assert.Contains(level == 40 ? "== Victory ==" : "level " + (level + 1) + ", lives 2", screen);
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
        string[] stages = Enumerable.Range(1, 40).Where(n => levels[n - 1].type == 0).Select(n => n.ToString()).ToArray();
        Assert.Equal(stages, Game(start).m_levelsDict.Keys.OrderBy(int.Parse));
        Assert.All(levels.Where(l => l.type == 0), l => Assert.Equal(-1, l.correctAnswer));
        Assert.All(levels.Where(l => l.type != 0), l => Assert.InRange(l.correctAnswer, 0, 3));
        Assert.All(levels.Where(l => l.type != 0), l => Assert.Equal(4, l.Answers.Length));
        Assert.All(Enumerable.Range(1, 40).Where(n => levels[n - 1].type == 2), n => Assert.NotNull(Resources.Load<Sprite>(n.ToString())));
    }
}
