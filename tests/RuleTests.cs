/*
 * Checks the edge rules the jobs rest on: coins never going below zero, shorter wrong words
 * costing nothing, clues and hints locking when spent, stars from extra words, the open level
 * never dropping and a wheel prize of 100 doubling the coins. Like JobTests it drives the game
 * through Play's typed commands on a fresh PlayerPrefs file, and one case clears
 * GMscript.extrawordslist and each tile's extrawordcounting directly to play a level as if it had
 * no extras.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The rules and branches the jobs rest on.</summary>
public class RuleTests : Play
{
    [Fact]
    public void AWrongWordNeverTakesCoinsBelowZero()
    {
        // With no coins a wrong same-length word leaves 0 instead of going negative.
        Level(1, 0);
        Run("press closenotification");
        Drag("TEAR");
        Assert.Equal(0, Coins);
    }

    [Theory]
    [InlineData(1, "TAR")]
    [InlineData(3, "TONE")]
    public void AWrongShorterWordCostsNothing(int level, string word)
    {
        Level(level, 100);
        Run("press closenotification");
        Drag(word);
        Assert.Equal(100, Coins);
    }

    [Fact]
    public void TheClueButtonLocksWhenTheCluesRunOut()
    {
        Level(1, 100);
        // Two clues at 25 each leave 50; after the second the clue text reads the remaining clue
        // and the button locks.
        Run("press closenotification", "press clue", "press clue", "wait 0.05");
        Assert.Equal("Have a meal (3)", TextOf("cluetext"));
        Assert.False(Find("clue").GetComponent<Button>().interactable);
        Assert.Equal(50, Coins);
    }

    [Fact]
    public void RunningOutOfHintsMarksTheWordsDoneAndEndsTheLevel()
    {
        // 175 coins buy exactly seven 25-coin hints, after which the hint button locks, the level
        // ends and level 2 opens.
        Level(1, 175);
        Run("press closenotification");
        for (int i = 0; i < 7; i++)
            Run("press hint");
        Assert.False(Find("hint").GetComponent<Button>().interactable);
        Run("wait 3");
        Assert.True(Shown("gamecomplete"));
        Assert.Equal(0, Coins);
        Assert.Equal(2, PlayerPrefs.GetInt("openlevel"));
    }

    [Theory]
    [InlineData(1, false, 2)]
    [InlineData(4, false, 3)]
    [InlineData(0, true, 3)]
    public void StarsFollowTheExtraWordsFound(int found, bool noExtras, int stars)
    {
        Level(1, 100);
        Run("press closenotification");
        if (noExtras)
        {
            GMscript.extrawordslist.Clear();
            foreach (Clickcontrol tile in Enumerable.Range(1, 4).Select(i => Find("tile" + i).GetComponent<Clickcontrol>()))
                tile.extrawordcounting = 0;
        }
        foreach (string word in Scenes.Levels[0].Extras.Take(found).Concat(Scenes.Levels[0].Words))
            Drag(word);
        Run("wait 4");
        Assert.Equal(stars, PlayerPrefs.GetInt("stars1"));
        Assert.Equal(stars == 3, Shown("star3"));
        Assert.True(Shown("star2"));
    }

    [Fact]
    public void AReplayedLevelNeverLowersTheOpenLevel()
    {
        Level(1, 100, open: 3);
        Run("press closenotification");
        foreach (string word in Scenes.Levels[0].Words)
            Drag(word);
        Run("wait 3");
        Assert.Equal(1, PlayerPrefs.GetInt("stars1"));
        Assert.Equal(3, PlayerPrefs.GetInt("openlevel"));
    }

    [Fact]
    public void AnotherThreeLetterWordDoesNotEndATwoAndThreeLetterLevel()
    {
        Level(2, 100);
        Run("press closenotification");
        Drag("OWN");
        Drag("NOW");
        Run("wait 3");
        Assert.False(Shown("gamecomplete"));
        Assert.Equal(2, PlayerPrefs.GetInt("openlevel"));
    }

    [Fact]
    public void AWheelPrizeOfHundredDoublesTheCoins()
    {
        PlayerPrefs.SetInt("Currency", 700);
        Run("wait 2.1");
        SpinWheel wheel = Find("wheel").GetComponent<SpinWheel>();
        // Every slot pays 100, so any stop doubles 700 to 1400; 20 seconds covers the whole spin.
        wheel.prize = Enumerable.Repeat(100, 8).ToList();
        Run("press spin", "wait 20");
        Assert.Equal(1400, Coins);
    }
}
