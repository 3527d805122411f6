using Xunit;

namespace Fenmelor.Tests
{
	[Collection("MainFrame")]
	public class StartTests
	{
		[Fact]
		public void MainFrameShowsTextsFromTheTextTable()
		{
			using (var mainFrame = Program.CreateMainFrame())
			{
				Assert.Equal("Klassen | Lehrer | Fächer", mainFrame.Status);
			}
		}
	}
}
