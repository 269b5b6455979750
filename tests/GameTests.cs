/*
 * Drives the game through Program.Build and Program.Step as typed lines would, then checks scene
 * state or console output. The constructor builds a new scene before each test, and Output routes
 * Console.Out into a StringWriter so a test can compare the exact lines that its steps print.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The game's singletons are static and PlayerPrefs is one file, so these tests stay in one class
// and run one at a time, each on a new scene.
public class GameTests
{
    BestMain main;

    public GameTests()
    {
        // Without this, the new scene's BestGameSettings would find the previous test's instance;
        // the best-score test shows that such a second instance destroys itself.
        BestGameSettings.Instance = null;
        Program.Build();
        main = BestMain.Instance;
    }

    static string Output(params string[] lines)
    {
        StringWriter output = new StringWriter();
        // Step's returned screen line is dropped, so the capture holds only what the called
        // methods print, including the exception lines Step writes; Trim leaves an empty string
        // when nothing was printed.
        Console.SetOut(output);
        foreach (string line in lines)
        {
            Program.Step(line);
        }
        return output.ToString().Trim();
    }

    [Fact]
    public void LevelSelectWrapsBothWaysAndKeepsASingleLevelShown()
    {
        BestSelectLevel select = BestSelectLevel.Instance;
        // From index 0, moving left wraps to the last of the six previews.
        Program.Step("BestSelectLevel SwitchLeft");
        Assert.Equal(5, select.levelIndex);
        Assert.False(select.levels[0].activeSelf);
        Assert.True(select.levels[5].activeSelf);
        Program.Step("BestSelectLevel SwitchRight");
        Assert.Equal(0, select.levelIndex);

        // With a single preview, both directions wrap onto index 0, so it must stay shown after
        // each switch.
        select.levels = new[] { select.levels[0] };
        select.gameObject.SendMessage("Awake");
        select.SwitchLeft();
        select.SwitchRight();
        Assert.True(select.levels[0].activeSelf);
    }

    [Fact]
    public void LoadLevelOpensTheLevelAndABadIndexFailsWithoutStoppingTheGame()
    {
        Program.Step("BestSelectLevel SwitchRight");
        // SwitchRight moved the index to 1, so this opens level 2.
        Program.Step("BestSelectLevel LoadLevel");
        Assert.True(main.gameObject.activeSelf && main.levels[1].activeSelf);
        Assert.InRange(main.normalValue, 0.05f, 1f);
        for (int i = 1; i <= 6; i++)
        {
            Program.Step("BestSelectLevel LoadLevel" + i);
            Assert.True(main.levels[i - 1].activeSelf);
        }
        // BestMain.LoadLevel takes a zero-based index, so 6 is past the six levels; Step catches
        // the exception, and DoNotWrapExceptions keeps its type from being wrapped, so this is the
        // printed line.
        Assert.Equal("IndexOutOfRangeException: Index was outside the bounds of the array.", Output("BestMain LoadLevel 6"));
        Program.Step("BestMain LoadLevel 2");
        Assert.Same(main.levels[2], main.activeLevel);
    }

    [Fact]
    public void FiltersFollowTheSliderAndTheTargetChangesAfterUpdateTime()
    {
        Program.Step("BestSelectLevel LoadLevel1");
        float target = main.normalValue;
        Program.Step("slider 0.4");
        // For example, a target of 0.7 and a slider of 0.4 give filter1 alpha 0.7 and filter2
        // alpha 0.3.
        Assert.Equal(1 - Math.Abs(target - 0.4f), main.filter1.alpha, 5);
        Assert.Equal(Math.Abs(target - 0.4f), main.filter2.alpha, 5);
        // The two earlier steps ran one frame each, so this makes 299 frames of 1/60 s; the target
        // must still be unchanged here and differ after the next two frames.
        Program.Step("frames 297");
        Assert.Equal(target, main.normalValue);
        Program.Step("frames 2");
        Assert.NotEqual(target, main.normalValue);
    }

    [Fact]
    public void EachColourPressAddsOneCurrencyThatANewShopReadsBack()
    {
        int currency = ShopController.Instance.currency;
        Program.Step("BestMain RedColorFilter");
        Assert.Equal(new Color(1, 0, 0, 0), main.filter1.color);
        Assert.Equal(currency + 1, ShopController.Instance.currency);

        // A new shop's Awake reads playerprefs.txt, so it sees the saved sum; the file outlives
        // runs, which is why the check is relative.
        ShopController shop = new GameObject("Shop").AddComponent<ShopController>();
        shop.gameObject.SendMessage("Awake");
        Assert.Equal(currency + 1, shop.currency);
    }

    [Fact]
    public void CloseLevelShowsTheLevelSelectAndResetsSliderAndFilters()
    {
        Program.Step("BestSelectLevel LoadLevel2");
        Program.Step("BestMain CloseLevel");
        Assert.False(main.gameObject.activeSelf || main.levels[1].activeSelf);
        Assert.Equal(0, main.slider.value);
        Assert.Equal(0, main.filter1.alpha);
        Assert.Equal(1, main.filter2.alpha);
    }

    [Fact]
    public void LaserKeepsItsSpriteWhileHidden()
    {
        UI2DSprite laser = ((Weapon)Program.components["Weapon"]).laserSprite;
        Program.Step("Weapon SetColorRed");
        Program.Step("Weapon LaserActive false");
        Assert.False(laser.gameObject.activeSelf);
        Program.Step("Weapon LaserActive true");
        Assert.Equal("red", laser.sprite2D.name);
    }

    [Fact]
    public void PlaySoundPlaysALoadedClipAndOnlyWarnsOfAnUnknownOne()
    {
        Assert.Equal("[sound] plays laser", Output("BestAudioScript PlaySound laser"));
        Assert.Equal("Warning: Can't find audioclip with name : nosuch", Output("BestAudioScript PlaySound nosuch"));
    }

    [Fact]
    public void ALoopIgnoresAnotherClipUntilStopped()
    {
        AudioSource loop = BestAudioScript.Instance.loopSoundSource;
        // The second call prints nothing while ambient loops.
        Assert.Equal("[sound] loops ambient", Output("BestAudioScript PlayLoopSound ambient", "BestAudioScript PlayLoopSound laser"));
        Assert.Equal("ambient", loop.clip.name);
        Program.Step("BestAudioScript StopLoopSound");
        Assert.False(loop.isPlaying);
    }

    [Fact]
    public void MuteTouchesOnlyTheListedSources()
    {
        BestAudioScript audio = BestAudioScript.Instance;
        Program.Step("BestAudioScript MuteSounds true");
        Assert.True(audio.oneShotSoundsSource.mute && audio.loopSoundSource.mute);
        // Narrowing the array shows that muting goes through sources, not the two fields.
        audio.sources = new[] { audio.oneShotSoundsSource };
        Program.Step("BestAudioScript MuteSounds false");
        Assert.False(audio.oneShotSoundsSource.mute);
        Assert.True(audio.loopSoundSource.mute);
    }

    [Fact]
    public void BestScoreIsKeptAndASecondSettingsDestroysItself()
    {
        BestGameSettings first = BestGameSettings.Instance;
        Program.Step("BestGameSettings SaveNewBestScore 42");
        // Zeroing the static proves the second Awake reads 42 back from PlayerPrefs.
        BestGameSettings.bestScore = 0;
        BestGameSettings second = new GameObject("BestGameSettings").AddComponent<BestGameSettings>();
        second.gameObject.SendMessage("Awake");
        Assert.Equal(42, BestGameSettings.bestScore);
        Assert.False(second);
        Assert.Same(first, BestGameSettings.Instance);
    }

    [Fact]
    public void AdCallsReachAdMobAndAreSkippedWithoutIt()
    {
        Assert.Equal("[AdMob] ReloadNormalBanner", Output("BestGameSettings ReloadNormalBanner"));
        // Destroying the GameObject marks AdMob as destroyed too, so its Instance tests false and
        // both calls print nothing.
        UnityEngine.Object.Destroy(AdMob.Instance.gameObject);
        Assert.Equal("", Output("BestGameSettings ReloadNormalBanner", "BestGameSettings ShowInterstitialBanner"));
    }
}
