/*
 * Sets the shared language to EN, then ES, and checks one key's text in each; ES stays set.
 */
using Xunit;

public class LocalizationTextTests
{
    [Fact]
    public void theSameKeyGivesTheTextOfTheSelectedLanguage()
    {
        LocalizationText.SetLanguage("EN");
        Assert.Equal("Options", LocalizationText.GetText("TitleOptionsText"));
        LocalizationText.SetLanguage("ES");
        Assert.Equal("Opciones", LocalizationText.GetText("TitleOptionsText"));
    }
}
