/*
 * Saves and loads the archive's state and checks it in the row table, the inventory, the diary,
 * the running timers and the files of the data folder. Every test calls Play.Boot itself; a test
 * that needs a second start keeps Play.dataDir and boots again with it, so the same folder's saves
 * are read back. Slots are kept in Data.aSaveGames and the autosave in Data.autoSave, and State
 * picks a row's entry out of either string.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// Saving and loading through the archive (row 95, behind Door9): the coin (96) goes to the
/// inventory, the page (97) to the diary (text 100), the bell (98) counts rings9 (101) and starts
/// the timer of chime9 (102), the recorder (99) autosaves, the eraser (100) deletes the autosave.
/// </summary>
public class SaveTests
{
    /// <summary>
    /// Does not boot; the caller must call Play.Boot first.
    /// </summary>
    static void EnterArchive()
    {
        Play.Do("click StartButton", "wait 2", "click 13", "wait 2", "click 22", "wait 5");
    }

    static void TakeCoinPageAndBell()
    {
        // The waits let each click's script finish before the next.
        Play.Do("click 96", "wait 1", "click 97", "wait 1", "click 98", "wait 1");
    }

    static string Diary()
    {
        // The diary's save string is used as a snapshot to compare the diary before and after.
        return Data.MGS.Diary.GetComponent<MenuDiaryPanel>().Save();
    }

    /// <summary>
    /// The state entry "col3:col8:col9:col10" of a row in a save string.
    /// </summary>
    static string State(string save, int row)
    {
        // Field 10 of a save string, split by '§', holds one entry per row; for rings9 after one
        // ring, State(save, 101) gives "1:0:0:0", column 3 "1" and columns 8, 9 and 10 "0".
        return save.Split('|')[10].Split('§')[row];
    }

    static void AssertArchiveState()
    {
        // Row 2's column 3 holds 95, the archive's row.
        Assert.Equal("95", Data.aObj[2, 3]);
        Assert.Equal(new int[] { 96 }, Data.MGS.inventory.aInv.ToArray());
        // The diary holds the page's text 100, the coin's column 3 is "false" once taken, and the
        // chime's timer, row 102, is running again after a load.
        Assert.Contains(":100", Diary());
        Assert.Equal("1", Data.aObj[101, 3]);
        Assert.Equal("false", Data.aObj[96, 3]);
        Assert.Contains("102", Data.timerName);
    }

    [Fact]
    public void ASlotSavedInTheGameLoadsFromTheMainMenuOfANewStart()
    {
        Play.Boot();
        string dir = Play.dataDir;
        EnterArchive();
        TakeCoinPageAndBell();
        Play.Do("key Escape", "wait 1", "click NewSlotButton", "wait 1");

        Assert.Single(Data.aSaveGames);
        // Saving the first slot also writes its picture as screen0.png in the data folder.
        Assert.True(File.Exists(Path.Combine(dir, "screen0.png")));

        Play.Boot(dir);
        Play.Do("click GUI_M_LoadButton", "wait 1");
        Assert.Equal("The archive", GameObject.Find("Text2").GetComponent<GUIText>().text);
        Assert.NotNull(GameObject.Find("Picturee").GetComponent<GUITexture>().texture);
        Play.Do("click LoadButton", "wait 4");

        AssertArchiveState();
        Assert.NotNull(Play.Row(98));
        // Besides the state, the log must show no exception while loading.
        Assert.False(Play.Logged("Exception"));
    }

    [Fact]
    public void ASlotIsOverwrittenOrDeletedOnlyAfterTheRequest()
    {
        Play.Boot();
        EnterArchive();
        Play.Do("key Escape", "wait 1", "click NewSlotButton", "wait 1");
        string first = Data.aSaveGames[0];
        Assert.True(Data.MGS.playMode);
        Assert.True(GameObject.Find("BottomSmallMenuButton").activeInHierarchy);
        // The bell is rung after the first save, so an overwrite differs from the first slot's
        // string.
        Play.Do("click 98", "wait 1", "key Escape", "wait 1");

        Play.Do("click SaveButton", "wait 1", "click RequestCancelButton", "wait 1");
        // Cancelling the request leaves the slot unchanged; only RequestSaveButton overwrites it.
        Assert.Equal(first, Data.aSaveGames[0]);
        Play.Do("click SaveButton", "wait 1", "click RequestSaveButton", "wait 1");
        Assert.Equal("1:0:0:0", State(Data.aSaveGames[0], 101));

        Play.Do("key Escape", "wait 1", "key Escape", "wait 1", "click DeleteButton", "wait 1");
        Assert.Single(Data.aSaveGames);
        Play.Do("click RequestDeleteButton", "wait 1");
        Assert.Empty(Data.aSaveGames);
        // With no slot left, no load button is shown.
        Assert.Null(GameObject.Find("LoadButton"));
    }

    [Fact]
    public void AutoSaveFromAScriptIsContinuedFromTheMainMenu()
    {
        Play.Boot();
        string dir = Play.dataDir;
        // GameObject.Find skips inactive objects, so the hidden autosave button is reached through
        // its parent's transform.
        Assert.False(GameObject.Find("MenuButtons").transform.Find("GUI_M_AutoSaveButton").gameObject.activeSelf);
        EnterArchive();
        TakeCoinPageAndBell();
        Play.Do("click 99", "wait 2");
        Assert.NotEqual("", Data.autoSave);
        // Loaded while its timer runs, the autosave's timer takes the running one's place.
        Data.LoadAutoSave();
        Play.Do("wait 4");
        // Only one timer remains, not the running one plus the autosave's.
        Assert.Single(Data.timerName);

        Play.Boot(dir);
        Play.Do("click GUI_M_AutoSaveButton", "wait 4");
        AssertArchiveState();

        Play.Do("wait 3", "click 100", "wait 1");
        Assert.Equal("", Data.autoSave);
        Play.Boot(dir);
        // After the eraser's script and a new start, the autosave button is no longer active.
        Assert.Null(GameObject.Find("GUI_M_AutoSaveButton"));
    }

    [Fact]
    public void QuittingToTheMenuAsksWhetherToSave()
    {
        Play.Boot();
        EnterArchive();
        Play.Do("click 98", "wait 1", "key Escape", "wait 1", "click BackToMenuButton", "wait 1");
        Assert.NotNull(GameObject.Find("QuitRequester"));
        Play.Do("click CancelBackToMenuButton", "wait 1");
        Assert.Null(GameObject.Find("QuitRequester"));

        Play.Do("click BackToMenuButton", "wait 1", "click SaveOnQuitButton", "wait 1", "click NewSlotButton", "wait 4");
        Assert.Single(Data.aSaveGames);
        Assert.NotNull(GameObject.Find("StartButton"));
        // The slot was saved with the bell rung, yet back in the menu rings9's column 3 reads "0".
        Assert.Equal("0", Data.aObj[101, 3]);

        Play.Do("click StartButton", "wait 2", "click 13", "wait 2", "click 22", "wait 5", "key Escape", "wait 1");
        Play.Do("click BackToMenuButton", "wait 1", "click NoSaveOnQuitButton", "wait 4");
        // Choosing not to save adds no slot.
        Assert.Single(Data.aSaveGames);
        Assert.NotNull(GameObject.Find("StartButton"));
    }

    [Fact]
    public void OverwritingASlotOnTheWayToTheMenuStaysInTheMenu()
    {
        Play.Boot();
        EnterArchive();
        Play.Do("key Escape", "wait 1", "click NewSlotButton", "wait 1", "key Escape", "wait 1", "click BackToMenuButton", "wait 1", "click SaveOnQuitButton", "wait 1", "click SaveButton", "wait 1", "click RequestSaveButton");
        // Data.menu is already set right after the overwrite request, before the wait.
        Assert.True(Data.menu);

        Play.Do("wait 4");
        Assert.NotNull(GameObject.Find("StartButton"));
        Assert.False(Data.MGS.playMode);
    }

    [Fact]
    public void WithoutSaveSlotsQuittingToTheMenuAutoSaves()
    {
        Play.Boot();
        EnterArchive();
        Data.noSaveSlots = true;
        Play.Do("click 98", "wait 1", "key Escape", "wait 1", "click BackToMenuButton", "wait 4");

        // With noSaveSlots set, quitting to the menu writes the autosave, and the bell's ring is
        // in it.
        Assert.Equal("1:0:0:0", State(Data.autoSave, 101));
        Assert.NotNull(GameObject.Find("GUI_M_AutoSaveButton"));
    }

    [Fact]
    public void TheSaveStringReadsBackToTheSameState()
    {
        Play.Boot();
        EnterArchive();
        TakeCoinPageAndBell();
        Data.MGS.Player.transform.localPosition = new Vector3(1.5f, 0, -2.25f);
        Data.MGS.Player.transform.localEulerAngles = new Vector3(0, 90, 0);
        Play.Do("key Escape", "wait 1", "click NewSlotButton", "wait 1");
        // Snapshots of the table, diary and inventory right after the save, to compare with after
        // the load.
        string[,] table = (string[,])Data.aObj.Clone();
        string diary = Diary();
        string inventory = Data.MGS.inventory.Save();

        // The table is reset from its backup, and the inventory and diary are emptied, so only
        // LoadFromSlot can bring the state back.
        Data.aObj = (string[,])Data.aObjBackUp.Clone();
        Data.MGS.inventory.Load("", "");
        Data.MGS.Diary.GetComponent<MenuDiaryPanel>().CleanDiary();
        Data.MGS.LoadFromSlot(0);

        // LoadFromSlot leaves out the last two rows.
        for (int row = 0; row < table.GetLength(0) - 2; row++)
        {
            foreach (int col in new int[] { 3, 8, 9, 10 })
            {
                // The timers row is skipped here and checked below only by its start, "102$".
                if (row != Data.timersArray)
                {
                    Assert.Equal(table[row, col], Data.aObj[row, col]);
                }
            }
        }
        Assert.StartsWith("102$", Data.aObj[Data.timersArray, 3]);
        Assert.Equal(diary, Diary());
        Assert.Equal(inventory, Data.MGS.inventory.Save());
        Assert.Equal(95, Data.MGS.PlayerScenes[0]);
        // The player's position and turn are compared from what the slot restored into
        // PlayerPositions.
        Assert.Equal(new Vector3(1.5f, 0, -2.25f), Data.MGS.PlayerPositions[0].localPosition);
        Assert.Equal(90f, Data.MGS.PlayerPositions[0].localEulerAngles.y, 3);
    }

    [Fact]
    public void ADeletedSlotIsGoneWithItsPicture()
    {
        Play.Boot();
        string dir = Play.dataDir;
        EnterArchive();
        Play.Do("key Escape", "wait 1", "click NewSlotButton", "wait 1");
        // Replacing slot 0's picture with text marks it, so a later check shows whether the file
        // was written anew.
        File.WriteAllText(Path.Combine(dir, "screen0.png"), "first");
        Play.Do("click 98", "wait 1", "key Escape", "wait 1", "click NewSlotButton", "wait 1");
        // The bell ring makes the second slot's string differ from the first.
        string second = Data.aSaveGames[1];

        Data.DeleteFromSlot(0);

        Play.Boot(dir);
        Assert.Equal(new string[] { second }, Data.aSaveGames.ToArray());
        // After deleting slot 0 the remaining slot's picture is screen0.png and screen1.png is
        // gone, so the pictures follow the slots' new numbers.
        Assert.NotEqual("first", File.ReadAllText(Path.Combine(dir, "screen0.png")));
        Assert.False(File.Exists(Path.Combine(dir, "screen1.png")));
    }

    [Fact]
    public void LeavingTheGameAutoSavesAndContinueBringsBackItsRoomAndState()
    {
        Play.Boot();
        string dir = Play.dataDir;
        EnterArchive();
        TakeCoinPageAndBell();
        // Quitting the game autosaves without any menu click.
        Play.Do("quit");

        Play.Boot(dir);
        Play.Do("click GUI_M_AutoSaveButton", "wait 4");
        AssertArchiveState();
        // The recorder, row 99, is back in the scene too.
        Assert.NotNull(Play.Row(99));
    }

    [Fact]
    public void GamePropertiesSurviveANewStart()
    {
        Play.Boot();
        string dir = Play.dataDir;
        Data.musicStrength = 2;
        Data.subtitles = false;
        Data.GameProgressArray[3] = true;
        // The properties are written to the data folder here and read back by the second boot
        // below.
        Data.SaveGameProperties();

        Play.Boot(dir);
        Assert.Equal(2f, Data.musicStrength);
        Assert.False(Data.subtitles);
        Assert.True(Data.GameProgressArray[3]);
    }

    [Fact]
    public void TheSlotButtonsAndTheContinueButtonAnswerATap()
    {
        Play.Boot();
        string dir = Play.dataDir;
        EnterArchive();
        TakeCoinPageAndBell();
        Play.Do("click 99", "wait 2", "key Escape", "wait 1", "click NewSlotButton", "wait 1", "key Escape", "wait 1", "tap SaveButton", "wait 1");
        // A tap on the save button opens the overwrite request just as a click does.
        Assert.NotNull(GameObject.Find("RequestSaveButton"));

        Play.Boot(dir);
        Play.Do("tap GUI_M_AutoSaveButton", "wait 4");
        AssertArchiveState();
        Play.Boot(dir);
        Play.Do("click GUI_M_LoadButton", "wait 1", "tap LoadButton", "wait 4");
        AssertArchiveState();
    }
}
