using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// The stage of the sample game (row 73, through Door8): dialogs, cutscene staging, sound and
/// music, and switching the playable character.
/// </summary>
public class StagingTests
{
    // Rows of the stage: the actor, the curtain, the lamp, the prop, the cues, the radio, the
    // mute button, the trunk, the poster, the crate; backstage; the dialog options and the count
    // they leave.
    const int stage = 73, actor = 74, curtain = 75, lamp = 76, prop = 77, cue = 78, walk = 79;
    const int radio = 80, mute = 81, trunk = 82, poster = 83, crate = 84;
    const int backstage = 86, ask = 89, place = 90, bye = 91, optionsLeft = 92;
    const int exit = 87, ticket = 212;

    /// <summary>
    /// From the main menu through the first room and the hall's Door8 onto the stage, until its
    /// line of text is gone.
    /// </summary>
    static void EnterStage()
    {
        Play.Boot();
        Play.Do("click StartButton", "wait 2", "click 13", "wait 2", "click 21", "wait 6");
    }

    static Interpreter Interpreter
    {
        get { return Data.MGS.interpreter; }
    }

    [Fact]
    public void ADialogShowsItsOptionsRunsThePickedOneAndEnds()
    {
        EnterStage();
        Play.Do("click " + actor, "wait 1");

        Assert.True(Data.MGS.inDialogState);
        Assert.True(Play.Logged("text DialogLineText: Who are you?"));
        Assert.True(Play.Logged("text DialogLineText: Goodbye."));

        Play.Do("click !" + ask, "wait 5");
        Assert.True(Play.Logged("I am the actor of this stage."));
        Assert.Equal("false", Data.aObj[ask, 3]);
        Assert.Null(GameObject.Find("!" + ask));
        Assert.NotNull(GameObject.Find("!" + place));

        Play.Do("click !" + place, "wait 5");
        Assert.Equal("0", Data.aObj[optionsLeft, 3]);
        Assert.Null(GameObject.Find("!" + place));

        Play.Do("click !" + bye, "wait 3");
        Assert.False(Data.MGS.inDialogState);
        Assert.Null(GameObject.Find("!" + bye));
        Assert.False(Play.Logged("Exception"));
    }

    [Fact]
    public void CuesAnimateMoveLightAndChangeTheStage()
    {
        EnterStage();
        GameObject actorObj = Play.Row(actor);

        Play.Do("click " + cue, "wait 0.5");
        Assert.Equal("Bow", actorObj.GetComponent<SetCharacterAnimations>().playingAnimation);
        Assert.False(Play.Logged("The rehearsal is over."));
        Play.Do("wait 4");
        Assert.True(Play.Logged("The rehearsal is over."));
        Assert.Equal("Rest", actorObj.GetComponent<SetCharacterAnimations>().idleAnimation);

        Play.Do("wait 3", "click " + walk, "wait 4");
        Assert.Equal(new Vector3(0, actorObj.transform.position.y, 0), actorObj.transform.position);
        Assert.Equal(Data.MGS.Player.transform.localPosition, Play.Row(prop).transform.localPosition);

        Play.Do("click " + lamp, "wait 0.5");
        Assert.False(Play.Row(lamp).GetComponent<Light>().enabled);
        Assert.True(Play.Logged("text BlendText: Intermission"));
        Play.Do("wait 2");
        Assert.True(Play.Row(lamp).GetComponent<Light>().enabled);

        Play.Do("click " + trunk, "wait 2");
        Assert.NotNull(GameObject.Find("Trophy8(Clone)"));
        Assert.Null(Play.Row(crate));
        Assert.False(Play.Row(poster).GetComponent<GUITexture>().enabled);
        Assert.Null(Play.Row(prop));
        Assert.Equal(1 << 3, Data.MGS.Player.GetComponent<UnityEngine.AI.NavMeshAgent>().walkableMask);
        Assert.False(Play.Logged("Exception"));
    }

    [Fact]
    public void TheStagePlaysMusicAndTheRadioAndMuteButtonSwitchSounds()
    {
        EnterStage();
        float music = Data.musicStrength / 15f, sound = Data.soundStrength / 15f;

        Assert.True(Interpreter.music1.isPlaying);
        Assert.Equal("stage8music", Interpreter.music1.clip.name);
        Assert.True(Interpreter.music1.loop);
        Assert.Equal(0.8f * music, Interpreter.music1.volume, 3);
        Assert.True(Interpreter.atmo1.isPlaying);
        Assert.Equal(0.5f * sound * 0.6f, Interpreter.atmo1.volume, 3);

        Play.Do("click " + radio, "wait 0.3");
        Assert.NotNull(GameObject.Find("Audio: bell"));
        Assert.False(Interpreter.music2.isPlaying);
        Play.Do("wait 1");
        Assert.Equal("tune", Interpreter.music2.clip.name);
        Assert.False(Interpreter.music2.loop);
        Assert.Equal(0.5f * music, Interpreter.music2.volume, 3);
        Assert.Equal("stage8rain", Interpreter.atmo2.clip.name);
        Assert.Equal(1.5f, Interpreter.music1.pitch);
        Play.Do("wait 1");
        Assert.NotNull(GameObject.Find("Audio: bell"));

        Play.Do("wait 2", "click " + mute, "wait 1");
        foreach (AudioSource a in new AudioSource[] { Interpreter.music1, Interpreter.music2, Interpreter.atmo1, Interpreter.atmo2 })
        {
            Assert.False(a.isPlaying);
        }
        Assert.True(Play.Logged("The radio is quiet now."));
    }

    [Fact]
    public void TheSwitchButtonInTheInventoryTakesTheOtherCharacterToItsScene()
    {
        EnterStage();
        Play.Do("click BottomSmallShowInvButton", "wait 1", "click SwitchToSidekick8", "wait 4");

        Assert.Equal(backstage, Data.currentSceneIndex);
        Assert.Equal("Sidekick", Data.MGS.Player.name);
        Assert.Equal(new Vector3(1, 0, 0), Data.MGS.Player.transform.localPosition);
        Assert.Equal(90f, Data.MGS.Player.transform.localEulerAngles.y, 3);
        Assert.Equal(stage, Data.MGS.PlayerScenes[0]);
        Assert.True(Play.Logged("Behind the stage it is dark."));

        Play.Do("click BottomSmallShowInvButton", "wait 1");
        Assert.NotNull(GameObject.Find("SwitchToHero8"));
        Assert.Null(GameObject.Find("SwitchToSidekick8"));

        // The diary button beside the open bar opens the diary, not the switch button.
        Play.Do("click BottomSmallDiaryButton", "wait 1");
        Assert.Equal(GameStateManager.GameState.Diary, CData.gameStateManager.gameState);
        Assert.Equal("Sidekick", Data.MGS.Player.name);

        // A new game after leaving without saving has no switch button.
        Play.Do("click DiaryContinueButton", "wait 1", "key Escape", "wait 1", "click BackToMenuButton", "wait 1", "click NoSaveOnQuitButton", "wait 3", "click StartButton", "wait 3", "click BottomSmallShowInvButton", "wait 1");
        Assert.Null(GameObject.Find("SwitchToHero8"));
        Assert.False(Play.Logged("Exception"));
    }

    /// <summary>
    /// The options of a dialog are the run of type-6 rows up to the type-7 row, or up to a row of
    /// another type, each shown when its column 3 is "true"; checkDialogOptions counts the shown
    /// type-6 rows and stops at a shown end option.
    /// </summary>
    [Theory]
    [InlineData("true,true,true", "7", "89,90,91", "2")]
    [InlineData("false,true,true", "7", "90,91", "1")]
    [InlineData("true,false,false", "7", "89", "1")]
    [InlineData("true,true,true", "6", "89,90,91", "3")]
    public void WhichOptionsADialogShows(string states, string lastType, string shown, string count)
    {
        EnterStage();
        string[] s = states.Split(',');
        Data.aObj[ask, 3] = s[0];
        Data.aObj[place, 3] = s[1];
        Data.aObj[bye, 3] = s[2];
        Data.aObj[bye, 0] = lastType;
        Data.aObj[optionsLeft, 3] = "true";
        Play.Do("click " + actor, "wait 1");

        List<string> options = new List<string>();
        for (int row = ask; row <= optionsLeft; row++)
        {
            if (GameObject.Find("!" + row) != null)
            {
                options.Add(row.ToString());
            }
        }
        Assert.Equal(shown, string.Join(",", options));

        Interpreter.CheckDialogOptions(ask + "," + optionsLeft + ")");
        Assert.Equal(count, Data.aObj[optionsLeft, 3]);
    }

    /// <summary>
    /// The forms that wait hold the rest of the script until the animation, walk, page flip,
    /// sound, fade or time ends, then let it go on.
    /// </summary>
    [Theory]
    [InlineData("playAni(74,Bow,false)", 0.5f, 1.5f)]
    [InlineData("goTo(74,p1,false,false)", 0.5f, 3f)]
    [InlineData("playTextureAni(75,false,1)", 0.5f, 1.5f)]
    [InlineData("playTextureAni(75,false)", 0.5f, 1.5f)]
    [InlineData("playTextureAni2(75,false)", 0.5f, 1.5f)]
    [InlineData("playSound(Sounds/stage8/bell,false)", 0.5f, 1f)]
    [InlineData("blend(1)", 0.5f, 1f)]
    [InlineData("wait(1)", 0.5f, 1f)]
    public void AWaitingCommandHoldsTheScriptAndReleasesIt(string command, float held, float released)
    {
        EnterStage();
        Interpreter.PushOrder(cue, cue, cue, command + "#set(" + optionsLeft + ",released)");

        Play.Do("wait " + held.ToString(System.Globalization.CultureInfo.InvariantCulture));
        Assert.NotEqual("released", Data.aObj[optionsLeft, 3]);
        Play.Do("wait " + released.ToString(System.Globalization.CultureInfo.InvariantCulture));
        Assert.Equal("released", Data.aObj[optionsLeft, 3]);
    }

    /// <summary>
    /// playTextureAni to half of four pages flips to page 2, stops there, and the script
    /// goes on.
    /// </summary>
    [Fact]
    public void ATexturePageAnimationStopsOnItsEndFrameAndHandsBack()
    {
        EnterStage();
        TexturePageAnimation pages = Play.Row(curtain).GetComponent<TexturePageAnimation>();
        Interpreter.PushOrder(curtain, curtain, curtain, "playTextureAni(75,false,0.5)#set(92,released)");

        Play.Do("wait 2");
        Assert.Equal(2, pages.activeFrame);
        Assert.False(pages.startAnimation);
        Assert.Equal("released", Data.aObj[optionsLeft, 3]);
    }

    /// <summary>
    /// switchPlayer(i,true) leaves each character where it was and brings it back there;
    /// changeNow swaps the character in place.
    /// </summary>
    [Fact]
    public void ACharacterSwitchKeepsEachCharactersSceneAndPlace()
    {
        EnterStage();
        Interpreter.PushOrder(stage, stage, stage, "setPosition(player,2,0,-1)#switchPlayer(1,true)#setSwitchButton(0,next)");
        Play.Do("wait 4");
        Assert.Equal(backstage, Data.currentSceneIndex);
        Interpreter.PushOrder(backstage, backstage, backstage, "setPosition(player,3,0,1)#switchPlayer(0,true)");
        Play.Do("wait 4");

        Assert.Equal(stage, Data.currentSceneIndex);
        Assert.Equal("7", Data.MGS.Player.name);
        Assert.Equal(new Vector3(2, 0, -1), Data.MGS.Player.transform.localPosition);

        Interpreter.PushOrder(stage, stage, stage, "switchPlayer(1,true)");
        Play.Do("wait 4");
        Assert.Equal(backstage, Data.currentSceneIndex);
        Assert.Equal("Sidekick", Data.MGS.Player.name);
        Assert.Equal(new Vector3(3, 0, 1), Data.MGS.Player.transform.localPosition);

        Interpreter.PushOrder(backstage, backstage, backstage, "setPosition(player,-1,0,2)#switchPlayer(0,changeNow)");
        Play.Do("wait 1");
        Assert.Equal(backstage, Data.currentSceneIndex);
        Assert.Equal("7", Data.MGS.Player.name);
        Assert.Equal(new Vector3(-1, 0, 2), Data.MGS.Player.transform.localPosition);
        Assert.Equal(0, Data.MGS.currentPlayerIndex);
        Assert.False(Play.Logged("Exception"));
    }

    /// <summary>
    /// The sidekick leaves backstage through the exit: switchPlayer(0,change) hands its ticket to
    /// the hero, who comes onto the stage at the next load. switchPlayer(1,false) only picks the
    /// sidekick for the next load: it comes without the hero's things, at the scene's waypoint.
    /// </summary>
    [Fact]
    public void ChangeHandsTheInventoryOverAndFalseOnlyPicksTheNextCharacter()
    {
        EnterStage();
        Play.Do("click BottomSmallShowInvButton", "wait 1", "click SwitchToSidekick8", "wait 4", "click " + exit, "wait 4");

        Assert.Equal(stage, Data.currentSceneIndex);
        Assert.Equal("7", Data.MGS.Player.name);
        Assert.Equal(0, Interpreter.PanelInventory.aInvOwner[Interpreter.PanelInventory.aInv.IndexOf(ticket)]);
        Play.Do("click BottomSmallShowInvButton", "wait 1");
        Assert.NotNull(GameObject.Find("!" + ticket));
        Assert.NotNull(GameObject.Find("SwitchToSidekick8"));

        Interpreter.PushOrder(stage, stage, stage, "switchPlayer(1,false)");
        Play.Do("wait 0.5");
        Assert.Equal("7", Data.MGS.Player.name);
        Interpreter.PushOrder(stage, stage, stage, "loadScene(" + backstage + ")");
        Play.Do("wait 4", "click BottomSmallShowInvButton", "wait 1");
        Assert.Equal("Sidekick", Data.MGS.Player.name);
        Assert.Equal(Vector3.zero, Data.MGS.Player.transform.localPosition);
        Assert.Equal(0, Interpreter.PanelInventory.aInvOwner[Interpreter.PanelInventory.aInv.IndexOf(ticket)]);
        Assert.Null(GameObject.Find("!" + ticket));
        Assert.False(Play.Logged("Exception"));
    }

    /// <summary>
    /// set(obj, form) after another form: true shows the object and takes clicks, false neither
    /// (a character goes below the scene), show only shows it, hide only takes clicks, deactivate
    /// switches it off, guiShow/guiHide switch its GUITexture; the form is kept in column 3.
    /// </summary>
    [Theory]
    [InlineData(lamp, "false", "true", true, true, true)]
    [InlineData(lamp, "true", "false", false, false, true)]
    [InlineData(lamp, "false", "show", true, false, true)]
    [InlineData(lamp, "false", "hide", false, true, true)]
    [InlineData(lamp, "true", "deactivate", true, true, false)]
    [InlineData(actor, "true", "false", false, false, true)]
    [InlineData(actor, "false", "show", true, false, true)]
    [InlineData(poster, "guiShow", "guiHide", true, false, true)]
    [InlineData(poster, "guiHide", "guiShow", true, false, true)]
    public void SetSwitchesWhatAnObjectShowsAndTakes(int row, string before, string form, bool shown, bool clickable, bool active)
    {
        EnterStage();
        GameObject go = Play.Row(row);
        float y = go.transform.position.y;
        Interpreter.PushOrder(cue, cue, cue, "set(" + row + "," + before + ")#set(" + row + "," + form + ")");
        Play.Do("wait 0.5");

        Assert.Equal(shown, go.GetComponent<Renderer>().enabled);
        Assert.Equal(clickable, go.GetComponent<Collider>().enabled);
        Assert.Equal(active, go.activeSelf);
        Assert.Equal(form, Data.aObj[row, 3]);
        Assert.Equal(form == "false" && row == actor ? -10000 : y, go.transform.position.y);
        if (row == poster)
        {
            Assert.Equal(form == "guiShow", go.GetComponent<GUITexture>().enabled);
        }
    }
}
