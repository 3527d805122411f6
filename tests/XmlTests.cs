using System.Collections.Generic;
using System.IO;
using System.Linq;
using Fenmelor.Model.Timetabling;
using Fenmelor.Model.Xml;
using Fenmelor.Model.Xml.SampleFiles;
using Xunit;

namespace Fenmelor.Tests
{
	[Collection("MainFrame")] // opens the school data into the native store, as DataTests do
	public class XmlTests
	{
		private const string School = @"<?xml version=""1.0"" encoding=""utf-8""?>
<document xmlns=""https://untis.at/untis/UntisXmlDocument"" date=""20260105"" time=""800"">
  <general><schoolyearbegindate>20250901</schoolyearbegindate><schoolyearenddate>20260630</schoolyearenddate><termbegindate>20260105</termbegindate><termenddate>20260327</termenddate><termname>Winter</termname></general>
  <subjects><subject id=""SU_Bio""><longname>Biology</longname><backcolor>#00FF00</backcolor></subject></subjects>
  <teachers><teacher id=""TR_Eck""><surname>Eck</surname></teacher></teachers>
  <classes><class id=""CL_5a""><longname>Class 5a</longname></class><class id=""CL_5b""/></classes>
  <studentgroups><studentgroup id=""SG_Bio5""><classes><class id=""CL_5a""/><class id=""CL_5b""/></classes></studentgroup></studentgroups>
  <lessons><lesson id=""LS_7""><periods>2</periods><lesson_teacher id=""TR_Eck""/><lesson_subject id=""SU_Bio""/><lesson_studentgroups id=""SG_Bio5""/><effectivebegindate>20251201</effectivebegindate><effectiveenddate>20260131</effectiveenddate><statcodes>B</statcodes><flags>i</flags></lesson></lessons>
</document>";

		[Fact]
		public void DocumentNamedAtTheStartIsReadBackThroughTheDaos()
		{
			string path = Path.GetTempFileName();
			File.WriteAllText(path, School);
			var source = Program.OpenSchoolData(new[] { path });
			File.Delete(path);

			Assert.Same(source, Program.DataSource);
			Assert.Equal("Winter", source.GetTTHorizonDao().GetActiveHorizon().Name);
			Assert.Equal(new[] { "5a", "5b" }, source.GetClassDao().GetAll().Select(c => c.Name));
			Assert.Equal("Class 5a", source.GetClassDao().GetByName("5a").LongName);
			Assert.Null(source.GetClassDao().GetByName("6a"));
			Assert.Equal(System.Drawing.Color.FromArgb(0, 255, 0).ToArgb(), source.GetSubjectDao().GetByName("Bio").BackColor.Value.ToArgb());
			Assert.Equal("Eck", source.GetTeacherDao().GetAll().Single().Name);
			Assert.Equal(2, ((ITTStudentGroup)source.GetStudentGroupDao().GetByName("Bio5")).Classes.Count());

			ITTLesson lesson = source.GetTTLessonDao().GetById(7);
			Assert.Equal("Eck", lesson.Teacher.Name);
			Assert.Equal("Bio5", lesson.StudentGroup.Name);
			Assert.Equal(2m, lesson.SchedulingUnit.WeeklyPeriods);
			Assert.Equal("2026-01-05 - 2026-01-31", lesson.ValidDateRange.ToString());
			// A lesson's statistical code is read from its statcodes, not from its flags.
			Assert.Equal("B", lesson.StatisticalCode);
		}

		[Fact]
		public void SamplesPassTheSchemaCheckAndOpenWithTheirHorizons()
		{
			foreach (string sample in new[] { FileResources.DemoSem1, FileResources.DemoSem2, FileResources.KursDemo })
			{
				var errors = new List<string>();
				Assert.True(XmlUtils.ValidateUntisXmlDocument(sample, errors), string.Join("; ", errors));
			}
			var demo = Program.OpenSchoolData(new string[0]);
			Assert.Equal(new[] { "1. Semester", "2. Semester" }, demo.Horizons.Select(h => h.Name));
			Assert.Equal(7, demo.GetTTLessonDao().GetAllByHorizon(demo.Horizons.Last()).Count());
			var courses = XmlDataSource.OpenSampleFile(SampleFile.KursDemo);
			Assert.Equal(new[] { "11", "12" }, ((ITTStudentGroup)courses.GetStudentGroupDao().GetByName("1112_PH")).Classes.Select(c => c.Name));
		}

		[Fact]
		public void BrokenDocumentIsRejectedBySchema()
		{
			var errors = new List<string>();
			Assert.False(XmlUtils.ValidateUntisXmlDocument(School.Replace("<periods>2</periods>", "<periods>two</periods>").Replace(@" date=""20260105""", ""), errors));
			Assert.Equal(2, errors.Count);

			string path = Path.GetTempFileName();
			File.WriteAllText(path, School.Replace("<periods>2</periods>", "<periods>two</periods>"));
			var refused = Assert.Throws<InvalidDataException>(() => Program.OpenSchoolData(new[] { path }));
			File.Delete(path);
			Assert.Contains("'two'", refused.Message);
			Assert.Throws<InvalidDataException>(() => Program.OpenSchoolData(new[] { path }));
		}
	}
}
