/*
 * Boots the game through Play, issues clicks, taps, waits and keys as text commands, then checks
 * scene objects, the shared Data.aObj table and the log. Play.Row gives the object for a table
 * row, or null where that row has none in the current scene.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void BootRunsTheMainMenuScript()
    {
        Play.Boot();

        Assert.NotNull(GameObject.Find("StartButton"));
        // The main menu row's column 13 script is set(6,+1).
        Assert.Equal("1", Data.aObj[6, 3]);
        Assert.False(Play.Logged("Exception"));
    }

    [Fact]
    public void NewGameEntersTheFirstRoomWithColumnThreeStates()
    {
        Play.Boot();
        // The speech bundle loads first, behind the loading bar.
        Play.Do("click StartButton");
        GameObject loadingBar = GameObject.Find("LoadingBarText");
        Assert.Equal("Opening language pack", loadingBar.GetComponent<UnityEngine.UI.Text>().text);
        Play.Do("wait 2");
        Assert.False(loadingBar.activeInHierarchy);

        // Row 2, column 3 reads "12" in the first room and "16" after the door, so it follows the
        // room entered.
        Assert.Equal("12", Data.aObj[2, 3]);
        GameObject key = Play.Row(15);
        GameObject chest = Play.Row(18);
        Assert.NotNull(Play.Row(13));
        Assert.False(key.GetComponent<Renderer>().enabled);
        Assert.Null(chest);
        Assert.True(Play.Logged("A small room."));
    }

    [Fact]
    public void ADoorScriptEntersTheSecondRoom()
    {
        Play.Boot();
        // Row 13 is present in the first room and absent in the second, so clicking it leads
        // through.
        Play.Do("click StartButton", "wait 2", "click 13", "wait 2");

        Assert.Equal("16", Data.aObj[2, 3]);
        GameObject chest = Play.Row(18);
        Assert.True(chest.GetComponent<Renderer>().enabled);
        Assert.False(chest.GetComponent<Collider>().enabled);
        Assert.Null(Play.Row(13));
        Assert.True(Play.Logged("A long hall."));
    }

    [Fact]
    public void SavedLanguagesAppliedAtOnceCallTheListenersWithTheSpeechBundleOpen()
    {
        Play.Boot();
        LocalizationManager.blockLoadingOfAssetBundle = false;
        AudioClip clip = null;
        // The clip is fetched inside the listener, so this needs the speech bundle already open
        // when the listener runs.
        LocalizationManager.locaManager.OnAssetBundleLoaded += () => clip = LocalizationManager.GetSpeechClip("hello01");

        // Each content set asks for the speech bundle again while it is loading.
        LocalizationManager.LoadData(LocalizationManager.GetSaveData());
        Play.Do("wait 1");

        Assert.Equal("hello01", clip.name);
    }

    [Fact]
    public void ATapOnTheStartButtonStartsTheGame()
    {
        Play.Boot();
        // Two seconds cover the loading bar, as in the click test.
        Play.Do("tap StartButton", "wait 2");

        Assert.Equal("12", Data.aObj[2, 3]);
    }
}
