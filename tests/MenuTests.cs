/*
 * Tests the menus by entering them as a player does through the harness: the in-game menu and
 * pause, main-menu and in-game options, language switching, cinema and chapter unlocks, credits,
 * quitting, scripted button menus and a sliding panel. Most checks read Time.timeScale, the game
 * state, PlayerPrefs "gameProps" and whether named objects are active. Changes to options take
 * effect at once but are written only when the menu is left with Back or Continue. Tests that need
 * progress or options to last across starts boot twice with the same fresh data folder.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// The menus: the in-game menu and pause, options, language, cinema and progress, credits, quit
/// and the scripted button menu, entered as a player does; the menu room is behind Door10 (row
/// 23) of the second room.
/// </summary>
public class MenuTests
{
    /// <summary>
    /// Does not boot; the caller boots first. Row 23 is Door10 of the second room.
    /// </summary>
    static void EnterMenuRoom()
    {
        Play.Do("click StartButton", "wait 2", "click 13", "wait 2", "click 23", "wait 2");
    }

    static bool Shown(string name)
    {
        GameObject go = GameObject.Find(name);
        // False both when the object is missing and when it is inactive, so it can test for hidden
        // objects without throwing.
        return go != null && go.activeInHierarchy;
    }

    [Fact]
    public void InGameMenuOpensFromItsButtonsAndEscapeAndItsOptionsAreKeptOnContinue()
    {
        Play.Boot();
        // The multi-function button is hidden in the main menu.
        Assert.False(Shown("MultiFunctionButton"));
        EnterMenuRoom();

        Play.Do("click BottomSmallMenuButton");
        Assert.Equal(GameStateManager.GameState.InGameMenu, CData.gameStateManager.gameState);
        Assert.True(Time.timeScale < 0.001f);
        Assert.False(Data.MGS.playMode);

        // ToLoadButton leaves the options, and Continue closes the menu and writes the options;
        // music is now 4 and sound 5, so the saved string starts "4|5|".
        Play.Do("click OptionsButton", "click MusicDown", "click ToLoadButton", "click ContinueButton");
        Assert.Equal(GameStateManager.GameState.Normal, CData.gameStateManager.gameState);
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Data.MGS.playMode);
        Assert.StartsWith("4|5|", PlayerPrefs.GetString("gameProps"));

        // As in a scene without a highlight manager.
        Data.highlightManager = null;
        // Escape opens the menu and a second Escape closes it again, with no highlight manager
        // present.
        Play.Do("key Escape");
        Assert.Equal(GameStateManager.GameState.InGameMenu, CData.gameStateManager.gameState);
        Play.Do("key Escape");
        Assert.Equal(GameStateManager.GameState.Normal, CData.gameStateManager.gameState);
        Assert.Equal(1f, Time.timeScale);

        // The multi-function button, part of the interface that the main menu hides: down on it,
        // slide onto its menu option, lift.
        Play.Do("drag MultiFunctionButton to MFABMenu");
        Assert.Equal(GameStateManager.GameState.InGameMenu, CData.gameStateManager.gameState);
    }

    [Fact]
    public void PauseHoldsTheSceneUntilPlay()
    {
        Play.Boot();
        // The shorter wait lets the room's line still be showing when pause is pressed.
        Play.Do("click StartButton", "wait 2", "click 13", "wait 2", "click 23", "wait 0.7");

        // Pause sets the time scale to 0 and the paused flag, swaps in the play button, and keeps
        // the room's line on screen.
        Play.Do("click PauseButton", "wait 2");
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Data.MGS.paused);
        Assert.True(Shown("PlayButton"));
        Assert.Contains("The menu room.", GameObject.Find("GUI-Text").GetComponent<GUIText>().text);

        // Play undoes each of these.
        Play.Do("click PlayButton");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Data.MGS.paused);
        Assert.True(Shown("PauseButton"));
    }

    [Fact]
    public void MainMenuOptionsTakeEffectAndAreSavedOnBack()
    {
        Play.Boot();

        Play.Do("click GUI_M_OptionsButton");
        // The sleep check is hidden at first, while the other four checks are shown.
        Assert.True(Shown("MShadowCheck") && Shown("MSubtitlesCheck") && Shown("MHelpCheck") && Shown("MAntialiasingCheck"));
        Assert.False(Shown("MSleepCheck"));

        // One step down takes music and sound from 5 to 4; the music source is then at 4/15, about
        // 0.2667. Antialiasing and shadow distance drop to 0, but nothing is saved yet.
        Play.Do("click MMusicDown", "click MSoundDown", "click MSleepBox", "click MAntialiasingBox", "click MShadowBox");
        Assert.Equal(4f, Data.musicStrength);
        Assert.Equal(4f / 15f, Data.MGS.interpreter.aSource.volume, 4);
        Assert.True(Data.activateSleep);
        Assert.Equal(0, QualitySettings.antiAliasing);
        Assert.Equal(0f, QualitySettings.shadowDistance);
        Assert.False(PlayerPrefs.HasKey("gameProps"));

        // Back writes the options, starting with music 4 and sound 4.
        Play.Do("click GUI_M_BackButton");
        Assert.StartsWith("4|4|True|False|False|True|True|", PlayerPrefs.GetString("gameProps"));
        Assert.True(Shown("StartButton"));
    }

    [Fact]
    public void LanguageButtonsSwitchTextsGraphicsAndSpeech()
    {
        Play.Boot();
        // The text language button switches the text path to "ge" and reloads the table's texts.
        Play.Do("click GUI_M_OptionsButton", "click MTextLanguage");

        Assert.Equal("ge", LocalizationManager.locaManager.GetContentPath("text"));
        Assert.Equal("Der Menüraum.", Data.aText[12]);
        // The localized Options graphic reaches a GUITexture, a material and a sprite, and a
        // button's normal texture is swapped as well.
        Assert.Same(Resources.Load<Texture2D>("Localization/ge/graphic/Options"), GameObject.Find("OptionsTitle").GetComponent<GUITexture>().texture);
        Assert.Same(Resources.Load<Texture2D>("Localization/ge/graphic/Options"), GameObject.Find("OptionsPlane").GetComponent<Renderer>().material.mainTexture);
        Assert.Same(Resources.Load<Sprite>("Localization/ge/graphic/Options"), GameObject.Find("OptionsSprite").GetComponent<SpriteRenderer>().sprite);
        Assert.Same(Resources.Load<Texture2D>("Localization/ge/graphic/Back"), GameObject.Find("ToLoadButton").GetComponent<GUI_Button_Feedback>().normal);

        // A speech language that is not there: Back asks for it, and the requester's close
        // button hides it and its plane; on through none and German to English, Back goes back.
        Play.Do("click MSpeechLanguage", "click MSpeechLanguage", "click GUI_M_BackButton");
        Assert.True(Shown("MLanguageRequester"));
        Play.Do("click MRequestBackButton", "click MSpeechLanguage", "click MSpeechLanguage", "click MSpeechLanguage");
        Assert.False(Shown("MLanguageBlackPlane"));

        // The German lines are longer, so they hold the rooms a little longer.
        Play.Do("click GUI_M_BackButton", "click StartButton", "wait 3", "click 13", "wait 3", "click 23", "wait 2");
        // Once back in play the text is German, while the speech language is still English.
        Assert.True(Play.Logged("Der Menüraum."));
        Assert.Equal("en", LocalizationManager.activeSpeechBundleShort);

        // Speech: English, French, whose bundle is loaded, then a fourth that is not there: the
        // way back asks for it.
        Play.Do("click BottomSmallMenuButton", "click OptionsButton", "click SpeechLanguage");
        // Choosing French speech loads its bundle and shows the loading bar.
        Assert.Equal("locaspeech.fr", LocalizationManager.locaSpeechBundle.name);
        Assert.True(Shown("LoadingBarText"));
        Play.Do("click SpeechLanguage", "click ToLoadButton");
        Assert.True(LocalizationManager.chosenNotReadyLanguage);
        Assert.True(Shown("LanguageRequester"));
        Play.Do("click RequestBackButton");
        Assert.False(Shown("LanguageRequester"));
        Assert.False(Shown("LanguageBlackPlane"));

        // On through none to German, whose bundle is loaded.
        Play.Do("click SpeechLanguage", "click SpeechLanguage");
        // After none, German is chosen and its bundle is present; one second later the loading bar
        // has gone.
        Assert.Equal("ge", LocalizationManager.activeSpeechBundleShort);
        Assert.NotNull(LocalizationManager.locaSpeechBundle);
        Play.Do("wait 1");
        Assert.False(Shown("LoadingBarText"));
    }

    [Fact]
    public void ProgressUnlocksAChapterAndTheCinema()
    {
        // A new random folder gives this test its own saved progress, and the second boot reads
        // the same folder.
        string dir = Path.Combine(Path.GetTempPath(), "advtest-" + Path.GetRandomFileName());
        Play.Boot(dir);
        Assert.False(Shown("GUI_M_CinemaButton"));
        EnterMenuRoom();
        // Row 30 sets progress flag 1.
        Play.Do("click 30", "wait 0.5");
        Assert.True(Data.GameProgressArray[1]);

        // After a new start, flag 1 shows chapter 1 and the cinema; the cinema panel comes forward
        // and hides the start button.
        Play.Boot(dir);
        Assert.True(Shown("ChapterButton1"));
        Play.Do("click GUI_M_CinemaButton");
        Assert.Equal(190f, GameObject.Find("PanelCinema").transform.position.z);
        Assert.False(Shown("StartButton"));

        // Back moves the panel out to x 12000 or more and shows the start button again.
        Play.Do("click GUI_M_BackButton");
        Assert.True(GameObject.Find("PanelCinema").transform.position.x >= 12000f);
        Assert.True(Shown("StartButton"));
    }

    [Fact]
    public void CreditsGoBackByThemselvesWhenTheirAnimationEnds()
    {
        Play.Boot();

        // The credits panel comes forward and its animation plays.
        Play.Do("click GUI_M_CreditsButton", "wait 1");
        Assert.Equal(190f, GameObject.Find("PanelCredits").transform.position.z);
        Assert.True(GameObject.Find("CreditsPlane").GetComponent<Animation>().isPlaying);
        Assert.False(Shown("StartButton"));

        // When the animation ends the credits return to the main menu without Back being pressed.
        Play.Do("wait 9.5");
        Assert.True(Shown("StartButton"));
        Assert.False(Shown("GUI_M_BackButton"));
        Assert.True(GameObject.Find("PanelCredits").transform.position.x >= 12000f);
    }

    [Fact]
    public void QuitButtonAndQuitCommandEndTheGame()
    {
        Play.Boot();
        // The main-menu button sets the quit flag; after a new boot it is clear again, and row
        // 33's script sets it.
        Play.Do("click GUI_M_QuitButton");
        Assert.True(Game.quit);

        Play.Boot();
        EnterMenuRoom();
        Assert.False(Game.quit);
        Play.Do("click 33", "wait 0.5");
        Assert.True(Game.quit);
    }

    [Fact]
    public void SetMenuBuildsButtonsFromRowsAndRunsTheirScripts()
    {
        Play.Boot();
        EnterMenuRoom();

        // Row 35 lists 36 (text 17), 37 (a level switch with 39 and 40) and 38.
        Play.Do("click 32", "wait 0.5");
        // Row 32 opens the menu built from row 35; its buttons are named after their texts, and
        // the nested "Deep" button stays hidden until its level is opened.
        Assert.Equal("Hello", GameObject.Find("Hello").GetComponent<GUIText>().text);
        Assert.True(Shown("More"));
        Assert.True(Shown("Chapter two"));
        Assert.False(Shown("Deep"));

        // Opening the level shows its buttons and a Close button to the right of the button that
        // opened it.
        Play.Do("click More");
        Assert.True(Shown("Deep"));
        Assert.True(Shown("Close"));
        Assert.True(GameObject.Find("Deep").transform.position.x > GameObject.Find("More").transform.position.x);

        // A deep button runs its script and closes the whole menu.
        Play.Do("click Deep", "wait 0.5");
        Assert.True(Play.Logged("A deep button."));
        Assert.False(Shown("Hello"));
        Assert.False(Shown("Deep"));

        // Opened again, the Chapter two button sets progress flag 2.
        Play.Do("wait 3", "click 32", "wait 0.5", "click Chapter two", "wait 0.5");
        Assert.True(Data.GameProgressArray[2]);
    }

    [Fact]
    public void VolumeStepsByOneBetweenZeroAndFive()
    {
        Play.Boot();
        // Music starts at 5, the top, so Up leaves it at 5.
        Play.Do("click GUI_M_OptionsButton", "click MMusicUp");
        Assert.Equal(5f, Data.musicStrength);

        // Six steps down from 5 reach 0, and the sixth is held at 0; segment 0 is then hidden.
        for (int i = 0; i < 6; i++)
        {
            Play.Do("click MMusicDown");
        }
        Assert.Equal(0f, Data.musicStrength);
        Assert.False(Shown("MMusicSegment0"));

        // Segment k is shown while the strength is above k: music 1 shows only segment 0, and
        // sound 3, after two steps down from 5, shows segments up to 2.
        Play.Do("click MMusicUp", "click MSoundDown", "click MSoundDown");
        Assert.Equal(1f, Data.musicStrength);
        Assert.True(Shown("MMusicSegment0"));
        Assert.False(Shown("MMusicSegment1"));
        Assert.Equal(3f, Data.soundStrength);
        Assert.True(Shown("MSoundSegment2"));
        Assert.False(Shown("MSoundSegment3"));
    }

    [Fact]
    public void OptionsAndLanguageAreKeptAcrossANewStart()
    {
        string dir = Path.Combine(Path.GetTempPath(), "advtest-" + Path.GetRandomFileName());
        Play.Boot(dir);
        // Two steps down take music from 5 to 3; sleep and antialiasing are toggled; the language
        // is set to German. Back saves all of these.
        Play.Do("click GUI_M_OptionsButton", "click MMusicDown", "click MMusicDown", "click MSleepBox", "click MAntialiasingBox", "click MTextLanguage", "click GUI_M_BackButton");

        // The second boot reads the same folder, so every choice comes back. Music 3 shows
        // segments 0 to 2, and the check boxes show the saved states.
        Play.Boot(dir);
        Assert.Equal(3f, Data.musicStrength);
        Assert.True(Data.activateSleep);
        Assert.False(Data.antialiasing);
        Assert.Equal("ge", LocalizationManager.locaManager.GetContentPath("text"));
        Assert.Equal("Der Menüraum.", Data.aText[12]);

        Play.Do("click GUI_M_OptionsButton");
        Assert.True(GameObject.Find("MSleepBox").GetComponent<GUI_CheckBoxButton>().check);
        Assert.False(GameObject.Find("MAntialiasingBox").GetComponent<GUI_CheckBoxButton>().check);
        Assert.True(Shown("MMusicSegment2"));
        Assert.False(Shown("MMusicSegment3"));
    }

    [Theory]
    [InlineData("1", true, false, false, false, true)]
    [InlineData("3", false, false, true, false, false)]
    [InlineData("1 4", true, false, false, true, true)]
    [InlineData("", false, false, false, false, false)]
    public void ChapterButtonsFollowTheProgress(string progress, bool chapter1, bool chapter2, bool chapter3, bool chapter4, bool cinema)
    {
        Play.Boot();
        // Each number in the list marks a progress flag; an empty string marks none.
        foreach (string n in progress.Split(' ', System.StringSplitOptions.RemoveEmptyEntries))
        {
            // The argument is passed as the text after the opening parenthesis, so it ends with
            // ")".
            Data.MGS.interpreter.SetProgress(n + ")");
        }
        // Going back to the main menu rebuilds its buttons from the flags. From the data, flag 1
        // shows chapter 1 and the cinema, while flag 3 alone shows only chapter 3, and no flags
        // show nothing.
        Data.MGS.GoToMainMenu();
        Play.Do("wait 1");

        Assert.Equal(new bool[] { chapter1, chapter2, chapter3, chapter4, cinema },
            new bool[] { Shown("ChapterButton1"), Shown("ChapterButton2"), Shown("ChapterButton3"), Shown("ChapterButton4"), Shown("GUI_M_CinemaButton") });
    }

    [Fact]
    public void APanelSetHardWhileItSlidesStaysWhereItWasSet()
    {
        Play.Boot();
        // The panel slides to "large" and settles, starts sliding "away", and after 0.5 s,
        // mid-slide, is set hard to large.
        ExpandPanel panel = GameObject.Find("MoreAppsCanvas").transform.Find("MoreAppsPanel").GetComponent<ExpandPanel>();
        panel.SwitchTo("large");
        Play.Do("wait 3");
        panel.SwitchTo("away");
        Play.Do("wait 0.5");
        panel.SetLargeHard();
        Play.Do("wait 2");

        // Two seconds later it is still large, with anchorMax (1, 1), and active, so the
        // unfinished slide did not carry it away.
        Assert.Equal(new Vector2(1, 1), panel.GetComponent<RectTransform>().anchorMax);
        Assert.True(panel.gameObject.activeSelf);
    }
}
