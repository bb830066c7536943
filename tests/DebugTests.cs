/*
 * Drives the game through the Play harness as a developer would, and checks the debug tools
 * against what the harness logs, what GUI texts show, PlayerPrefs and the static state in Data,
 * CData and MASC_Global. Most tests boot, walk through the second room into the tools room and
 * switch debug mode on by password before using the overlay's pages or the room's rows. The order
 * matters: debug mode must be on before any page key has an effect, and the screenplay tests
 * download before they click a row or read the table. Row numbers in the constants index both
 * Data.aObj and the click targets.
 */
using System.Collections;
using System.IO;
using System.Text;
using UnityEngine;
using Xunit;

/// <summary>
/// The developer tools as a developer uses them: the corner button switches debug mode by
/// password, which shows the overlay of pages; in the tools room (Door15 in the second room) the
/// downloaded screenplay changes the notice's script, the breaker runs editorBreak(), the slate
/// killObj(), and the cupboard is a click mask.
/// </summary>
public class DebugTests
{
    // Rows of the tools room.
    const int notice = 207, breaker = 208, slate = 209, cupboard = 210;

    /// <summary>
    /// Each wait gives a room change time to finish before the next click; the last, longer wait
    /// also covers the tools room's read-out line.
    /// </summary>
    static void EnterToolsRoom()
    {
        Play.Boot();
        // Door15 is row 28 of the second room; the room's own line is read out first.
        Play.Do("click StartButton", "wait 2", "click 13", "wait 2", "click 28", "wait 4");
    }

    /// <summary>
    /// The password, then time for the pages' first reading of their values.
    /// </summary>
    static void DebugModeOn()
    {
        // A 2.5 s hold opens the password field, which a 1 s hold does not. Run while debug mode
        // is already on, the same steps switch it off again, so calling this twice toggles back.
        Play.Do("hold DebugButton 2.5", "type masc", "click DebugButton", "wait 4.5");
    }

    /// <summary>
    /// GameObject.Find returns null for an absent or inactive object, so asking for one that is not
    /// shown fails the test with a NullReferenceException rather than returning a value.
    /// </summary>
    static string Shown(string name)
    {
        return GameObject.Find(name).GetComponent<GUIText>().text;
    }

    [Fact]
    public void APageOpensAndItsCheckBoxReachesItsRoutine()
    {
        EnterToolsRoom();
        DebugModeOn();
        // Alpha1 opens the first page; the 1.5 s wait lets its slide-in finish before its state is
        // read.
        Play.Do("key Alpha1", "wait 1.5");
        DebuggingPage page = GameObject.Find("DebuggingPage").GetComponent<DebuggingPage>();
        Assert.Equal(MASC_Page02.PageState.Open, page.state);

        // The check box must be ticked before the breaker is clicked, so the breaker's script
        // meets the break.
        Play.Do("click EditorBreakBox", "wait 1", "click " + breaker, "wait 3");

        Assert.True(CData.enableEditorBreak);
        Assert.True(CData.editorMode);
        // The breaker's tooltip is still logged, but its spoken line is not, because the break
        // stops the script first; without debug mode the same click logs that line.
        Assert.True(Play.Logged("text TooltipText: Breaker"));
        Assert.False(Play.Logged("The breaker hums on."));
        // Alpha0 closes the whole overlay, and the page goes back to its stored close position.
        Play.Do("key Alpha0", "wait 1.5");
        Assert.Equal(MASC_Global.MASC_State.Closed, MASC_Global.state);
        Assert.Equal(page.closePosition, page.transform.position);
    }

    [Fact]
    public void TheSkipWalkingBoxMakesThePlayerSkipWalks()
    {
        Play.Boot();
        DebugModeOn();
        // The box is ticked from the main menu and the overlay is closed before starting, so the
        // whole walk into the workshop already runs with walks skipped.
        Play.Do("key Alpha1", "wait 1.5", "click SkipWalkingBox", "key Alpha0", "wait 1.5");
        Play.Do("click StartButton", "wait 2", "click 13", "wait 2", "click 19", "wait 5");
        // Taken after the 5 s wait, once the player has arrived, so any later move would come only
        // from the shelf click.
        Vector3 start = Data.Player.transform.position;

        // The shelf (row 182 of the workshop) is used from where the player stands.
        Play.Do("click 182", "wait 5");
        Assert.True(Play.Logged("You take a hammer."));
        // An unchanged position after the hammer line shows that the shelf was used without a walk
        // to it.
        Assert.Equal(start, Data.Player.transform.position);
    }

    [Fact]
    public void ADownloadedScreenplayChangesAScriptThatThenRuns()
    {
        EnterToolsRoom();
        DebugModeOn();
        // Alpha2 opens the second page; the download must finish, within the 1 s wait, before the
        // notice is clicked.
        Play.Do("key Alpha2", "wait 1.5", "click DownloadScriptButton", "wait 1", "click " + notice, "wait 3");

        // The notice's line comes from the downloaded script, and the old text never appears.
        Assert.True(Play.Logged("text GUI-Text: The notice reads: updated from the server."));
        Assert.False(Play.Logged("first draft"));
        Play.Do("wait 4");
        // The version text is read only after the further wait, once the pages have updated their
        // values.
        Assert.Equal("2", Shown("ScreenplayVersion"));
        Assert.False(Play.Logged("Exception"));
    }

    [Fact]
    public void ThePasswordSwitchesDebugModeAndTheOverlay()
    {
        Play.Boot();
        HoldBtn hold = GameObject.Find("DebugButton").GetComponent<HoldBtn>();
        // A 1 s hold is too short to open the field; the 2.5 s hold below opens it.
        Play.Do("hold DebugButton 1");
        Assert.False(hold.pw_Field.gameObject.activeSelf);
        Play.Do("hold DebugButton 2.5");
        Assert.True(hold.pw_Field.gameObject.activeSelf);

        // A wrong password closes the field but leaves DebugMode at 0 and the overlay hidden.
        Play.Do("type wrong", "click DebugButton");
        Assert.False(hold.pw_Field.gameObject.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("DebugMode", 0));
        Assert.False(hold.objToShow.activeSelf);

        Play.Do("hold DebugButton 2.5", "type masc", "click DebugButton", "wait 1");
        Assert.Equal(1, PlayerPrefs.GetInt("DebugMode", 0));
        Assert.True(hold.objToShow.activeSelf);
        // Switching on is expected to log the connection line and to show the frame rate.
        Assert.True(Play.Logged("Connect eingerichtet"));
        Assert.Equal("30.00", Shown("FPS"));

        // The same password again switches debug mode off and hides the overlay.
        Play.Do("hold DebugButton 2.5", "type masc", "click DebugButton");
        Assert.Equal(0, PlayerPrefs.GetInt("DebugMode", 0));
        Assert.False(hold.objToShow.activeSelf);
    }

    [Fact]
    public void ShortcutsClearThePrefsBreakScriptsAndShowValues()
    {
        EnterToolsRoom();
        // Without debug mode the breaker runs to its end, Return and H only log their refusals,
        // and the cupboard click shows its row as the mask name.
        Play.Do("click " + breaker, "wait 3", "key Return", "key H", "click " + cupboard);

        Assert.True(Play.Logged("no key Return"));
        Assert.True(Play.Logged("text GUI-Text: The breaker hums on."));
        Assert.True(Play.Logged("No connection to the Internet"));
        Assert.Equal(cupboard.ToString(), Shown("MaskName"));

        DebugModeOn();
        // With debug mode on but editor mode off, Keypad0 leaves the prefs in place.
        Play.Do("key Keypad0");
        Assert.True(PlayerPrefs.HasKey("DebugMode"));
        // Only in editor mode, switched on in the overlay.
        Play.Do("key Alpha1", "wait 1.5", "click EditorBreakBox", "key Alpha0", "wait 1.5", "key Keypad0");
        Assert.False(PlayerPrefs.HasKey("DebugMode"));
        DebugModeOn();
        // Debug mode has just been switched on again, yet after the slate's script the key is
        // still absent.
        Play.Do("click " + slate, "wait 3");
        Assert.True(Play.Logged("text GUI-Text: The slate is wiped clean."));
        Assert.False(PlayerPrefs.HasKey("DebugMode"));
    }

    [Fact]
    public void ADoubleTapTurnsThePageAndTheLastOneCloses()
    {
        Play.Boot();
        DebugModeOn();
        // A double tap on a page's title turns to the next page; afterwards the pointer is 3,
        // ButtonPage is open and DisplayPage is closed.
        Play.Do("key Keypad3", "wait 1.5", "click DisplayPageTitle", "click DisplayPageTitle", "wait 1.5");

        Assert.Equal(3, MASC_Global.pagePointer);
        Assert.Equal(ButtonPage.PageState.Open, GameObject.Find("ButtonPage").GetComponent<ButtonPage>().state);
        Assert.Equal(DisplayPage.PageState.Closed, GameObject.Find("DisplayPage").GetComponent<DisplayPage>().state);
        Play.Do("click Button2", "wait 1.5");
        // The button page's buttons reach their routine, which logs its number.
        Assert.True(Play.Logged("Nummer2"));

        // Turning past the console page, the last one, closes the overlay and sets the pointer
        // back to 0.
        Play.Do("click ButtonPageTitle", "click ButtonPageTitle", "wait 1.5", "click ConsolePageTitle", "click ConsolePageTitle", "wait 1.5");
        Assert.Equal(MASC_Global.MASC_State.Closed, MASC_Global.state);
        Assert.Equal(0, MASC_Global.pagePointer);
    }

    [Fact]
    public void AnUpdateChangesOnlyTheScriptsWhileAReloadTakesTheWholeTable()
    {
        EnterToolsRoom();
        DebugModeOn();
        Play.Do("key Alpha2", "wait 1.5", "click DownloadScriptButton", "wait 1");

        // After a download only column 13 of the notice's row holds the new script number, while
        // column 6 keeps the old one.
        Assert.Equal("195", Data.aObj[notice, 13]);
        Assert.Equal("193", Data.aObj[notice, 6]);
        // The reload switch takes the whole table, so column 6 now matches column 13.
        Play.Do("click ReloadSwitch", "wait 1");
        Assert.True(Play.Logged("Update geladen"));
        Assert.Equal("195", Data.aObj[notice, 6]);

        // The game returns to the main menu without saving and starts again, landing in scene 12
        // with column 6 still 195, so the reloaded table lasts past a new start.
        Play.Do("key Escape", "wait 1", "click BackToMenuButton", "wait 1", "click NoSaveOnQuitButton", "wait 3", "click StartButton", "wait 3");
        Assert.Equal(12, Data.currentSceneIndex);
        Assert.Equal("195", Data.aObj[notice, 6]);
    }

    [Fact]
    public void AFailedDownloadKeepsTheSavedScreenplay()
    {
        EnterToolsRoom();
        DebugModeOn();
        Play.Do("key Alpha2", "wait 1.5", "click DownloadScriptButton", "wait 1");
        string saved = Path.Combine(Play.dataDir, "screenplayUpdate.txt");
        // A byte snapshot of the saved screenplay from the first, successful download.
        byte[] before = File.ReadAllBytes(saved);

        MASC_Connect connect = (MASC_Connect)MASC_Global.Data["Connect"];
        // The changed address makes the second download fail.
        connect.url += ".gone";
        Play.Do("click DownloadScriptButton", "wait 1");

        // After the failed download the file is byte for byte unchanged, the table keeps the
        // earlier script, and nothing logs an exception.
        Assert.Equal(before, File.ReadAllBytes(saved));
        Assert.Equal("195", Data.aObj[notice, 13]);
        Assert.False(Play.Logged("Exception"));
    }

    [Fact]
    public void TheScreenplayAndTheTextsDownloadedTogetherEachKeepTheirOwn()
    {
        Play.Boot();
        DebugModeOn();
        // Routines 2 and 3 are called directly with empty argument lists and no wait between them,
        // so the two downloads overlap.
        MASC_Global.Data["Connect"].ExecuteRoutine(2, new ArrayList());
        MASC_Global.Data["Connect"].ExecuteRoutine(3, new ArrayList());
        Play.Do("wait 1");

        string server = Path.Combine(Host.dataPath, "StreamingAssets");
        // The screenplay copies are both read as UTF-16, so they must agree as text.
        Assert.Equal(File.ReadAllText(Path.Combine(server, "screenplay.txt"), Encoding.Unicode), File.ReadAllText(Path.Combine(Play.dataDir, "screenplayUpdate.txt"), Encoding.Unicode));
        // The local text update is read with the default encoding detection, while the server copy
        // is read as UTF-16; only the decoded text has to match.
        Assert.Equal(File.ReadAllText(Path.Combine(server, "loca_ge.txt"), Encoding.Unicode), File.ReadAllText(Path.Combine(Play.dataDir, "locaUpdate.txt")));
        Assert.Equal("195", Data.aObj[notice, 13]);
    }
}
