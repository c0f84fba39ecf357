/*
 * Drives the options screen. On start it reads the stored music, sound and notification flags from
 * preferencesManager, finds its toggles, buttons and texts by child name, shows the flags on the
 * toggles and fills the texts in the stored language. Each toggle change is written straight back
 * to preferencesManager, and the music toggle also starts or stops the object tagged "music". The
 * tutorial button loads the tutorial scene, while the back button and Escape both load the main
 * menu scene.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Options : MonoBehaviour
{

    /// <summary>
    /// Copies of the stored flags, read once in Start and used only to set the toggles; later
    /// toggle changes go to preferencesManager, not here.
    /// </summary>
    private bool isMusicEnabled;
    private bool isSoundsEnabled;
    private bool isNotificationEnabled;
    private Toggle musicToggle;
    private Toggle soundsToggle;
    private Toggle notificationToggle;
    private Button tutorialButton;
    private Button backButton;

    /// <summary>
    /// Build indices passed to SceneManager.LoadScene; they must match the scene order in the build
    /// settings.
    /// </summary>
    private static int INDEX_SCENE_MAIN_MENU = 0;
    private static int INDEX_SCENE_TUTORIAL = 23;

    private Text titleText;
    private Text musicText;
    private Text soundsText;
    private Text notificationText;

    // Start is called before the first frame update
    void Start()
    {
        // The flags must be read before setPreferencesOnUI, and initUI must run before it and
        // setLanguage so the toggle and text fields are not null.
        setPreferencesUser();
        initUI();
        setPreferencesOnUI();
        setLanguage();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            onClickBackButton();
        }
    }

    private void setLanguage()
    {
        LocalizationText.SetLanguage(preferencesManager.instance.getCodeLanguage());
        titleText.text = LocalizationText.GetText("TitleOptionsText");
        musicText.text = LocalizationText.GetText("MusicText");
        soundsText.text = LocalizationText.GetText("SoundsText");
        notificationText.text = LocalizationText.GetText("NotificationText");
    }

    private void setPreferencesUser()
    {
        isMusicEnabled = preferencesManager.instance.getMusicEnabled();
        isSoundsEnabled = preferencesManager.instance.getSoundsEnabled();
        isNotificationEnabled = preferencesManager.instance.getNotificationEnabled();
    }

    /// <summary>
    /// Each child is looked up by exact name directly under this object. Transform.Find returns
    /// null for a missing name, so renaming a child in the scene makes the following GetComponent
    /// call throw.
    /// </summary>
    private void initUI()
    {
        //grab the toggles
        Transform temp = this.transform.Find("MusicToggle");
        this.musicToggle = temp.GetComponent<Toggle>();
        this.musicToggle.onValueChanged.AddListener(onValueChangedMusic);

        temp = this.transform.Find("SoundsToggle");
        this.soundsToggle = temp.GetComponent<Toggle>();
        this.soundsToggle.onValueChanged.AddListener(onValueChangedSounds);

        temp = this.transform.Find("NotificationToggle");
        this.notificationToggle = temp.GetComponent<Toggle>();
        this.notificationToggle.onValueChanged.AddListener(onValueChangedNotification);

        //grab buttons
        temp = this.transform.Find("TutorialButton");
        this.tutorialButton = temp.GetComponent<Button>();
        this.tutorialButton.onClick.AddListener(onClickTutorial);

        temp = this.transform.Find("BackButton");
        this.backButton = temp.GetComponent<Button>();
        this.backButton.onClick.AddListener(onClickBackButton);

        //grab texts
        temp = this.transform.Find("TitleOptionsText");
        this.titleText = temp.GetComponent<Text>();

        temp = this.transform.Find("MusicText");
        this.musicText = temp.GetComponent<Text>();

        temp = this.transform.Find("SoundsText");
        this.soundsText = temp.GetComponent<Text>();

        temp = this.transform.Find("NotificationText");
        this.notificationText = temp.GetComponent<Text>();
    }

    private void setPreferencesOnUI()
    {
        // The listeners are already attached, so setting isOn to a value that differs from the
        // toggle's scene default fires them. That writes the same value back and, for music,
        // starts or stops playback.
        musicToggle.isOn = isMusicEnabled;
        soundsToggle.isOn = isSoundsEnabled;
        notificationToggle.isOn = isNotificationEnabled;
    }

    private void onValueChangedMusic(bool value)
    {
        preferencesManager.instance.setMusicEnabled(value);
        if (value)
        {
            // PlayMusic returns early when the source is already playing, so turning music back on
            // does not restart the track.
            GameObject.FindGameObjectWithTag("music").GetComponent<MusicClass>().PlayMusic();
        }
        else
        {
            GameObject.FindGameObjectWithTag("music").GetComponent<MusicClass>().StopMusic();
        }
    }

    private void onValueChangedSounds(bool value)
    {
        preferencesManager.instance.setSoundsEnabled(value);
    }

    private void onValueChangedNotification(bool value)
    {
        preferencesManager.instance.setNotificationEnabled(value);
    }

    private void onClickTutorial()
    {
        SceneManager.LoadScene(INDEX_SCENE_TUTORIAL, LoadSceneMode.Single);
    }

    private void onClickBackButton()
    {
        SceneManager.LoadScene(INDEX_SCENE_MAIN_MENU, LoadSceneMode.Single);
    }

}
