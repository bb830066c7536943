/*
 * Checks the game's links to the outside through the sample game's services room and its menu:
 * rating alerts, store and social addresses, the more-apps panel, news messages, episodic chapter
 * bundles, cloud requests, purchases and native calls. Play answers alerts and logs opened
 * addresses, toasts and notifications to Play.log, so most assertions search that log. Phone
 * writes device.json into a new temporary folder, which Play.Boot is given as the data folder.
 * EpisodicGame copies the project's Assets and the sample Documents into a new game folder,
 * switches episodicalSplitted on in its GMData.asset, and Start launches the game from there.
 */
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

public class ServiceTests
{
    // The services room behind the door of row 27, and its objects.
    static readonly string[] enterRoom = { "click StartButton", "wait 2", "click 13", "wait 2", "click 27", "wait 4" };
    const string rateSign = "click 202";
    const string rateNow = "click 203";
    const string storeSign = "click 204";
    const string radio = "click 205";
    /// <summary>
    /// The exact log line the store page produces; several tests check it.
    /// </summary>
    const string storePage = "OpenURL: https://apps.apple.com/app/com.DefaultCompany.Game";

    static string Sample([CallerFilePath] string here = "")
    {
        // CallerFilePath is filled in at compile time with this source file's path, so the folder
        // is found beside the test sources whatever the working directory is.
        return Path.Combine(Path.GetDirectoryName(here), "data");
    }

    /// <summary>
    /// A data folder holding the phone's settings.
    /// </summary>
    static string Phone(string settings)
    {
        // A random name keeps each phone's folder apart from other tests; the settings are written
        // as given, so "{}" sets nothing.
        string dir = Path.Combine(Path.GetTempPath(), "advtest-" + Path.GetRandomFileName());
        Directory.CreateDirectory(dir);
        File.WriteAllText(Path.Combine(dir, "device.json"), settings);
        return dir;
    }

    [Fact]
    public void TheRatingAlertAnsweredOpensTheStorePage()
    {
        Play.Boot();
        Play.Do(enterRoom);
        // Answer 2 does not end the asking: the second click alerts again, which gives two alert
        // lines and still no store page.
        Play.Do(rateSign, "wait 2", "answer 2", rateSign, "wait 2");

        Assert.Equal(2, Play.log.FindAll(l => l.StartsWith("[Alert] Rating: Please rate")).Count);
        Assert.False(Play.Logged(storePage));

        // Answer 0 to the open alert opens the store, clears askRating and stores rating 1.
        Play.Do("answer 0", "wait 1");

        Assert.True(Play.Logged(storePage));
        Assert.False(Data.askRating);
        Assert.Equal(1, PlayerPrefs.GetInt("rating"));
        // Clearing the log lets the last assertion see only what the following click causes.
        Play.log.Clear();
        Play.Do(rateSign, "wait 2");
        Assert.False(Play.Logged("[Alert]"));
    }

    [Fact]
    public void DecliningTheRatingNeverAsksAgainAndTheDirectOneAndShowAppStoreOpenAtOnce()
    {
        Play.Boot();
        Play.Do(enterRoom);
        // Answer 1 also stores rating 1, so the second click shows no alert at all.
        Play.Do(rateSign, "wait 2", "answer 1", "wait 1", rateSign, "wait 2");

        Assert.Single(Play.log.FindAll(l => l.StartsWith("[Alert] Rating:")));
        Assert.False(Play.Logged(storePage));
        Assert.Equal(1, PlayerPrefs.GetInt("rating"));

        // Neither command alerts first; both addresses are logged within these steps.
        Play.Do(rateNow, "wait 2", storeSign, "wait 2");

        Assert.True(Play.Logged(storePage));
        Assert.True(Play.Logged("OpenURL: https://apps.apple.com/developer/example-studio"));
    }

    [Fact]
    public void TheSocialButtonsOpenTheirAddresses()
    {
        Play.Boot();
        Play.Do(enterRoom);
        Play.Do("click FacebookButton", "click TwitterButton", "click RateButton");

        Assert.True(Play.Logged("OpenURL: https://www.facebook.com/ExampleStudio"));
        Assert.True(Play.Logged("OpenURL: https://twitter.com/ExampleStudio"));
        Assert.True(Play.Logged(storePage));
    }

    [Fact]
    public void TheMoreAppsListIsBuiltFromTheSampleAppData()
    {
        Play.Boot(Phone("{\"internetReachable\": true}"));
        Play.Do("click MoreAppsButton", "wait 1");

        Assert.True(Play.Logged("text BundleHeadline: More games"));
        Assert.True(Play.Logged("text AppName: Sample Quest"));
        Assert.True(Play.Logged("text AppNote: A short adventure."));
        Assert.True(Play.Logged("text AppName: Sample Puzzle"));
        // The panel hides its own button while it is open, and closing it brings the button back
        // and removes the entries.
        Assert.Null(GameObject.Find("MoreAppsButton"));
        // The icon is loaded as a 64-pixel-wide texture.
        Assert.Equal(64, GameObject.Find("AppIcon").GetComponent<UnityEngine.UI.Image>().sprite.texture.width);
        Play.Do("click AppLink");
        Assert.True(Play.Logged("OpenURL: https://store.example.com/sample-quest"));

        Play.Do("click MoreAppsCloseButton", "wait 3");

        Assert.NotNull(GameObject.Find("MoreAppsButton"));
        Assert.Null(GameObject.Find("AppName"));
    }

    [Fact]
    public void TheNewsMessageShowsOnceAndWithoutAConnectionTheAlertShows()
    {
        string dir = Phone("{}");
        Play.Boot(dir);
        Play.Do("wait 3", "click MoreAppsButton", "wait 1");

        // Without internetReachable in the settings the panel raises the connection alert and
        // lists no apps, yet the news headline still shows and its id is stored.
        Assert.True(Play.Logged("text MoreAppsHeadline: New: Sample Quest"));
        Assert.Equal("news01", PlayerPrefs.GetString("MA_LastMessage"));
        Assert.True(Play.Logged("[Alert] Connection: The connection could not be established."));
        Assert.False(Play.Logged("text AppName:"));

        // Booting the same folder again keeps the stored id, so the message is logged as already
        // shown and its headline stays hidden.
        Play.Boot(dir);
        Play.Do("wait 3");

        Assert.True(Play.Logged("Message: news01 wurde bereits angezeigt"));
        Assert.False(Play.Logged("text MoreAppsHeadline:"));
    }

    /// <summary>
    /// The sample game as an episodic build in a folder of its own, with the chapter downloads in
    /// its data folder; the player is started from there.
    /// </summary>
    static string EpisodicGame()
    {
        string game = Path.Combine(Path.GetTempPath(), "advgame-" + Path.GetRandomFileName());
        Play.Boot();
        // The working directory's Assets and the sample Documents make up a player folder; the
        // Documents become its data folder with the chapter downloads.
        CopyFolder(Path.Combine(Directory.GetCurrentDirectory(), "Assets"), Path.Combine(game, "Assets"));
        CopyFolder(Path.Combine(Sample(), "Documents"), Path.Combine(game, "data"));
        string settings = Path.Combine(game, "Assets", "Resources", "GamePrefs", "GMData.asset");
        // Replace matches the exact text with its spacing; if the asset is formatted otherwise,
        // the setting stays false without any error.
        File.WriteAllText(settings, File.ReadAllText(settings).Replace("\"episodicalSplitted\": false", "\"episodicalSplitted\": true"));
        return game;
    }

    static void Start(string game)
    {
        // Clearing the log lets later checks see only this start, and setting the current
        // directory makes relative "Assets" paths resolve inside the copy.
        Play.log.Clear();
        Directory.SetCurrentDirectory(game);
        Game.Start(Path.Combine(game, "data"));
    }

    static void CopyFolder(string from, string to)
    {
        // Directories are made first, so empty ones are copied too; the later CreateDirectory
        // covers a source with no subfolders.
        foreach (string dir in Directory.GetDirectories(from, "*", SearchOption.AllDirectories))
        {
            Directory.CreateDirectory(Path.Combine(to, Path.GetRelativePath(from, dir)));
        }
        Directory.CreateDirectory(to);
        foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
        {
            // File.Copy without overwrite throws when a target exists, so the destination has to
            // be new.
            File.Copy(file, Path.Combine(to, Path.GetRelativePath(from, file)));
        }
    }

    [Fact]
    public void AChaptersSpeechClipIsPlayedFromItsBundle()
    {
        string game = EpisodicGame();
        Start(game);
        Play.Do(enterRoom);
        Play.Do("key A");

        AudioSource speech = Data.MGS.interpreter.aSource;
        Assert.Equal("line1", speech.clip.name);
        Assert.True(speech.isPlaying);
        // Playing the line from the chapter's bundle leaves two entries in the jukebox.
        Assert.Equal(2, Data.speechSoundTable.jukebox.Count);

        Play.Do(radio, "wait 2");

        AudioSource music2 = Data.MGS.interpreter.music2;
        Assert.Equal("chapter1tune", music2.clip.name);
        // The tune from the download plays, ten seconds long within two decimals.
        Assert.Equal(10f, music2.clip.length, 2);
        Assert.True(music2.isPlaying);

        // Without the download there is no tune: the music stops and the script goes on.
        File.Delete(Path.Combine(game, "data", "chapter1tune.ogg"));
        Play.Do(radio, "wait 2");
        Assert.Null(music2.clip);
        Assert.False(Play.Logged("Exception"));
    }

    [Fact]
    public void AContinuedEpisodicStartLoadsTheInventorySounds()
    {
        string game = EpisodicGame();
        Start(game);
        Play.Do(enterRoom);
        // Answering the rating saves the game's properties, which the next start applies.
        Play.Do(rateSign, "wait 2", "answer 1", "quit");
        Assert.Null(Data.MGS.interpreter.invSounds);

        Start(game);

        // On the second start the saved properties make the game load the inventory sound bundle.
        Assert.Equal("Kapitel00Sounds_en.unity3d", Data.MGS.interpreter.invSounds.name);
    }

    [Fact]
    public void TheCloudRequestButtonsGiveTheirFeedbackAndTheCloudAnswersFromThePhone()
    {
        Play.Boot(Phone("{\"cloudAvailable\": true}"));
        Play.Do(enterRoom);
        Play.Do("click iCloudUploadButton");

        // The upload button logs a YES answer and plays a click sound.
        Assert.True(Play.Logged("Requester - YES"));
        Assert.NotNull(GameObject.Find("Audio: click"));

        // Each ConnectToCloud reads Device.cloudAvailable at the time of the call, so switching it
        // between calls flips connected.
        NativeFunctionsManager.iOS.ConnectToCloud();
        Assert.True(NativeFunctionsManager.iOS.cloudManager.connected);
        Device.cloudAvailable = false;
        NativeFunctionsManager.iOS.ConnectToCloud();
        Assert.False(NativeFunctionsManager.iOS.cloudManager.connected);

        // The buttons leave the quit requester of the menu free: cancel closes it, no-save quits.
        Play.Do("key Escape", "wait 1", "click BackToMenuButton", "wait 1", "click CancelBackToMenuButton", "wait 1");
        // Cancel closes the quit requester; no-save then returns to the main menu.
        Assert.Null(GameObject.Find("QuitRequester"));
        Play.Do("click BackToMenuButton", "wait 1", "click NoSaveOnQuitButton", "wait 4");
        Assert.NotNull(GameObject.Find("StartButton"));
    }

    [Fact]
    public void PurchasesAnswerUnpaidAndTheNativeCallsReachThePhone()
    {
        Play.Boot();
        NativeFunctions native = NativeFunctionsManager.iOS;
        string answer = null;

        // The answers are checked right after the calls, so the callbacks have run by the time
        // each call returns; unpaid gives "0" and paid gives "1".
        native.BuyProduct(data => answer = data, "chapter2");
        Assert.Equal("0", answer);
        Device.paid = true;
        native.GetProductIDDetails(data => answer = data, "chapter2");
        Assert.Equal("1", answer);

        native.SetLeaderboard("points", 10);
        native.ShowToast("Saved");
        native.SetNotificationWithIcon("Come back", "icon", "Chapter 2");
        // Score, toast and notification each reach the log in its own format.
        Assert.True(Play.Logged("Social.ReportScore: 10 points"));
        Assert.True(Play.Logged("[Toast] Saved"));
        Assert.True(Play.Logged("[Notification] Chapter 2: Come back"));
    }

    /// <summary>
    /// A server's list of two bundles, the second naming an app without a file, ending in a new
    /// line: closed while its second bundle waits, the panel stays closed; opened again, it is built.
    /// </summary>
    [Fact]
    public void TheMoreAppsPanelClosedWhileBuildingStaysClosedAndAServersListIsBuilt()
    {
        Play.Boot(Phone("{\"internetReachable\": true}"));
        string server = Path.Combine(Path.GetTempPath(), "advserver-" + Path.GetRandomFileName());
        CopyFolder(Path.Combine("Assets", "StreamingAssets", "MoreApps"), server);
        // The lines starting with * open the two bundles; app_missing has no file, and the list
        // ends in a new line.
        File.WriteAllText(Path.Combine(server, "appData.txt"), "*bundle_games\napp_samplequest\n*bundle_games\napp_samplepuzzle\napp_missing\n");
        // The address ends in a slash so that the file names can be added to it.
        MoreAppsOverall.moreAppData.url = "file://" + server + "/";
        // The list is read in the frame of the tap, its first entry shown in the next.
        Play.Do("click MoreAppsButton", "wait 0.03", "click MoreAppsCloseButton", "wait 1");

        Assert.True(Play.Logged("text AppName: Sample Quest"));
        // Closing stopped the build: the second bundle never appears and the panel's button is
        // back.
        Assert.False(Play.Logged("text AppName: Sample Puzzle"));
        Assert.NotNull(GameObject.Find("MoreAppsButton"));

        Play.Do("click MoreAppsButton", "wait 1");

        // Reopened, the panel builds the second bundle, and the app without a file raises no
        // exception.
        Assert.True(Play.Logged("text AppName: Sample Puzzle"));
        Assert.Null(GameObject.Find("MoreAppsButton"));
        Assert.False(Play.Logged("Exception"));
    }
}
