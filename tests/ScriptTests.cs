/*
 * Drives the sample game through Play's scripted clicks, drags, keys and waits into the script
 * room, then checks what each row's script leaves behind: column values in Data.aObj, lines in
 * Play.log, the shown GUIText, the interpreter's timers and audio, the player's movement lock and
 * the scene index. Most tests boot fresh and arrive through EnterScriptRoom, so they depend on the
 * row constants and on each wait being long enough for a script to finish. Conditions builds a
 * small Data.aObj by hand and calls auswert on a new Interpreter. Branches pushes whole scripts
 * with PushOrder and checks which set ran.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// The screenplay's scripts as the sample game's script room runs them (Door7 in the second room
/// leads there), then the condition evaluator and the if/elseif/else rules on their own.
/// </summary>
public class ScriptTests
{
    // Rows of the script room.
    const int lever = 59, dice = 60, bell = 61, mirror = 62, clock = 63, radio = 64, sign = 65, switchRow = 66;
    /// <summary>
    /// The tests read column 3 of these rows as the values the room's scripts store.
    /// </summary>
    const int pulls = 67, diceFace = 69, diceScene = 70, alarm = 72;

    static void EnterScriptRoom()
    {
        // Booting first puts the game at the main menu, which the click chain below starts from;
        // each wait gives a scene load time to finish before the next click.
        Play.Boot();
        // Door7 is row 20 of the second room.
        Play.Do("click StartButton", "wait 2", "click 13", "wait 2", "click 20", "wait 3");
    }

    static string Shown(string name)
    {
        // GameObject.Find returns null when no active object has that name, so a missing label
        // throws here instead of failing an assertion; Trim drops whitespace around the text.
        return GameObject.Find(name).GetComponent<GUIText>().text.Trim();
    }

    [Fact]
    public void ScriptsBranchSetVariablesJumpAndWait()
    {
        EnterScriptRoom();
        // Each click is followed by four seconds so that one script has ended before the next
        // click starts another.
        Play.Do("click " + dice, "wait 4");
        Play.Do("click " + lever, "wait 4", "click " + lever, "wait 4", "click " + lever, "wait 4");

        int face = int.Parse(Data.aObj[diceFace, 3]);
        // InRange is inclusive, so faces 55 through 60 all pass.
        Assert.InRange(face, 55, 60);
        // The roll is written to column 6 of the dice row as well as to the face row.
        Assert.Equal(Data.aObj[diceFace, 3], Data.aObj[dice, 6]);
        Assert.Equal("58", Data.aObj[diceScene, 3]);
        Assert.True(Play.Logged("text GUI-Text: The dice rolled in this room."));
        // There is exactly one lever line per pull; the third pull takes the stuck branch, as the
        // three distinct texts below show.
        Assert.Equal(3, Play.log.FindAll(l => l.StartsWith("text GUI-Text: The lever")).Count);
        Assert.True(Play.Logged("text GUI-Text: The lever clicks once."));
        Assert.True(Play.Logged("text GUI-Text: The lever clicks twice."));
        Assert.True(Play.Logged("text GUI-Text: The lever is stuck."));
        Assert.True(Play.Logged("text GUI-Text: Pulls = 3"));

        Play.Do("click " + bell, "wait 0.5");
        // Half a second into the bell's script the player is held, and two seconds in it is free
        // again, so the bell's wait ends between those times.
        Assert.True(Data.MGS.Player.GetComponent<PlayerMovement>().dontMove);
        Play.Do("wait 1.5");
        Assert.False(Data.MGS.Player.GetComponent<PlayerMovement>().dontMove);
        // The bell logs no text of its own; the line appears only when the sign is clicked
        // afterwards.
        Assert.False(Play.Logged("The bell has rung."));
        Play.Do("click " + sign, "wait 0.5");
        Assert.Equal("The bell has rung.", Shown("GUI-Text"));
        // After the bell, the sign takes a branch that does not reach the lookAt(7) text seen in
        // AnUnknownCommandIsShownAsText.
        Assert.False(Play.Logged("lookAt"));
    }

    [Fact]
    public void TheRoomWaitsForASwipeThatRunsItsRowsScript()
    {
        EnterScriptRoom();
        // The swipe shows the hero's greeting and does not run the lever's script, as the second
        // assertion checks.
        Play.Do("drag " + sign + " to " + lever);

        Assert.Equal("Hello, I am the hero.", Shown("GUI-Text"));
        Assert.False(Play.Logged("text GUI-Text: The lever"));
    }

    [Fact]
    public void InCentiSecondsAWaitCountsHundredths()
    {
        EnterScriptRoom();
        // An inspector setting of the interpreter; the bell waits with wait(1).
        Data.MGS.interpreter.centiSeconds = true;
        // In hundredths, wait(1) lasts 0.01 s, so the player is free again at 0.2 s; in seconds it
        // would still be held there, as the first test shows at 0.5 s.
        Play.Do("click " + bell, "wait 0.2");

        Assert.False(Data.MGS.Player.GetComponent<PlayerMovement>().dontMove);
    }

    /// <summary>
    /// The switch puts a trinket into the inventory, then restarts: the inventory is emptied, and
    /// the way back to the menu leads to a new game.
    /// </summary>
    [Fact]
    public void RestartReloadsTheScreenplayTheRoomAndTheInventory()
    {
        EnterScriptRoom();
        Play.Do("click " + lever, "wait 4");
        // One pull leaves the counter at "1", so the reset below is visible.
        Assert.Equal("1", Data.aObj[pulls, 3]);

        Play.Do("click " + switchRow, "wait 4");

        Assert.Equal("0", Data.aObj[pulls, 3]);
        // The room's opening line is logged once on the first entry and once after the restart
        // reloads the room.
        Assert.Equal(2, Play.log.FindAll(l => l == "text GUI-Text: A room full of gadgets.").Count);
        Assert.NotNull(Play.Row(lever));
        Assert.Empty(Data.MGS.interpreter.PanelInventory.aInvOwner);

        Play.Do("key Escape", "wait 1", "click BackToMenuButton", "wait 1", "click NoSaveOnQuitButton", "wait 3", "click StartButton", "wait 3");
        // Leaving without saving and starting again lands in scene 12, and no exception is logged
        // on the way.
        Assert.Equal(12, Data.currentSceneIndex);
        Assert.False(Play.Logged("Exception"));
    }

    [Fact]
    public void ASpokenLineShowsItsSpeakerPlaysItsClipAndAClickSkipsIt()
    {
        EnterScriptRoom();
        // There is no wait after the click, so the line, the speaker's name and the clip are all
        // in place in the same step.
        Play.Do("click " + mirror);

        Interpreter interpreter = Data.MGS.interpreter;
        Assert.Equal("Hello, I am the hero.", Shown("GUI-Text"));
        Assert.Equal("Hero", Shown("NameText"));
        Assert.Equal("hello01", interpreter.aSource.clip.name);
        Assert.True(interpreter.aSource.isPlaying);
        // timer2 still holds more than 1.6 s of the line's time.
        Assert.True(interpreter.timer2 > 1.6f);
        Assert.True(Play.Row(7).GetComponent<Animation>()["Talk"].playing);

        // The right click sets timer2 to -1, clears the text and stops the clip.
        Play.Do("rclick " + mirror);

        Assert.Equal(-1, interpreter.timer2);
        Assert.Equal("", Shown("GUI-Text"));
        Assert.False(interpreter.aSource.isPlaying);
    }

    [Fact]
    public void WithSubtitlesOffASpokenLineShowsNothingButKeepsItsTime()
    {
        EnterScriptRoom();
        Data.subtitles = false;
        Play.Do("click " + mirror);

        // Only the text and the name are suppressed; the timer and the clip still run, so the
        // script waits as long as it would with subtitles on.
        Assert.Equal("", Shown("GUI-Text"));
        Assert.False(Data.MGS.nameText.activeSelf);
        Assert.True(Data.MGS.interpreter.timer2 > 1.6f);
        Assert.True(Data.MGS.interpreter.aSource.isPlaying);
    }

    [Fact]
    public void ATimerRunsItsRowsScriptWhenItsTimeIsUpAndStopTimerCancelsIt()
    {
        EnterScriptRoom();
        // The first click starts the clock's timer and the second, two seconds later, stops it;
        // five more seconds pass without the alarm, and Data.timer is left empty.
        Play.Do("click " + clock, "wait 2", "click " + clock, "wait 5");

        Assert.True(Play.Logged("text GUI-Text: The clock stops."));
        Assert.False(Play.Logged("The alarm rings!"));
        Assert.Empty(Data.timer);

        Play.Do("click " + clock, "wait 2");
        Assert.False(Play.Logged("The alarm rings!"));
        // Started again, the alarm has not rung at two seconds but has by four, so the timer's
        // time lies between the two.
        Play.Do("wait 2");

        Assert.True(Play.Logged("text GUI-Text: The alarm rings!"));
        Assert.Equal("rung", Data.aObj[alarm, 3]);
    }

    [Fact]
    public void AFunctionLibraryDownloadsTheTextsFromItsAddress()
    {
        EnterScriptRoom();
        SIFunctions_System_ZENRIRIO library = Data.MGS.interpreter.GetComponent<SIFunctions_System_ZENRIRIO>();
        // downloaded is the source file under the original data path; kept is where the library
        // writes its copy.
        string downloaded = Path.Combine(Host.dataPath, "StreamingAssets", "loca_ge.txt");
        string kept = Path.Combine(Play.dataDir, "loca_ge.txt");
        // As in a built player, the game's data folder has no Resources to write into.
        Host.dataPath = Path.Combine(Play.dataDir, "Assets");
        // A failed download changes nothing.
        library.locaAddress = "file://" + downloaded + ".gone";
        Play.Do("click " + radio, "wait 5");
        // After the failed download text 72 keeps its old value and no copy is written.
        Assert.Equal("The radio is silent.", Data.aText[72]);
        Assert.False(File.Exists(kept));

        library.locaAddress = "file://" + downloaded;
        Play.Do("click " + radio, "wait 5");

        Assert.True(Play.Logged("text GUI-Text: The radio is silent."));
        Assert.True(Play.Logged("text GUI-Text: Das Radio spielt neue Texte."));
        // It is kept in the encoding that the texts are read in, and read as the German texts
        // from the next start on.
        Assert.Equal(File.ReadAllText(downloaded, System.Text.Encoding.Unicode), System.Text.Encoding.UTF8.GetString(File.ReadAllBytes(kept)));
        LocalizationManager.locaManager.SetContentLanguage("text", LocaManagerEdit.Language.German);
        Data.SaveGameProperties();
        // Saving the language choice and booting again from the same data folder makes the kept
        // file the source of the texts.
        Play.Boot(Play.dataDir);
        Assert.Equal("Das Radio spielt neue Texte.", Data.aText[72].Trim());
    }

    [Fact]
    public void AnUnknownCommandIsShownAsText()
    {
        EnterScriptRoom();
        Play.Do("click " + sign);

        Assert.Equal("lookAt(7)", Shown("GUI-Text"));
        // This overload rounds both values to one decimal, so any timer2 that rounds to 0.9
        // passes.
        Assert.Equal(0.9f, Data.MGS.interpreter.timer2, 1);
    }

    [Fact]
    public void LastSceneGoesBackToTheSceneGetCurrentSceneKept()
    {
        // Room2's window keeps the scene in row 215 and leads to the scroll room, whose Back6
        // (row 214) runs lastScene(215).
        Play.Boot();
        Play.Do("click StartButton", "wait 2", "click 13", "wait 2", "click 17", "wait 5");
        // After the window, row 2's column 3 reads 213 and row 215 has kept 16.
        Assert.Equal("213", Data.aObj[2, 3]);
        Assert.Equal("16", Data.aObj[215, 3]);

        // Back6 returns to 16, the scene kept in row 215, and row 17 exists again there.
        Play.Do("click 214", "wait 5");
        Assert.Equal("16", Data.aObj[2, 3]);
        Assert.NotNull(Play.Row(17));
    }

    /// <summary>
    /// auswert reads column 3 of the numbered row. "3==open" compares "open" and is true; "4&gt;4"
    /// compares numerically and is false; a bare row number counts as true when its column holds
    /// "true"; "!" negates; an empty condition is true; spaces inside parentheses are ignored.
    /// </summary>
    [Theory]
    [InlineData("3==open", true)]
    [InlineData("3==shut", false)]
    [InlineData("3!=shut", true)]
    [InlineData("4>4", false)]
    [InlineData("4<5", true)]
    [InlineData("5", true)]
    [InlineData("!5", false)]
    [InlineData("6", false)]
    [InlineData("!6", true)]
    [InlineData("true", true)]
    [InlineData("false", false)]
    [InlineData("", true)]
    [InlineData("5&&6", false)]
    [InlineData("5||6", true)]
    [InlineData("(3==open)&&(4>3)", true)]
    [InlineData("(3==open)&&(4>4)", false)]
    [InlineData("((3==shut)||(4<5))&&!6", true)]
    [InlineData("( 4 < 5 )", true)]
    public void Conditions(string condition, bool expected)
    {
        // A fresh array with only rows 3 to 6 filled, so no earlier boot can change the result.
        Data.aObj = new string[8, 16];
        Data.aObj[3, 3] = "open";
        Data.aObj[4, 3] = "4";
        Data.aObj[5, 3] = "true";
        Data.aObj[6, 3] = "false";

        Assert.Equal(expected, new Interpreter().auswert(condition));
    }

    [Theory]
    [InlineData("1", "if(67==1)#set(68,a)#else#set(68,b)#endif#set(69,after)", "a")]
    [InlineData("2", "if(67==1)#set(68,a)#else#set(68,b)#endif#set(69,after)", "b")]
    [InlineData("1", "if(67==1)#set(68,a)#elseif(67<5)#set(68,b)#else#set(68,c)#endif#set(69,after)", "a")]
    [InlineData("2", "if(67==1)#set(68,a)#elseif(67<5)#set(68,b)#else#set(68,c)#endif#set(69,after)", "b")]
    [InlineData("7", "if(67==1)#set(68,a)#elseif(67<5)#set(68,b)#else#set(68,c)#endif#set(69,after)", "c")]
    // An if inside a skipped block is not read, and its endif ends the outer skip.
    [InlineData("1", "if(67==9)#if(67==1)#set(68,a)#endif#set(68,b)#endif#set(69,after)", "b")]
    // A negated literal and the test keyword; "&&" binds tighter than "||".
    [InlineData("1", "if(!(67==2)&&!test)#set(68,a)#else#set(68,b)#endif#set(69,after)", "a")]
    [InlineData("1", "if(test==false)#set(68,a)#else#set(68,b)#endif#set(69,after)", "a")]
    [InlineData("true", "if(67==2||true&&67)#set(68,a)#else#set(68,b)#endif#set(69,after)", "a")]
    public void Branches(string value, string script, string taken)
    {
        Play.Boot();
        Data.aObj[67, 3] = value;

        // The assertions follow with no wait, so these scripts have run to their end by the time
        // PushOrder returns.
        Data.MGS.interpreter.PushOrder(67, 67, 67, script);

        Assert.Equal(taken, Data.aObj[68, 3]);
        // "after" shows that every case goes on past endif.
        Assert.Equal("after", Data.aObj[69, 3]);
    }
}
