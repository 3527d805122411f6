using System;
using System.IO;
using Fenmelor.FrameworkExtensions.Configuration;
using Fenmelor.Services.Environment;
using Serilog.Events;
using Xunit;

namespace Fenmelor.Tests
{
	[Collection("MainFrame")]
	public class StartTests
	{
		[Fact]
		public void LoggingSettingsAreKeptInTheProgramsSettingsAndTheLogFolderIsAPlainPath()
		{
			LoggingService.SetConfiguration(true, LogEventLevel.Debug, LoggingService.LogTopic.EMail);
			Assert.Equal((int)LogEventLevel.Debug, PelratroSettings.Profile.ReadOption<int>("Logging", "LogLevel"));
			PelratroSettings.Profile.WriteOption("Logging", "LogLevel", (int)LogEventLevel.Error);
			LoggingService.ReadFromIni();
			Assert.Equal(LogEventLevel.Error, LoggingService.MinimumLogLevel);
			Assert.True(LoggingService.IsTopicInFilter(LoggingService.LogTopic.EMail));
			Assert.False(LoggingService.IsTopicInFilter(LoggingService.LogTopic.Interface));
			Assert.Equal(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "gp-Pelratro", "logs"),
				Path.GetDirectoryName(LoggingService.FolderPath + "pelratroLog.json"));
		}
	}
}
