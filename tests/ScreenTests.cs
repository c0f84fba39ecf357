/*
 * Drives the screen scripts through Host and checks show's lines, preferencesManager and the Music
 * object. The tests cover that saved preferences and language reach the screens, that toggles
 * write preferences, and that buttons and Escape load the expected build indexes. They also check
 * that level lists lock every level past the saved progress, that music survives a scene load, and
 * how far the player moves. Each test starts a fresh run with its own PlayerPrefs file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's objects, PlayerPrefs and preferencesManager.instance are shared, as in one game.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ScreenTests
{
    /// <summary>A new run of the example whose saved PlayerPrefs are these key=value lines.</summary>
    internal static Host start(params string[] saved)
    {
        // A unique temporary file, written even when no lines are given, so no earlier run's
        // preferences carry over.
        string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
        File.WriteAllLines(path, saved);
        return new Host(path);
    }

    [Fact]
    public void optionsOpensWithStoredPreferencesInStoredLanguage()
    {
        Host host = start("MusicEnabled=0", "notificationEnabled=0", "CodeLanguage=ES");
        // Music is started first, so the expected "music: stopped" must come from opening options
        // with MusicEnabled=0.
        host.music.GetComponent<MusicClass>().PlayMusic();

        // Lines follow build order, so toggles come before texts. SoundsToggle is expected on
        // because no sounds key is saved.
        Assert.Equal(new[]
        {
            "MusicToggle: off", "SoundsToggle: on", "NotificationToggle: off", "TitleOptionsText: Opciones",
            "MusicText: Música", "SoundsText: Sonidos", "NotificationText: Notificaciones", "music: stopped"
        }, host.run("open options"));
    }

    [Fact]
    public void optionsTogglesWriteTheirPreferencesAndTheMusicFollows()
    {
        Host host = start();
        host.run("open options");
        host.run("toggle MusicToggle");
        host.run("toggle SoundsToggle");
        host.run("toggle NotificationToggle");
        Assert.False(preferencesManager.instance.getMusicEnabled());
        Assert.False(preferencesManager.instance.getSoundsEnabled());
        Assert.False(preferencesManager.instance.getNotificationEnabled());
        Assert.False(host.music.GetComponent<AudioSource>().isPlaying);

        host.run("toggle MusicToggle");
        Assert.True(preferencesManager.instance.getMusicEnabled());
        Assert.True(host.music.GetComponent<AudioSource>().isPlaying);
    }

    /// <summary>
    /// Index 0 has no screen here, while 22 and 23 rebuild options and tutorial.
    /// </summary>
    [Theory]
    [InlineData("options", "key Escape", 0)]
    [InlineData("options", "click BackButton", 0)]
    [InlineData("options", "click TutorialButton", 23)]
    [InlineData("tutorial", "key Escape", 22)]
    [InlineData("tutorial", "click BackButton", 22)]
    public void buttonsAndEscapeLoadTheirScenes(string screen, string command, int scene)
    {
        Host host = start();
        host.run("open " + screen);
        host.run(command);
        Assert.Equal(scene, host.loadedScene);
    }

    [Fact]
    public void tutorialShowsItsTextsInTheStoredLanguage()
    {
        Host host = start("CodeLanguage=ES");
        List<string> shown = host.run("open tutorial");
        Assert.Contains("titleInstructionTutorial: Cómo jugar", shown);
        Assert.Contains("catchTutorialText: Atrapa cada residuo en su contenedor", shown);
    }

    /// <summary>
    /// Worked case: nightcity with LevelWorlOne=7 opens levels 1 to 4, so LevelButton5 loads
    /// nothing and LevelButton4 loads 5+4-1=8. With all 7 open, LevelButton8 does not exist, and
    /// the click only returns an error.
    /// </summary>
    [Theory]
    [InlineData("nightcity", "LevelWorlOne=7", 4, 7, 5)]
    [InlineData("nightcity", "LevelWorlOne=11", 7, 7, 5)]
    [InlineData("themepark", "LevelWorlTwo=13", 3, 5, 12)]
    [InlineData("kitchen", "LevelWorlTree=18", 3, 5, 17)]
    public void levelListOpensTheSavedLevelsOnly(string screen, string saved, int open, int count, int firstScene)
    {
        Host host = start(saved, "CodeLanguage=ES");
        List<string> shown = host.run("open " + screen);
        Assert.Contains("Text: Elige un nivel", shown);
        for (int level = 1; level <= count; level++)
        {
            Assert.Equal(level > open, shown.Contains("LevelButton" + level + ": locked"));
        }

        host.run("click ListPanel/Image/LevelButton" + (open + 1));
        Assert.Null(host.loadedScene);
        host.run("click ListPanel/Image/LevelButton" + open);
        Assert.Equal(firstScene + open - 1, host.loadedScene);

        // The level load destroyed the list, so it is opened again before the back button is
        // clicked.
        host.run("open " + screen);
        host.run("click BackButton");
        Assert.Equal(1, host.loadedScene);
        // Reset because loadedScene keeps its last value, so the Escape check below cannot pass on
        // the earlier 1.
        host.loadedScene = null;
        host.run("open " + screen);
        host.run("key Escape");
        Assert.Equal(1, host.loadedScene);
    }

    [Fact]
    public void musicLivesOnThroughASceneLoadAndPlayMusicDoesNotRestartIt()
    {
        Host host = start();
        MusicClass music = host.music.GetComponent<MusicClass>();
        AudioSource audio = host.music.GetComponent<AudioSource>();
        music.PlayMusic();
        host.run("open options");
        // TutorialButton loads 23, which destroys every object not kept. The Music object must
        // still be the one found by its tag.
        host.run("click TutorialButton");
        Assert.Same(host.music, GameObject.FindGameObjectWithTag("music"));
        float played = audio.time;
        Assert.True(played > 0);

        // Play would set time back to 0 in this stub, so an unchanged time shows the sound was not
        // restarted.
        music.PlayMusic();
        Assert.Equal(played, audio.time);
        music.StopMusic();
        Assert.False(audio.isPlaying);
    }

    [Fact]
    public void playerMovesByTheAxisTimesFrameTimeTimesTen()
    {
        Host host = start();
        host.run("open nightcity");
        host.run("click ListPanel/Image/LevelButton1");
        host.run("move 0.5 10");
        // Clicking LevelButton1 loads scene 5, which builds the level screen. Then 10 frames of
        // 0.5 × 0.02 × 10 = 0.1 each give x = 1.0, compared to 4 decimals.
        Assert.Equal(0.5f * 0.02f * 10 * 10, host.screen.GetComponent<PcPlayerController>().transform.position.x, 4);
    }
}
