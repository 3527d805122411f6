using Fenmelor.Lingua;
using Xunit;

namespace Fenmelor.Tests
{
	public class LinguaTests
	{
		[Fact]
		public void TextsComeFromTheTableAndMissingOnesFallBackToTheirNumber()
		{
			Assert.Equal("Klassen", LingNet.Instance.Txt(1051, 2));
			Assert.Equal("OK", LingNet.Instance.Txt(9002));
			// 123456 is not in the table, so its number comes back as the text.
			Assert.Equal("123456", LingNet.Instance.Txt(123456, 1));
		}
	}
}
