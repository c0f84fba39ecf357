/*
 * Runs the level-select screen for a world of seven levels whose scenes are build indices 5 to 11.
 * Start finds the back button, level buttons and title, and localizes the title. It then turns the
 * stored value from getLevelWorldOne into currentLevel, the highest selectable level, and hides
 * the padlocks on buttons 2 up to that level. Level 1 always loads; the others load only when
 * their number is at most currentLevel. The back button and Escape both load scene 1.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class selectLevelNightCity : MonoBehaviour
{

    /// <summary>
    /// Build index just before this world's first level: level n loads scene PREVIOUS_SCENES + n,
    /// and the stored value is compared on that same scale.
    /// </summary>
    private static int PREVIOUS_SCENES = 4;

    private Image imageList;
    private ScrollRect listPanel;
    private List<Button> levelsButton;
    private Button level1;
    private Button level2;
    private Button level3;
    private Button level4;
    private Button level5;
    private Button level6;
    private Button level7;
    private Button backButton;
    private Text titleLevelText;

    private int lastLevelCompleted;
    /// <summary>
    /// Highest level number the player may open. Level 1 opens even when this is 0 or negative,
    /// because its case has no check.
    /// </summary>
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

    /// <summary>
    /// Receives the 1-based number bound by each button's lambda in instanceLevels. Numbers outside
    /// 1 to 7 reach the default case and load nothing.
    /// </summary>
    void selectLevel(int level)
    {

        switch (level)
        {
            case 1:
                SceneManager.LoadScene(5, LoadSceneMode.Single);
                break;
            case 2:
                // A click on a still-locked button fails this check and does nothing, so the
                // padlock is only visual and this check is what enforces the lock.
                if (currentLevel >= 2)
                {
                    SceneManager.LoadScene(6, LoadSceneMode.Single);
                }
                break;
            case 3:
                if (currentLevel >= 3)
                {
                    SceneManager.LoadScene(7, LoadSceneMode.Single);
                }
                break;
            case 4:
                if (currentLevel >= 4)
                {
                    SceneManager.LoadScene(8, LoadSceneMode.Single);
                }
                break;
            case 5:
                if (currentLevel >= 5)
                {
                    SceneManager.LoadScene(9, LoadSceneMode.Single);
                }
                break;
            case 6:
                if (currentLevel >= 6)
                {
                    SceneManager.LoadScene(10, LoadSceneMode.Single);
                }
                break;
            case 7:
                if (currentLevel >= 7)
                {
                    SceneManager.LoadScene(11, LoadSceneMode.Single);
                }
                break;
            default:
                break;
        }

    }

    void unlockLevels()
    {
        // The loop starts at 2 because level 1 is never locked. When currentLevel is 1 or less,
        // the loop body never runs.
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
        // In this class the list is read only for its Count, which caps currentLevel in
        // setLevelInWorld.
        this.levelsButton = new List<Button>();
        this.levelsButton.Add(level1);
        this.levelsButton.Add(level2);
        this.levelsButton.Add(level3);
        this.levelsButton.Add(level4);
        this.levelsButton.Add(level5);
        this.levelsButton.Add(level6);
        this.levelsButton.Add(level7);
    }

    void setLevelInWorld()
    {

        this.lastLevelCompleted = preferencesManager.instance.getLevelWorldOne();

        // A stored 6 gives rest 2 and currentLevel 3. A stored 11 gives rest 7; since 8 exceeds
        // the seven buttons, currentLevel stays 7. A stored 4 gives rest 0 and currentLevel 1, so
        // only level 1 opens.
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

        temp = this.imageList.transform.Find("LevelButton6");
        this.level6 = temp.GetComponent<Button>();
        this.level6.onClick.AddListener(() => selectLevel(6));

        temp = this.imageList.transform.Find("LevelButton7");
        this.level7 = temp.GetComponent<Button>();
        this.level7.onClick.AddListener(() => selectLevel(7));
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
