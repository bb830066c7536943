using UnityEngine;
using Xunit;

/// <summary>
/// Video cutscenes in the screening room (row 176, through Door13, row 26): its screen (row 177)
/// runs getSubtitles(180)#playVideo(intro13,intro13)#setProgress(1)#181, a 4 s video with 4 s of
/// audio whose two subtitle lines show from 0.5 s for 1.5 s and from 2.5 s for 1 s. The progress
/// unlocks the main menu's cinema, whose entry (row 216, VideoSlot) plays the film again.
/// </summary>
public class VideoTests
{
    const string firstLine = "The lights go down.";
    const string secondLine = "The film begins.";
    const string afterVideo = "What a short film.";

    static void EnterScreeningRoom()
    {
        Play.Boot();
        Play.Do("click StartButton", "wait 2", "click 13", "wait 2", "click 26", "wait 3");
    }

    static string Subtitle()
    {
        GameObject text = GameObject.Find("SubtitleText");
        return text == null ? "" : text.GetComponent<GUIText>().text.Trim();
    }

    [Fact]
    public void AVideoShowsItsSubtitlesInOrderAndHandsBackToTheScript()
    {
        EnterScreeningRoom();
        Play.Do("click 177", "wait 5");

        int first = Play.log.IndexOf("text SubtitleText: " + firstLine);
        int second = Play.log.IndexOf("text SubtitleText: " + secondLine);
        int after = Play.log.IndexOf("text GUI-Text: " + afterVideo);
        Assert.True(first >= 0 && first < second && second < after);
        Assert.True(Play.Logged("FinishedPlaying"));
        Assert.Null(GameObject.Find("VidPlane0"));
        Assert.False(Play.Logged("Exception"));
    }

    [Fact]
    public void SubtitlesShowAtTheirTimesOnTheVideosClock()
    {
        EnterScreeningRoom();
        Play.Do("click 177");

        // Video time, then what shows: before, during and after each line.
        Play.Do("wait 0.3");
        Assert.Equal("", Subtitle());
        Play.Do("wait 0.7");
        Assert.Equal(firstLine, Subtitle());
        // Paused at 1 s for 2 s: the line stays, as the video's clock stands still.
        Play.Do("rclick 177", "wait 2");
        Assert.Equal(firstLine, Subtitle());
        Play.Do("click VideoContinueButton", "wait 1.2");
        Assert.Equal("", Subtitle());
        Play.Do("wait 0.6");
        Assert.Equal(secondLine, Subtitle());
        Play.Do("wait 0.8");
        Assert.Equal("", Subtitle());
    }

    [Fact]
    public void SkipEndsThePausedVideoAndHandsBackAtOnce()
    {
        EnterScreeningRoom();
        Play.Do("click 177", "wait 1", "rclick 177");
        Assert.NotNull(GameObject.Find("VideoSkipButton"));

        Play.Do("click VideoSkipButton", "wait 0.2");

        Assert.True(Play.Logged("text GUI-Text: " + afterVideo));
        Assert.Null(GameObject.Find("VidPlane0"));
        Assert.Null(GameObject.Find("VideoSkipButton"));
        Assert.False(Data.videoManager.videoCam.enabled);
        Assert.Equal("", Subtitle());
    }

    [Fact]
    public void TheCinemasEntryPlaysTheFilmPausesAndComesBackToTheOpenCinema()
    {
        EnterScreeningRoom();
        Play.Do("click 177", "wait 5", "key Escape", "wait 1", "click BackToMenuButton", "wait 1", "click NoSaveOnQuitButton", "wait 3");
        Play.Do("click GUI_M_CinemaButton", "click VideoSlot", "wait 1");
        Assert.Equal(firstLine, Subtitle());

        // Skipped, and then played to its end, the film gives back the open cinema.
        Play.Do("rclick VideoSlot");
        Assert.NotNull(GameObject.Find("VideoSkipButton"));
        Play.Do("click VideoSkipButton", "wait 3");
        Assert.Equal(190f, GameObject.Find("PanelCinema").transform.position.z);
        Play.Do("click VideoSlot", "wait 6");
        Assert.Equal(190f, GameObject.Find("PanelCinema").transform.position.z);

        // Closed, it stays closed when a game comes back to the menu.
        Play.Do("click GUI_M_BackButton", "click StartButton", "wait 2", "key Escape", "wait 1", "click BackToMenuButton", "wait 1", "click NoSaveOnQuitButton", "wait 3");
        Assert.True(GameObject.Find("PanelCinema").transform.position.x >= 12000f);
        Assert.False(Play.Logged("Exception"));
    }

    [Fact]
    public void AVideoThatCannotOpenIsEndedAndItsSettingsRestored()
    {
        EnterScreeningRoom();
        Data.aObj[177, 13] = "playVideo(missing13,intro13)#181";
        Play.Do("click 177", "wait 5");

        Assert.True(Play.Logged("text GUI-Text: " + afterVideo));
        Assert.Equal(VideoManager_v2.VideoState.Off, Data.videoManager.videoState);
        Assert.Equal(4, QualitySettings.pixelLightCount);
        Assert.Null(GameObject.Find("VidPlane0"));
    }
}
