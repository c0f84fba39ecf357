/*
 * Holds each language's texts in a static table keyed first by language code and then by text key.
 * The chosen code is static too, so it is shared by every caller. It starts as EN and stays as
 * last set, so screens read whichever language was set most recently.
 */
using System.Collections.Generic;

/// <summary>
/// Texts of the screens in each language. SetLanguage selects the language by its code ("EN" or
/// "ES", as stored in preferencesManager), and GetText gives a key's text in it.
/// </summary>
public class LocalizationText
{

    /// <summary>
    /// Both languages hold the same twelve keys, so switching language never loses a key that the
    /// other language has.
    /// </summary>
    private static Dictionary<string, Dictionary<string, string>> texts = new Dictionary<string, Dictionary<string, string>>
    {
        {
            "EN", new Dictionary<string, string>
            {
                { "TitleOptionsText", "Options" },
                { "MusicText", "Music" },
                { "SoundsText", "Sounds" },
                { "NotificationText", "Notifications" },
                { "TitleTutorialText", "Tutorial" },
                { "titleInstructionTutorial", "How to play" },
                { "moveTutorialText", "Move left and right" },
                { "fallTutorialText", "Waste falls from above" },
                { "timeTutorialText", "Catch it before time runs out" },
                { "catchTutorialText", "Catch each piece in its bin" },
                { "titleRecycleTutorialText", "Recycle!" },
                { "TilteLevelText", "Select a level" }
            }
        },
        {
            "ES", new Dictionary<string, string>
            {
                { "TitleOptionsText", "Opciones" },
                { "MusicText", "Música" },
                { "SoundsText", "Sonidos" },
                { "NotificationText", "Notificaciones" },
                { "TitleTutorialText", "Tutorial" },
                { "titleInstructionTutorial", "Cómo jugar" },
                { "moveTutorialText", "Muévete a izquierda y derecha" },
                { "fallTutorialText", "Los residuos caen desde arriba" },
                { "timeTutorialText", "Atrápalos antes de que se acabe el tiempo" },
                { "catchTutorialText", "Atrapa cada residuo en su contenedor" },
                { "titleRecycleTutorialText", "¡Recicla!" },
                { "TilteLevelText", "Elige un nivel" }
            }
        }
    };

    /// <summary>
    /// The starting language, used until SetLanguage is first called.
    /// </summary>
    private static string codeLanguage = "EN";

    /// <summary>
    /// The code is stored without a check, so an unknown code only fails later, in GetText.
    /// </summary>
    public static void SetLanguage(string code)
    {
        codeLanguage = code;
    }

    public static string GetText(string key)
    {
        // Two lookups, first the language and then the key. An unknown language code or key throws
        // KeyNotFoundException, and a null one throws ArgumentNullException.
        return texts[codeLanguage][key];
    }
}
