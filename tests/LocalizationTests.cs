using Xunit;

public class LocalizationTests : GameTest
{
    [Fact]
    public void LocalizedStringShowsTheValueOfItsKeyFromLanguagesXml()
    {
        Open("MainMenu");

        Assert.Equal("Cave of", TextOf("Title/Text"));
    }
}
