/*
 * Checks preferencesManager's defaults on an empty PlayerPrefs file, that values set survive a
 * Save and a new Host on the same file, that a second instance is destroyed while the first stays
 * in instance, and that a stored time loses its fractions of a second.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class PreferencesTests
{
    [Fact]
    public void defaultsWhenNothingIsSaved()
    {
        ScreenTests.start();
        preferencesManager preferences = preferencesManager.instance;
        Assert.Equal(new[] { 0, 0, 0 }, new[] { preferences.getLevelWorldOne(), preferences.getLevelWorldTwo(), preferences.getLevelWorldThree() });
        Assert.True(preferences.getMusicEnabled());
        Assert.True(preferences.getNotificationEnabled());
        Assert.Equal("EN", preferences.getCodeLanguage());
        Assert.Equal(DateTime.MinValue, preferences.getDateReminderNotification());
    }

    [Fact]
    public void valuesReadBackUnderTheSameKeysInTheNextRun()
    {
        // A fresh path with no file yet, so the first run starts from empty PlayerPrefs.
        string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
        new Host(path);
        preferencesManager.instance.setLevelWorldOne(7);
        preferencesManager.instance.setLevelWorldTwo(13);
        preferencesManager.instance.setLevelWorldThree(18);
        preferencesManager.instance.setMusicEnabled(false);
        preferencesManager.instance.setNotificationEnabled(false);
        preferencesManager.instance.setCodeLanguage("ES");
        // The Save is required because the second Host sets PlayerPrefs.path again, which drops
        // the in-memory values. Only what is in the file comes back.
        PlayerPrefs.Save();

        new Host(path);
        preferencesManager preferences = preferencesManager.instance;
        Assert.Equal(new[] { 7, 13, 18 }, new[] { preferences.getLevelWorldOne(), preferences.getLevelWorldTwo(), preferences.getLevelWorldThree() });
        Assert.False(preferences.getMusicEnabled());
        Assert.False(preferences.getNotificationEnabled());
        Assert.Equal("ES", preferences.getCodeLanguage());
    }

    [Fact]
    public void aSecondPreferencesManagerIsDestroyed()
    {
        ScreenTests.start();
        preferencesManager first = preferencesManager.instance;
        GameObject copy = new GameObject("copy");
        copy.AddComponent<preferencesManager>();
        Assert.Same(first, preferencesManager.instance);
        // The overloaded == treats a destroyed object as null. Assert.Null compares the reference
        // itself, so it would fail here.
        Assert.True(copy == null);
    }

    [Fact]
    public void aDateReadsBackToTheSecond()
    {
        ScreenTests.start();
        preferencesManager.instance.setDateReminderNotification(new DateTime(2026, 12, 13, 11, 34, 33, 250));
        // The set value carries 250 milliseconds, and the value read back is expected without
        // them.
        Assert.Equal(new DateTime(2026, 12, 13, 11, 34, 33), preferencesManager.instance.getDateReminderNotification());
    }
}
