/*
 * Checks the study of the sample game, which the harness enters through Door11 after a boot: the
 * diary panel and its pages, tabs and pause, diary scripts and their saving, loupes, camera
 * switching and the object viewer. Facts click rows and buttons and then read MenuDiaryPanel, the
 * loupe list, the active camera or the game state. The two theories push a script straight into
 * the interpreter, through Run, or rewrite a row's cells in Data.aObj before pressing Space. The
 * diaries are lists of text rows indexed by diary number, and each diary has its own pointer.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// The study of the sample game (row 41, through Door11): diary, help and walkthrough, the loupes,
/// the cameras with the close-up and the object viewer.
/// </summary>
public class DiaryTests
{
    // Rows of the study.
    const int study = 41, letter = 42, map = 43, book = 44, note = 45, ashes = 46, desk = 47, drawer = 48,
        window = 49, curtain = 50, turnLeft = 51, turnRight = 52, lamp = 53, closeUpBack = 55;

    /// <summary>
    /// Row 24 is the study's door in the second room; the final 5 s cover the walk in.
    /// </summary>
    static void EnterStudy()
    {
        Play.Boot();
        Play.Do("click StartButton", "wait 2", "click 13", "wait 2", "click 24", "wait 5");
    }

    static MenuDiaryPanel Diary()
    {
        return GameObject.Find("PanelDiary").GetComponent<MenuDiaryPanel>();
    }

    static string Page()
    {
        return GameObject.Find("DiaryPageText").GetComponent<GUIText>().text;
    }

    /// <summary>
    /// Uses the study's row for all three of the interpreter's row arguments; the 1 s wait lets the
    /// order run before anything is read.
    /// </summary>
    static void Run(string script)
    {
        Data.MGS.interpreter.PushOrder(study, study, study, script);
        Play.Do("wait 1");
    }

    /// <summary>
    /// A loupe counts as shown only while its x position is below 1.5; loupes at or past it are
    /// treated as hidden.
    /// </summary>
    static List<GameObject> ShownLoupes()
    {
        return new List<GameObject>(Data.highlightManager.loupes).FindAll(l => l.transform.position.x < 1.5f);
    }

    [Fact]
    public void DiaryButtonsOpenSwitchAndPageTheDiaryWhilePlayPauses()
    {
        EnterStudy();
        // The map is found after the letter, yet the diary opens at the map's page.
        Play.Do("click " + letter, "wait 2", "click " + map, "wait 2", "click BottomSmallDiaryButton", "wait 1");

        // The map was put before the letter and the diary opens at it.
        Assert.Equal("Day 1: An old map of the house.", Page());
        // The open diary pauses the game: the time scale drops to about zero, play mode is off and
        // the state is Diary.
        Assert.True(Time.timeScale < 0.001f);
        Assert.False(Data.MGS.playMode);
        Assert.Equal(GameStateManager.GameState.Diary, CData.gameStateManager.gameState);

        Play.Do("click DiaryNextButton");
        Assert.Equal("Day 2: I found a letter in the study.", Page());
        Play.Do("click DiaryBackButton");
        Assert.Equal("Day 1: An old map of the house.", Page());
        // Tab 2 then Next reaches the walkthrough page, and tab 1 shows help.
        Play.Do("click DiaryTab2", "click DiaryNextButton");
        Assert.Equal("Walkthrough: open the book.", Page());
        Play.Do("click DiaryTab1");
        Assert.Equal("Help: press Space to see what you can use.", Page());

        // The help button opens the same panel on the help tab, still paused.
        Play.Do("click DiaryContinueButton", "wait 1", "click BottomSmallHelpButton");
        Assert.Equal("Help: press Space to see what you can use.", Page());
        Assert.True(Time.timeScale < 0.001f);
        // Continue restores the time scale to 1 and play mode.
        Play.Do("click DiaryContinueButton", "wait 1");
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Data.MGS.playMode);
        Assert.False(Play.Logged("Exception"));
    }

    [Fact]
    public void DiaryScriptsAddOpenAndClearAndTheDiaryIsSaved()
    {
        EnterStudy();
        // The note and letter scripts add to the diaries.
        Play.Do("click " + note, "wait 2", "click " + letter, "wait 2");

        // addDiary(47) writes to diary 0 with the "+diary" notice.
        Assert.Equal(new int[] { 47 }, Diary().diaries[0]);

        // Clicking the book opens the diary at the letter's day and stops play mode.
        Play.Do("click " + book, "wait 1");
        Assert.Equal("Day 2: I found a letter in the study.", Page());
        Assert.False(Data.MGS.playMode);
        Play.Do("click DiaryContinueButton", "wait 1");

        // The save is taken before the ashes, so it holds the diaries as they were before they
        // were cleared.
        Data.SaveAutoSave();
        // The ashes empty diaries 4 and 1 and set the help diary to -1.
        Play.Do("click " + ashes, "wait 2");
        Assert.Empty(Diary().diaries[4]);
        Assert.Empty(Diary().diaries[1]);
        Assert.Equal(-1, Diary().helpDiary);

        // The 3 s wait lets loading finish; diaries 4, 1 and 2 come back as they were saved.
        Data.LoadAutoSave();
        Play.Do("wait 3");
        Assert.Equal(new int[] { 27 }, Diary().diaries[4]);
        Assert.Equal(new int[] { 31 }, Diary().diaries[1]);
        Assert.Equal(new int[] { 32, 33 }, Diary().diaries[2]);
        Assert.False(Play.Logged("Exception"));
    }

    [Fact]
    public void SpaceAndTheLoupeButtonShowLoupesForTheirTime()
    {
        EnterStudy();
        // The loupes stay for about three seconds: all 11 are shown at once and none after 3.2 s.
        Play.Do("key Space");
        // Eleven usable hotspots, the drawer among them; the lamp's Helper gets none.
        Assert.Equal(11, ShownLoupes().Count);
        Play.Do("wait 3.2");
        Assert.Empty(ShownLoupes());

        // The loupe button shows the same loupes, and their animation plays.
        Play.Do("click BottomSmallHighlightButton");
        Assert.Equal(11, ShownLoupes().Count);
        Assert.True(ShownLoupes()[0].GetComponent<GUI_Texture_Animation>().playing);
    }

    [Fact]
    public void CamerasSwitchAndTheBackButtonLeavesTheCloseUp()
    {
        EnterStudy();
        Camera room = GameObject.Find("Camera").GetComponent<Camera>();
        // The window camera's first object, the rain, is inactive until that camera is active.
        GameObject rain = GameObject.Find("CamWindow").GetComponent<DynamicCamera>().objects[0];
        Assert.False(rain.activeSelf);

        // The desk opens its close-up camera, turns off the room camera and sets the camera move
        // state to Closeup.
        Play.Do("click " + desk, "wait 1");
        Assert.Equal("CamDesk", Data.MGS.ActiveCamera.name);
        Assert.False(room.enabled);
        Assert.Equal((int)CData.CamStates.Closeup, Data.camMove);

        // The close-up's hotspots: the drawer runs its script, the window switches the camera.
        Play.Do("click " + drawer, "wait 4");
        Assert.True(Play.Logged("The drawer is locked."));
        Play.Do("click " + window, "wait 1");
        Assert.Equal("CamWindow", Data.MGS.ActiveCamera.name);
        Assert.True(rain.activeSelf);

        // The back row returns to camera 0, the same room camera, enabling it and disabling the
        // desk camera.
        Play.Do("click " + closeUpBack, "wait 1");
        Assert.Equal(0, Data.curCam);
        Assert.Same(room, Data.MGS.ActiveCamera);
        Assert.True(room.enabled);
        Assert.False(GameObject.Find("CamDesk").GetComponent<Camera>().enabled);

        // From the room, the window switches to its camera directly and turns the rain on.
        Play.Do("click " + window, "wait 1");
        Assert.Equal("CamWindow", Data.MGS.ActiveCamera.name);
        Assert.True(rain.activeSelf);
        Assert.False(room.enabled);

        // The curtain returns to the room camera and turns the rain off again.
        Play.Do("click " + curtain, "wait 1");
        Assert.Same(room, Data.MGS.ActiveCamera);
        Assert.False(rain.activeSelf);
        Assert.False(Play.Logged("Exception"));
    }

    [Fact]
    public void ObjViewTurnsTheViewedObject()
    {
        EnterStudy();
        Transform bust = GameObject.Find("PanelObjView").transform.Find("steinkopf");

        // Each right turn adds 10 degrees around y and each left turn takes 10 off: 0 + 10 + 10 =
        // 20, then 20 - 10 = 10, compared to three decimals.
        Play.Do("click " + turnRight, "wait 1", "click " + turnRight, "wait 1");
        Assert.Equal(20f, bust.localEulerAngles.y, 3);
        Play.Do("click " + turnLeft, "wait 1");
        Assert.Equal(10f, bust.localEulerAngles.y, 3);
    }

    [Theory]
    [InlineData("addDiary(27,4,true)#addDiary(29,4,true)", new int[] { 27, 29 }, 1)]
    [InlineData("addDiary(27,4,true)#addDiary(29,4,false)", new int[] { 27, 29 }, 0)]
    [InlineData("addDiary(27,4,true)#addDiary(27,4,true)", new int[] { 27 }, 0)]
    [InlineData("addDiary(27,4)", new int[0], 0)]
    [InlineData("addDiary(27,4,true)#insertInDiary(0,29,4,true)", new int[] { 29, 27 }, 0)]
    [InlineData("addDiary(27,4,true)#insertInDiary(5,29,4,true)", new int[] { 27, 29 }, 1)]
    [InlineData("addDiary(27,4,true)#addDiary(29,4,true)#insertInDiary(1,31,4,false)", new int[] { 27, 31, 29 }, 2)]
    [InlineData("addDiary(27,4,true)#addDiary(29,4,true)#clearDiary(4)", new int[0], 0)]
    [InlineData("addDiary(27,4,true)#addDiary(29,4,true)#clearDiary(pointer,4)", new int[] { 27, 29 }, 0)]
    [InlineData("addDiary(27,4,true)#clearDiary()", new int[0], 0)]
    public void DiaryPagesAfterAddInsertAndClear(string script, int[] pages, int pointer)
    {
        // CleanDiary empties the diaries first, so only the script's entries count.
        Play.Boot();
        Diary().CleanDiary();
        Run(script);

        MenuDiaryPanel diary = Diary();
        // Diary 4 may not exist after a clean, so a missing diary counts as empty and a missing
        // pointer as 0. From the data: two adds with true give [27, 29] and pointer 1; false as
        // the last argument leaves the pointer at 0; a duplicate 27 is not added again; and with
        // no third argument nothing is added.
        Assert.Equal(pages, diary.diaries.Count > 4 ? diary.diaries[4].ToArray() : new int[0]);
        // For inserts: position 0 puts 29 before 27, and position 5, past the end, appends it.
        // Inserting 31 at 1 gives [27, 31, 29] and moves the pointer from 1 to 2, so it stays on
        // 29. clearDiary(4) empties diary 4, clearDiary(pointer,4) keeps the pages and resets only
        // the pointer, and clearDiary() empties all diaries.
        Assert.Equal(pointer, diary.pointers.Count > 4 ? diary.pointers[4] : 0);

        // The state string reads back to the same diaries.
        string state = diary.Save();
        // Loading a saved state and saving again must give the same string, so the state holds
        // everything it needs.
        diary.Load(state);
        Assert.Equal(state, diary.Save());
    }

    [Theory]
    [InlineData(letter, "true", "2", "", true)]
    [InlineData(letter, "hide", "2", "", true)]
    [InlineData(letter, "show", "2", "", false)]
    [InlineData(letter, "false", "2", "", false)]
    [InlineData(letter, "true", "1", "", false)]
    [InlineData(lamp, "true", "2", "", false)]
    [InlineData(drawer, "true", "4", "", true)]
    [InlineData(drawer, "true", "4", "setCamMove(closeup)", true)]
    [InlineData(letter, "true", "2", "setCamMove(closeup)", false)]
    public void WhichObjectsGetALoupe(int row, string state, string type, string script, bool loupe)
    {
        EnterStudy();
        if (script != "")
        {
            // The script runs before the cells are set, so a close-up set here is already active
            // when Space is pressed.
            Run(script);
        }
        // Column 3 holds the state and column 0 the type. From the data, "true" and "hide" get a
        // loupe, while "show", "false", type 1 and the lamp get none. The type-4 drawer keeps its
        // loupe in a close-up, but the letter loses it there.
        Data.aObj[row, 3] = state;
        Data.aObj[row, 0] = type;
        Play.Do("key Space");

        // The row's renderer center is projected to viewport coordinates, and a loupe matches when
        // it lies within 0.001 of that point.
        Vector3 at = Data.MGS.ActiveCamera.WorldToViewportPoint(Play.Row(row).GetComponent<Renderer>().bounds.center);
        GameObject shown = ShownLoupes().Find(l => Mathf.Abs(l.transform.position.x - at.x) < 0.001f && Mathf.Abs(l.transform.position.y - at.y) < 0.001f);
        Assert.Equal(loupe, shown != null);
        if (shown != null)
        {
            // Type-4 rows play the second state.
            Assert.Equal(type == "4" ? 2 : 1, shown.GetComponent<GUI_Texture_Animation>().statePointer);
        }
    }
}
