/*
 * Runs the level-select screen for a world of five levels whose scenes are build indices 12 to 16.
 * Start finds the back button, level buttons and title, and localizes the title. It then turns the
 * stored value from getLevelWorldTwo into currentLevel, the highest selectable level, and removes
 * the padlocks from buttons 2 up to that level. Level 1 always loads; the rest load only when
 * their number is at most currentLevel. Back and Escape load scene 1.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class selectLevelThemePark : MonoBehaviour
{

    /// <summary>
    /// Build index just before this world's first level: level n loads scene PREVIOUS_SCENES + n,
    /// and the stored value uses the same scale.
    /// </summary>
    private static int PREVIOUS_SCENES = 11;

    private Image imageList;
    private ScrollRect listPanel;
    private List<Button> levelsButton;
    private Button level1;
    private Button level2;
    private Button level3;
    private Button level4;
    private Button level5;
    private Button backButton;
    private Text titleLevelText;

    private int lastLevelCompleted;
    private int currentLevel;


    void Start()
    {
        // instanceLevels must precede unlockLevels, which searches imageList. setListLevelsButton
        // must precede setLevelInWorld, which reads the list's Count.
        instanceBackButton();
        instanceLevels();
        instanceTitle();
        setLanguage();
        setListLevelsButton();
        setLevelInWorld();
        unlockLevels();
    }

    // Update is called once per frame
    void Update() {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            onClickBackButton();
        }
    }

    void selectLevel(int level)
    {

        switch (level)
        {
            case 1:
                SceneManager.LoadScene(12, LoadSceneMode.Single);
                break;
            case 2:
                // A locked level fails this check, so its button click loads nothing.
                if (currentLevel >= 2)
                {
                    SceneManager.LoadScene(13, LoadSceneMode.Single);
                }
                break;
            case 3:
                if (currentLevel >= 3)
                {
                    SceneManager.LoadScene(14, LoadSceneMode.Single);
                }
                break;
            case 4:
                if (currentLevel >= 4)
                {
                    SceneManager.LoadScene(15, LoadSceneMode.Single);
                }
                break;
            case 5:
                if (currentLevel >= 5)
                {
                    SceneManager.LoadScene(16, LoadSceneMode.Single);
                }
                break;
            default:
                break;
        }
        
    }

    void unlockLevels()
    {
        // The loop starts at 2 because level 1 has no lock. If currentLevel is 1 or less, every
        // padlock stays visible.
        for (int i = 2; i <= currentLevel; i++)
        {
            // Each button must contain Image/Image/GameObjectPadlock, or a chained Find returns
            // null and the next call throws.
            Transform levelButton = this.imageList.transform.Find("LevelButton" + i);
            Transform image = levelButton.transform.Find("Image");
            Transform imageChild = image.transform.Find("Image");
            Transform gameObjectPadlock = imageChild.transform.Find("GameObjectPadlock");

            gameObjectPadlock.gameObject.SetActive(false);
        }
    }

    void setListLevelsButton()
    {
        // In this class the list is read only for its Count, which caps currentLevel.
        this.levelsButton = new List<Button>();
        this.levelsButton.Add(level1);
        this.levelsButton.Add(level2);
        this.levelsButton.Add(level3);
        this.levelsButton.Add(level4);
        this.levelsButton.Add(level5);
    }

    void setLevelInWorld()
    {

        this.lastLevelCompleted = preferencesManager.instance.getLevelWorldTwo();

        // A stored 13 gives rest 2 and currentLevel 3. A stored 16 gives rest 5; since 6 exceeds
        // the five buttons, currentLevel stays 5. A stored value below 11 gives currentLevel 0 or
        // less, leaving only level 1.
        int rest = this.lastLevelCompleted - PREVIOUS_SCENES;

        this.currentLevel = (rest + 1) > this.levelsButton.Count ? rest : (rest + 1);
    }

    void instanceLevels()
    {
        Transform temp = this.transform.Find("ListPanel");
        this.listPanel = temp.GetComponent<ScrollRect>();

        temp = this.listPanel.transform.Find("Image");
        this.imageList = temp.GetComponent<Image>();

        //instantiate buttons from imagePanel
        temp = this.imageList.transform.Find("LevelButton1");
        this.level1 = temp.GetComponent<Button>();
        this.level1.onClick.AddListener(() => selectLevel(1));

        temp = this.imageList.transform.Find("LevelButton2");
        this.level2 = temp.GetComponent<Button>();
        this.level2.onClick.AddListener(() => selectLevel(2));

        temp = this.imageList.transform.Find("LevelButton3");
        this.level3 = temp.GetComponent<Button>();
        this.level3.onClick.AddListener(() => selectLevel(3));

        temp = this.imageList.transform.Find("LevelButton4");
        this.level4 = temp.GetComponent<Button>();
        this.level4.onClick.AddListener(() => selectLevel(4));

        temp = this.imageList.transform.Find("LevelButton5");
        this.level5 = temp.GetComponent<Button>();
        this.level5.onClick.AddListener(() => selectLevel(5));
    }

    void instanceBackButton()
    {
        Transform temp = this.transform.Find("BackButton");
        this.backButton = temp.GetComponent<Button>();
        this.backButton.onClick.AddListener(onClickBackButton);
    }

    void instanceTitle()
    {
        Transform temp = this.transform.Find("Text");
        this.titleLevelText = temp.GetComponent<Text>();
    }

    void setLanguage()
    {
        LocalizationText.SetLanguage(preferencesManager.instance.getCodeLanguage());
        this.titleLevelText.text = LocalizationText.GetText("TilteLevelText");
    }

    void onClickBackButton()
    {
        SceneManager.LoadScene(1);
    }

}
