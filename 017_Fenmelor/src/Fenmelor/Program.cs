using System;
using System.Windows.Forms;
using Fenmelor.Lingua;
using Fenmelor.NativeCore;
using Fenmelor.Services.Environment;

namespace Fenmelor
{
	/// <summary>
	/// The program's start: sets up logging, texts and settings, then shows the main frame and runs
	/// the message loop.
	/// </summary>
	public static class Program
	{
		[STAThread]
		public static int Main(string[] args)
		{
			LoggingService.LogInformation("Program started with {Arguments}", string.Join(" ", args));
			Application.EnableVisualStyles();
			using (var mainFrame = CreateMainFrame())
			{
				Application.Run(mainFrame);
			}
			LoggingService.CloseAndFlush();
			return 0;
		}

		public static MainFrame CreateMainFrame()
		{
			var texts = LingNet.Instance;
			return new MainFrame("Fenmelor")
			{
				Status = string.Join(" | ", texts.Txt(1051, 2), texts.Txt(1052, 2), texts.Txt(1053, 2))
			};
		}
	}
}
