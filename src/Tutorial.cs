/*
 * Fills the tutorial screen's texts in the stored language and returns to the options scene on the
 * back button or Escape. init finds each Text by a fixed path of child names under this object.
 * setLanguage must run after init because it writes into the fields that init sets.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Tutorial : MonoBehaviour
{

    /// <summary>
    /// Build index of the options scene, which opens this screen through its own tutorial index.
    /// </summary>
    private static int INDEX_SCENE_OPTIONS = 22;

    private Text TitleTutorialText;
    private Text titleInstructionTutorial;
    private Text moveTutorialText;
    private Text fallTutorialText;
    private Text timeTutorialText;
    private Text catchTutorialText;
    private Text titleRecycleTutorialText;

    private Button backButton;

    // Start is called before the first frame update
    void Start()
    {
        init();
        setLanguage();
    }

    void init()
    {
        //instance all necessary object
        Transform temp = this.transform.Find("TitleTutorialText");
        this.TitleTutorialText = temp.GetComponent<Text>();

        // The instruction texts sit under Panel/Image/GameObject. Each step text is one level
        // deeper, inside a child named GameObject, GameObject (1), GameObject (2) or GameObject
        // (3).
        temp = this.transform.Find("Panel");

        Transform image = temp.transform.Find("Image");

        temp = image.transform.Find("GameObject");
        // This local hides the inherited gameObject property for the rest of init, so the later
        // Find calls search the inner container and not this object.
        GameObject gameObject = temp.gameObject;

        temp = gameObject.transform.Find("titleInstructionTutorial");
        this.titleInstructionTutorial = temp.GetComponent<Text>();

        temp = gameObject.transform.Find("GameObject").Find("moveTutorialText");
        this.moveTutorialText = temp.GetComponent<Text>();

        temp = gameObject.transform.Find("GameObject (1)").Find("fallTutorialText");
        this.fallTutorialText = temp.GetComponent<Text>();

        temp = gameObject.transform.Find("GameObject (2)").Find("timeTutorialText");
        this.timeTutorialText = temp.GetComponent<Text>();

        temp = gameObject.transform.Find("GameObject (3)").Find("catchTutorialText");
        this.catchTutorialText = temp.GetComponent<Text>();

        temp = gameObject.transform.Find("titleRecycleTutorialText");
        this.titleRecycleTutorialText = temp.GetComponent<Text>();

        // BackButton is a direct child of this object, outside the panel.
        temp = this.transform.Find("BackButton");
        this.backButton = temp.GetComponent<Button>();
        this.backButton.onClick.AddListener(onClickBackButton);
    }

    void setLanguage()
    {
        // The language is set before any GetText call so that every key resolves in the stored
        // language.
        LocalizationText.SetLanguage(preferencesManager.instance.getCodeLanguage());
        this.TitleTutorialText.text = LocalizationText.GetText("TitleTutorialText");
        this.titleInstructionTutorial.text = LocalizationText.GetText("titleInstructionTutorial");
        this.moveTutorialText.text = LocalizationText.GetText("moveTutorialText");
        this.fallTutorialText.text = LocalizationText.GetText("fallTutorialText");
        this.timeTutorialText.text = LocalizationText.GetText("timeTutorialText");
        this.catchTutorialText.text = LocalizationText.GetText("catchTutorialText");
        this.titleRecycleTutorialText.text = LocalizationText.GetText("titleRecycleTutorialText");
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            onClickBackButton();
        }
    }

    void onClickBackButton()
    {
        SceneManager.LoadScene(INDEX_SCENE_OPTIONS, LoadSceneMode.Single);
    }

}
