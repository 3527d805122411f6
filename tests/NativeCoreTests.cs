using System;
using System.IO;
using System.Linq;
using Fenmelor.DataModel;
using Fenmelor.FrameworkExtensions.Configuration;
using Fenmelor.MFC.DataModel;
using Fenmelor.MFC.Services;
using Fenmelor.Model.Administration;
using Fenmelor.Model.Timetabling;
using Xunit;

namespace Fenmelor.Tests
{
	public class NativeCoreTests
	{
		[Fact]
		public void OpeningNewDataDeactivatesTheTokensOfTheDataBefore()
		{
			var environment = new CEnvironmentService();
			IDataSourceToken first = CEnvironmentService.OpenDataSource(CEnvironmentService.CompareDatenArt, DataSourceType.GPNFile, new Uri("file:///first.gpn"));
			Assert.True(environment.GetCompareDataSource().Active);

			IDataSourceToken second = CEnvironmentService.OpenDataSource(CEnvironmentService.CompareDatenArt, DataSourceType.GPNFile, new Uri("file:///first.gpn"));
			Assert.False(first.Active);
			Assert.NotEqual(first, second);
			Assert.Same(second, environment.GetCompareDataSource());

			CEnvironmentService.CloseDataSource(CEnvironmentService.CompareDatenArt);
			Assert.False(second.Active);
			Assert.Null(environment.GetCompareDataSource());
		}

		[Fact]
		public void DepartmentsCreatedInTheNativeStoreAreFoundAndOneIsActive()
		{
			var departments = new TTDepartmentWrapperDao();
			ITTDepartment north = departments.Create("Nord");
			departments.Create("Süd");

			Assert.Equal(north.Id, departments.GetByName("Nord").Id);
			Assert.Contains(departments.GetAll(), department => department.Name == "Süd" && department.Id == north.Id + 1);
			departments.SetActiveDepartment(north);
			Assert.Equal("Nord", departments.GetActiveDepartment().Name);
			departments.SetActiveDepartment(null);
			Assert.Null(departments.GetActiveDepartment());
		}

		[Fact]
		public void SettingsComeBackFromTheSettingsFileForTheirOwnerOnly()
		{
			string file = Path.GetTempFileName();
			try
			{
				Program.OpenSettings(file);
				UntisSettings.Profile.WriteOption("Ribbon.QAT", "Buttons", "a\tb\nc\\");
				UntisSettings.Profile.WriteArrayOption("Ribbon.QAT", "Hidden", new[] { 3, 4 });
				GlobalData.GlobalSettings.WriteOption("Ribbon", "Mode", 1);
				PelratroSettings.Profile.WriteOption("Logging.File", "Level", 2);
				PelratroSettings.Profile.WriteOption("Old", "Gone", true);
				Assert.True(PelratroSettings.Profile.RemoveSection("Old"));
				Program.SaveSettings(file);

				Program.OpenSettings(file);
				Assert.Equal("a\tb\nc\\", UntisSettings.Profile.ReadOption<string>("Ribbon.QAT", "Buttons"));
				Assert.Equal(new[] { 3, 4 }, UntisSettings.Profile.ReadArrayOption<int>("Ribbon.QAT", "Hidden"));
				Assert.Equal(new[] { "QAT" }, UntisSettings.Profile.GetSubSections("Ribbon"));
				Assert.False(UntisSettings.Profile.HasOption("Ribbon", "Mode"));
				Assert.Equal(1, GlobalData.GlobalSettings.ReadOption<int>("Ribbon", "Mode"));
				Assert.Equal(new[] { "Logging.File" }, PelratroSettings.Profile.GetSubSections("Logging", SectionPathKind.Full));
				Assert.Equal(2, PelratroSettings.Profile.ReadOption<int>("Logging.File", "Level"));
				Assert.False(PelratroSettings.Profile.HasSection("Old"));
				Assert.False(PelratroSettings.Profile.HasSection("Ribbon"));
			}
			finally
			{
				File.Delete(file);
			}
		}
	}
}
