/*
 * Wraps Unity's PlayerPrefs key-value store in one shared component with typed getters and setters
 * for world progress, lives, audio and language settings, play statistics and two notification
 * dates. Each getter passes a default that is returned when its key has never been written, so a
 * fresh install reads world 1, three lives and both audio switches on. Flags are stored as the
 * ints 1 and 0, and dates as text. A getter and its setter must use the identical key string, or a
 * saved value is never read back.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;
using System.Globalization;

public class preferencesManager : MonoBehaviour
{


    /// <summary>
    /// Set by the first instance to wake, and used by other scripts to reach these methods without
    /// a scene lookup.
    /// </summary>
    public static preferencesManager instance;
    private void Awake()
    {
        // Only the first instance is kept; a later copy finds instance already set and is removed.
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {

            // Destroys the whole GameObject, not just this component, so any other components on
            // the duplicate go with it.
            Destroy(gameObject);
        }
        
    }

    public int getCurrentWorld()
    {
        return PlayerPrefs.GetInt("CurrentWorld", 1);
    }
    public int getLifes()
    {
        return PlayerPrefs.GetInt("Lifes", 3);
    }
    public int getMaxLifes()
    {
        return PlayerPrefs.GetInt("MaxLifes", 3);
    }
    public string getStartDateRecover()
    {
        // The fallback text uses the device's current culture, unlike the notification dates, and
        // is returned unparsed.
        return PlayerPrefs.GetString("StartDate", DateTime.MinValue.ToString());
    }

    public int getLevelWorldOne()
    {
        // Key strings are used exactly as written here; the matching setter below repeats the same
        // spelling.
        return PlayerPrefs.GetInt("LevelWorlOne", 0);
    }
    public int getLevelWorldTwo()
    {
        return PlayerPrefs.GetInt("LevelWorlTwo", 0);
    }
    public int getLevelWorldThree()
    {
        return PlayerPrefs.GetInt("LevelWorlTree", 0);
    }
    public bool getMusicEnabled()
    {
        int music = PlayerPrefs.GetInt("MusicEnabled", 1);
        // Only a stored 1 reads as true; 0 or any other value, such as 2, reads as false.
        return music == 1 ? true : false;
    }
    public bool getSoundsEnabled()
    {
        int sound = PlayerPrefs.GetInt("SoundsEnabled", 1);
        return sound == 1 ? true : false;
    }
    public string getCodeLanguage()
    {
        return PlayerPrefs.GetString("CodeLanguage", "EN");
    }
    public int getDeaths()
    {
        return PlayerPrefs.GetInt("Deaths", 0);
    }
    public int getCompletedLevels()
    {
        return PlayerPrefs.GetInt("CompletedLevels", 0);
    }
    public int getCatchedItems()
    {
        return PlayerPrefs.GetInt("CatchedItems", 0);
    }
    public bool getNotificationEnabled()
    {
        int notification = PlayerPrefs.GetInt("notificationEnabled", 1);
        return notification == 1 ? true : false;
    }
    public DateTime getDateReminderNotification()
    {
        // The date is parsed with the invariant culture, so it reads back the same whatever the
        // device's culture. If nothing is saved yet, the result is DateTime.MinValue.
        return Convert.ToDateTime(PlayerPrefs.GetString("dateReminderNotification", DateTime.MinValue.ToString(CultureInfo.InvariantCulture)), CultureInfo.InvariantCulture);
    }
    public DateTime getDateRecoverLifeNotification()
    {
        // Read the same way as the reminder date, so an unset key yields DateTime.MinValue.
        return Convert.ToDateTime(PlayerPrefs.GetString("dateRecoverLifeNotification", DateTime.MinValue.ToString(CultureInfo.InvariantCulture)), CultureInfo.InvariantCulture);
    }

    public void setCurrentWorld(int world)
    {
        PlayerPrefs.SetInt("CurrentWorld", world);
    }
    
    public void setLevelWorldOne(int level)
    {
        PlayerPrefs.SetInt("LevelWorlOne", level);
    }
    public void setLevelWorldTwo(int level)
    {
        PlayerPrefs.SetInt("LevelWorlTwo", level);
    }
    public void setLevelWorldThree(int level)
    {
        PlayerPrefs.SetInt("LevelWorlTree", level);
    }

    public int getLastLevelPlayed()
    {
        // With nothing saved, this returns 5 rather than 0.
        return PlayerPrefs.GetInt("LastLevelPlayed", 5);
    }

    public void setLastLevelPlayed(int LastLevelPlayed)
    {
        PlayerPrefs.SetInt("LastLevelPlayed", LastLevelPlayed);
    }

    public void setLifes(int lifes)
    {
        PlayerPrefs.SetInt("Lifes", lifes);
    }
    public void setMaxLifes(int MaxLifes)
    {
        PlayerPrefs.SetInt("MaxLifes", MaxLifes);
    }
    public void setStartDateRecover(string StartDateRecover)
    {
        // Stored as given; no format is enforced, so callers must write text they can later parse.
        PlayerPrefs.SetString("StartDate", StartDateRecover);
    }
    public void setMusicEnabled(bool MusicEnabled)
    {
        // Writes 1 or 0, the values the matching getter checks for.
        PlayerPrefs.SetInt("MusicEnabled", MusicEnabled ? 1 : 0);
    }
    public void setSoundsEnabled(bool SoundsEnabled)
    {
        PlayerPrefs.SetInt("SoundsEnabled", SoundsEnabled ? 1 : 0);
    }
    public void setCodeLanguage(string codeLanguage)
    {
        PlayerPrefs.SetString("CodeLanguage", codeLanguage);
    }
    public void setDeaths(int numDeaths)
    {
        PlayerPrefs.SetInt("Deaths", numDeaths);
    }
    public void setCompletedLevels(int numCompletedLevels)
    {
        PlayerPrefs.SetInt("CompletedLevels", numCompletedLevels);
    }
    public void setCatchedItems(int numCatchedItems)
    {
        PlayerPrefs.SetInt("CatchedItems", numCatchedItems);
    }

    public void setNotificationEnabled(bool notificationEnabled)
    {
        PlayerPrefs.SetInt("notificationEnabled", notificationEnabled ? 1 : 0);
    }

    public void setDateReminderNotification(DateTime date)
    {
        // Saved as invariant-culture text, which the getter parses back with Convert.ToDateTime.
        PlayerPrefs.SetString("dateReminderNotification", date.ToString(CultureInfo.InvariantCulture));
    }
    public void setDateRecoverLifeNotification(DateTime date)
    {
        // Uses the invariant culture so getDateRecoverLifeNotification can parse it back on any
        // device.
        PlayerPrefs.SetString("dateRecoverLifeNotification", date.ToString(CultureInfo.InvariantCulture));
    }
}
