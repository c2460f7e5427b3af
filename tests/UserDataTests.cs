/*
 * Checks UserData, reached through the lobby scene, against PlayerPrefs and its text meshes. The
 * tests cover the starting values saved on a first run and the clone surviving LoadLevel, and
 * saved values read back. They also cover coins added at once or counted up over frames with their
 * sound, and experience raising the level, showing the level-complete text for a while and asking
 * for ads. Each test begins with Started, which builds the lobby and runs past Lobby.Start.
 */
using UnityEngine;
using Xunit;

public class UserDataTests : SceneTest
{
    static string[] Texts(UserData data)
    {
        return new[] { data.coinText.text, data.levelText.text, data.expText.text };
    }

    [Fact]
    public void FirstRunSavesStartingValuesAndKeepsThroughLoads()
    {
        var data = Started();
        Assert.Equal(1000, PlayerPrefs.GetFloat("Coins"));
        Assert.Equal(1, PlayerPrefs.GetInt("Level"));
        Assert.Equal(500, PlayerPrefs.GetFloat("ExperienceToLevel"));
        Assert.Equal(new[] { "1,000.00", "1", "0 / 500" }, Texts(data));
        // The leaderboard is expected to get two scores on a first run, 0 and then 1000.
        Assert.Equal(new[] { 0f, 1000f }, Find<GPS>("GPS").scores);
        Assert.Equal(0, data.expBar.transform.localScale.x);
        Application.LoadLevel("OceanPrincessSlots");
        // LoadLevel drops every object not marked by DontDestroyOnLoad, so this expects the clone
        // to be marked.
        Assert.Same(data.gameObject, GameObject.Find("UserData(Clone)"));
    }

    [Fact]
    public void LaterRunLoadsSavedValues()
    {
        PlayerPrefs.SetFloat("Coins", 250);
        PlayerPrefs.SetInt("Level", 3);
        PlayerPrefs.SetFloat("Experience", 1500);
        PlayerPrefs.SetFloat("LastLevelExperience", 1000);
        PlayerPrefs.SetFloat("ExperienceToLevel", 2000);
        var data = Started();
        Assert.Equal(new[] { "250.00", "3", "1,500 / 2,000" }, Texts(data));
        Assert.Equal(new[] { 250f }, Find<GPS>("GPS").scores);
        // The asserted bar widths fit 148.5 times the share of the level gained. (1500 - 1000) /
        // (2000 - 1000) = 0.5 gives 74.25, and (600 - 500) / (1000 - 500) = 0.2 gives 29.7.
        Assert.Equal(74.25f, data.expBar.transform.localScale.x);
    }

    [Fact]
    public void CoinsShowAtOnceOrCountUpWithTheirSound()
    {
        var data = Started();
        data.AddAllCoins(500);
        Assert.Equal("1,500.00", data.coinText.text);
        Assert.Equal(1500, PlayerPrefs.GetFloat("Coins"));

        data.AddCoins(100, true, 5);
        Assert.Equal(1600, PlayerPrefs.GetFloat("Coins"));
        Assert.Equal("1,500.00", data.coinText.text);
        // The saved total jumps to 1600 at once, while the text counts up: 1550 after 1 s and 1600
        // by 3 s.
        Engine.Frame(1);
        Assert.Equal("1,550.00", data.coinText.text);
        Assert.True(data.audio.isPlaying);
        Assert.Equal("Coins", data.audio.clip.name);
        Assert.Equal(80, data.audio.volume);
        Engine.Frame(1);
        Engine.Frame(1);
        Assert.Equal("1,600.00", data.coinText.text);
        Assert.False(data.audio.loop);
    }

    [Fact]
    public void ExperienceLevelsUpShowsTextAndAsksForAds()
    {
        var data = Started();
        var ads = Find<AdsManager>("AdsManager");
        data.AddExperience(600);
        Assert.Equal(2, PlayerPrefs.GetInt("Level"));
        Assert.Equal(500, PlayerPrefs.GetFloat("LastLevelExperience"));
        Assert.Equal(1000, PlayerPrefs.GetFloat("ExperienceToLevel"));
        Assert.Equal(new[] { "1,000.00", "2", "600 / 1,000" }, Texts(data));
        Assert.Equal(29.7f, data.expBar.transform.localScale.x, 3);
        Assert.Equal("Applovin", ads.shown[^1]);
        Assert.True(data.levelCompleteTxt.gameObject.activeSelf);
        // The text is expected to stay shown at 3 s and to be gone by 4.5 s.
        Engine.Frame(3);
        Assert.True(data.levelCompleteTxt.gameObject.activeSelf);
        Engine.Frame(1.5f);
        Assert.False(data.levelCompleteTxt.gameObject.activeSelf);

        // 600 + 300 = 900 is still below the 1000 needed, so the level stays 2. The next 100
        // reaches it, and this level-up asks for the Gameplay ad.
        data.AddExperience(300);
        Assert.Equal("2", data.levelText.text);
        data.AddExperience(100);
        Assert.Equal("3", data.levelText.text);
        Assert.Equal("Gameplay", ads.shown[^1]);
    }
}
