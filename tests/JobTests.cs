/*
 * Drives whole jobs of the game through the Play base class: each test starts on a fresh
 * PlayerPrefs file, sends typed commands (wait, press, enter, release) to the host, then checks
 * the active scene's build index, which objects exist, their texts and the saved keys. Restart
 * models a new launch that keeps what was saved, which the first-run, wheel and level-select tests
 * need. Levels are reached through Play.Level, and expected words, extras and clues come from
 * Scenes.Levels, so the checks follow the level data. Build index 0 is the splash, 1 the menu, and
 * level n loads index n + 1.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>One test a job of the game, started from the example host.</summary>
public class JobTests : Play
{
    /// <summary>
    /// Each row is the level, its target word, the coins that word pays, a wrong anagram of the
    /// same length and an extra word; with 100 coins the wrong word leaves 99, the target adds pay
    /// (level 1: 99 + 15 = 114) and the extra adds 5 once, giving 104 + pay.
    /// </summary>
    public static TheoryData<int, string, int, string, string> Kinds = new TheoryData<int, string, int, string, string>
    {
        { 1, "RATE", 15, "TEAR", "TEA" },
        { 2, "OWN", 10, "NOW", "ON" },
        { 3, "STONE", 20, "TONES", "SET" },
    };

    [Fact]
    public void SplashLoadsTheMenuAfterOneSecond()
    {
        // After 0.9 seconds the splash is still index 0, and after a further 1.1 it has become the
        // menu, index 1.
        Run("wait 0.9");
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        Run("wait 1.1");
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void FirstRunSetsUpAndALaterRunKeepsProgress()
    {
        Run("wait 2.1");
        // A first run saves 500 coins, open level 1 and ads 1, and without HasPlayed no words
        // marker shows.
        Assert.Equal((500, 1, 1), (Coins, PlayerPrefs.GetInt("openlevel"), PlayerPrefs.GetInt("ads")));
        Assert.False(Shown("words1"));

        PlayerPrefs.SetInt("openlevel", 3);
        PlayerPrefs.SetInt("Currency", 640);
        // The relaunch reads the copied file, so 640 coins hold, and with open level 3 markers
        // show for levels 1 and 2 only.
        Restart();
        Run("wait 2.1");
        Assert.Equal(640, Coins);
        Assert.True(Shown("words1") && Shown("words2"));
        Assert.False(Shown("words3"));
    }

    [Fact]
    public void LevelSelectOpensUpToTheOpenLevel()
    {
        PlayerPrefs.SetInt("HasPlayed", 1);
        Run("wait 2.1");
        Assert.True(Find("level1").GetComponent<Button>().interactable && Shown("fox1"));

        PlayerPrefs.SetInt("openlevel", 2);
        PlayerPrefs.SetInt("stars1", 3);
        Restart();
        Run("wait 2.1");
        Assert.True(Shown("page1"));
        // With open level 2 only the first two buttons accept presses; level 2 had no stars saved,
        // and the select writes stars2 = 1 and gives it the one-star sprite.
        Assert.Equal(new[] { true, true, false, false }, Enumerable.Range(1, 4).Select(i => Find("level" + i).GetComponent<Button>().interactable));
        Assert.Equal("star3", Find("stars1").GetComponent<Image>().sprite.name);
        Assert.Equal("star1", Find("stars2").GetComponent<Image>().sprite.name);
        Assert.Equal(1, PlayerPrefs.GetInt("stars2"));
        Assert.True(Shown("fox2"));
        Assert.False(Shown("fox1"));

        // Pressing locked level 3 keeps the menu, index 1, while level 2 loads index 3.
        Run("press level3", "wait 1.1");
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Run("press level2", "wait 1.1");
        Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void ScoreCardShowsScoresAndRaisesCoinsToTheFloor()
    {
        PlayerPrefs.SetInt("HasPlayed", 1);
        PlayerPrefs.SetInt("openlevel", 3);
        PlayerPrefs.SetInt("Currency", 120);
        PlayerPrefs.SetInt("Level5", 7);
        Run("wait 2.1");
        Assert.Equal("7", TextOf("level5score"));
        // Saved Level5 shows 7; a missing Level12 shows 0 and is written as a key, and 120 coins
        // are raised to a floor of 300.
        Assert.Equal("0", TextOf("level12score"));
        Assert.True(PlayerPrefs.HasKey("Level12"));
        Assert.Equal("300 coins", TextOf("scorecoins"));
        Assert.Equal(300, Coins);
    }

    [Fact]
    public void CoinDisplayFollowsTheSavedCoins()
    {
        Run("wait 2.1");
        PlayerPrefs.SetInt("Currency", 321);
        Run("wait 0.05");
        Assert.Equal("321", TextOf("coins"));

        Run("press level1", "wait 1.1", "press hint", "wait 0.05");
        // The display follows the saved total within one 0.05-second frame; a hint then takes 25
        // coins, 321 - 25 = 296.
        Assert.Equal("296", TextOf("coins"));
    }

    [Fact]
    public void DailyWheelPaysItsPrizeOnceADay()
    {
        Run("wait 2.1");
        Restart();
        Run("wait 2.1");
        GameObject wheel = Find("wheel");
        Run("press spin");
        bool coinShown = false;
        // Polls in 0.05-second steps, at most 400 of them (20 seconds), until the prize panel
        // appears, noting whether any of coin1 to coin5 showed on the way.
        for (int frame = 0; frame < 400 && !Shown("wheelpanel"); frame++)
        {
            Run("wait 0.05");
            coinShown |= Enumerable.Range(1, 5).Any(c => Shown("coin" + c));
        }
        // The prize slot is the wheel's final z angle in 45-degree steps: 134 degrees rounds to 3,
        // and 360 gives 8 % 8 = 0.
        int prize = wheel.GetComponent<SpinWheel>().prize[(int)System.Math.Round(wheel.transform.eulerAngles.z / 45) % 8];
        Assert.True(coinShown);
        // A prize of 100 doubles the 500 starting coins to 1000; any other prize is added to them.
        Assert.Equal(prize == 100 ? 1000 : 500 + prize, Coins);
        Assert.False(Shown("spin"));

        // Launching again shows the panel straight away and offers no spin.
        Restart();
        Run("wait 2.1");
        Assert.True(Shown("wheelpanel"));
        Assert.False(Shown("spin"));
    }

    [Fact]
    public void VideoRewardAddsFiveCoins()
    {
        Run("wait 2.1", "press freecoins");
        // 500 starting coins plus the 5-coin reward.
        Assert.Equal(505, Coins);
        Assert.Contains("OpenURL https://youtu.be/bA4-FRJ5afc", Output.ToString());
    }

    [Fact]
    public void ShareAndLinksOpen()
    {
        Run("wait 2.1", "press share", "wait 0.05", "press rate", "press watch", "press ads", "press similarapps");
        string printed = Output.ToString();
        Assert.Contains("setAction(\"android.content.Intent.ACTION_SEND\"); setType(\"text/plain\"); putExtra(\"android.content.Intent.EXTRA_SUBJECT\", \"Hey, guys check this out!!\")", printed);
        Assert.Contains("\"https://play.google.com/store/apps/details?id=com.examplestudio.wordfox\") }, \"Share Via\")", printed);
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.examplestudio.wordfox", printed);
        Assert.Contains("OpenURL https://www.youtube.com/watch?v=dicgjskLVJc", printed);
        Assert.Contains("OpenURL https://www.ads.example", printed);
        Assert.Contains("OpenURL https://play.google.com/store/search?q=examplestudio", printed);
    }

    [Fact]
    public void MuteHoldsInTheNextScene()
    {
        Run("wait 2.1", "press mute");
        Assert.False(Find("music").GetComponent<AudioSource>().enabled);
        Assert.True(Shown("unmute") && !Shown("mute"));

        // The extra frame lets the new scene's sound objects take up the mute, which chalksound
        // then shows.
        Run("press level1", "wait 1.1", "wait 0.05");
        Assert.False(Find("chalksound").GetComponent<AudioSource>().enabled);
        Assert.True(Shown("unmute") && !Shown("mute"));
        Run("press unmute");
        Assert.True(Find("chalksound").GetComponent<AudioSource>().enabled);
        Assert.True(Shown("mute"));
    }

    [Fact]
    public void LoadingShowsProgressReloadsAndQuits()
    {
        Run("wait 2.1", "press level1", "wait 0.5");
        float progress = Find("loadingbar").GetComponent<Slider>().value;
        // Half a second into loading level 1 the bar must be neither empty nor full.
        Assert.InRange(progress, 0.3f, 0.9f);
        Run("wait 0.6", "press closenotification", "press reload", "wait 1.1");
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
        Assert.True(Shown("notification"));

        // Booting again without Restart keeps the same prefs file; quit makes Execute return
        // false, which Run stores in Running.
        Host.Boot();
        Run("wait 2.1", "press quit");
        Assert.False(Running);
    }

    [Fact]
    public void LevelHelpersShowAndHide()
    {
        Run("wait 2.1", "press level1", "wait 1", "wait 0.05");
        // The sparkle lasts one frame, hand1 and welcome give way to hand2 within 3 seconds, and
        // hand2 is gone 3 seconds later.
        Assert.True(Shown("hand1") && Shown("sparkle") && Shown("welcome"));
        Run("wait 0.05");
        Assert.False(Shown("sparkle"));
        Run("wait 3");
        Assert.True(Shown("hand2") && !Shown("hand1") && !Shown("welcome"));
        Run("wait 3");
        Assert.False(Shown("hand2"));
    }

    [Theory]
    [MemberData(nameof(Kinds))]
    public void PlayALevel(int level, string target, int pay, string wrong, string extra)
    {
        Level(level, 100);
        Run("enter " + target[0]);
        // One letter alone puts no word in the display.
        Assert.Equal("", TextOf("word"));
        Run("release", "press closenotification");
        Drag(wrong);
        // The wrong anagram leaves a single finger line and costs one coin.
        Assert.Single(FingerLines());
        Assert.Equal(99, Coins);
        // Blue switches the chalk colour, so the line for the next letters is RGB 0.5, 0.9, 1.
        Run("press blue", "enter " + target[0], "enter " + target[1]);
        Color colour = Find("chalkline(Clone)").GetComponent<LineRenderer>().startColor;
        Assert.Equal((0.5f, 0.9f, 1f), (colour.r, colour.g, colour.b));
        foreach (char letter in target.Substring(2))
            Run("enter " + letter);
        Run("wait 1", "release", "wait 0.5");
        Assert.Equal(99 + pay, Coins);
        // The found word fills slots slotN_1 to slotN_N, N being its length.
        Assert.Equal(target, string.Concat(Enumerable.Range(1, target.Length).Select(i => TextOf("slot" + target.Length + "_" + i))));

        Drag(extra);
        // A second drag of the same extra pays nothing, so coins rise by 5 only.
        Drag(extra);
        Assert.Equal(104 + pay, Coins);
        int extras = Scenes.Levels[level - 1].Extras.Length;
        Assert.Equal("1 / " + extras, TextOf("extracount"));
        // Counter and slider both count one found extra out of the level's Extras, the slider to
        // three decimal places.
        Assert.Equal(1f / extras, Find("extraslider").GetComponent<Slider>().value, 3);
    }

    static GameObject[] FingerLines() => SceneManager.GetActiveScene().GetRootGameObjects().Where(o => o.name == "fingerline(Clone)").ToArray();

    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    [InlineData(3)]
    public void HintsAndClues(int level)
    {
        Level(level, 125);
        // 125 coins cover five 25-coin buys; the first hint leaves 100 and reveals the last letter
        // of the first three-letter word.
        Run("press closenotification", "press hint", "wait 0.05");
        Assert.Equal(100, Coins);
        string three = Scenes.Levels[level - 1].Words.First(w => w.Length == 3);
        Assert.Equal(three.Substring(2), TextOf("slot3_3"));
        // These hints finish that word and then reveal the last letter of the next word, two
        // letters long in level 2 and four in the others.
        Run("press hint", "press hint", "press hint");
        Assert.Equal(three, TextOf("slot3_1") + TextOf("slot3_2") + TextOf("slot3_3"));
        string next = Scenes.Levels[level - 1].Words.First(w => w.Length == (level == 2 ? 2 : 4));
        Assert.Equal(next.Substring(next.Length - 1), TextOf("slot" + next.Length + "_" + next.Length));

        // The clue spends the last 25 coins and shows the final entry of Clues.
        Run("press clue", "wait 0.05");
        Assert.Equal(Scenes.Levels[level - 1].Clues.Last(), TextOf("cluetext"));
        Assert.Equal(0, Coins);
        // With no coins a hint opens the buy panel, and while it is open a letter makes no word
        // and coins stay at 0.
        Run("press hint", "enter " + Scenes.Levels[level - 1].Letters[0]);
        Assert.True(Shown("buypanel"));
        Assert.Equal("", TextOf("word"));
        Assert.Equal(0, Coins);
    }

    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    [InlineData(3)]
    public void ShuffleRotatesTheLetters(int level)
    {
        Level(level, 100);
        string letters = Scenes.Levels[level - 1].Letters;
        // Tiles keep their order 0.9 seconds into a shuffle and by 1.1 seconds have turned one
        // place left, so ABCD becomes BCDA.
        Run("press shuffle", "wait 0.9");
        Assert.Equal(letters[0].ToString(), TextOf("tile1"));
        Run("wait 0.2");
        Assert.Equal(letters.Substring(1) + letters[0], string.Concat(Enumerable.Range(1, letters.Length).Select(i => TextOf("tile" + i))));
    }

    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    [InlineData(3)]
    public void CompleteALevel(int level)
    {
        Level(level, 100);
        Run("press closenotification");
        foreach (string word in Scenes.Levels[level - 1].Words)
            Drag(word);
        // With no extras found, finishing every word gives one star and opens level + 1.
        Run("wait 3");
        Assert.True(Shown("star1") && Shown("home"));
        Assert.False(Shown("star2"));
        Assert.Equal(1, PlayerPrefs.GetInt("stars" + level));
        Assert.Equal(level + 1, PlayerPrefs.GetInt("openlevel"));
    }
}
