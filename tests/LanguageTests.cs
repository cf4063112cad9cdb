extern alias Cleaner;

using Cleaner::Obretix;
using Xunit;

public class LanguageTests
{
    [Fact]
    public void LanguageIsTheWholeLastPartOfAPath()
    {
        // Both the hyphen and the underscore form of a locale folder are recognised.
        Assert.Equal("French (Canada)", WtLanguages.LanguageByPath(@"C:\Program Files\Opera\locale\fr-CA"));
        Assert.Equal("French (Belgium)", WtLanguages.LanguageByPath(@"C:\Program Files\Opera\locale\fr_BE"));
    }
}
