using System.Collections.Generic;
using System.Linq;
using Fenmelor.FrameworkExtensions.Time;
using Fenmelor.Model.Administration;
using Fenmelor.Model.Timetabling;
using Fenmelor.Services.Timetabling;
using NodaTime;
using Xunit;

namespace Fenmelor.Tests
{
	/// <summary>The timetabling services the start connects: teacher qualifications, periods by teacher, class and room, and
	/// the lessons of each horizon.</summary>
	[Collection("MainFrame")]
	public class TimetablingTests
	{
		private const string Document = @"<document xmlns=""https://untis.at/untis/UntisXmlDocument"" version=""1.0"" date=""20250901"" time=""120000"">
<general><schoolyearbegindate>20250915</schoolyearbegindate><schoolyearenddate>20260710</schoolyearenddate><termbegindate>20250915</termbegindate><termenddate>20260710</termenddate><termname>Year</termname></general>
<timeperiods><timeperiod id=""TP_1_1""><day>1</day><period>1</period><starttime>800</starttime><endtime>845</endtime></timeperiod>
<timeperiod id=""TP_1_2""><day>1</day><period>2</period><starttime>855</starttime><endtime>940</endtime></timeperiod>
<timeperiod id=""TP_2_1""><day>2</day><period>1</period><starttime>800</starttime><endtime>845</endtime></timeperiod></timeperiods>
<rooms><room id=""RM_Lab""/><room id=""RM_101""/></rooms>
<subjects><subject id=""SU_MA""><subjectgroup>Science</subjectgroup></subject><subject id=""SU_PH""><subjectgroup>Science</subjectgroup></subject></subjects>
<teachers><teacher id=""TR_Ann""><teacher_qualifications><teacher_qualification subject=""SU_MA"" from_level=""5"" to_level=""7""/></teacher_qualifications></teacher>
<teacher id=""TR_Bob""><teacher_qualifications><teacher_qualification subject=""Science"" from_level=""8"" to_level=""10""/></teacher_qualifications></teacher></teachers>
<classes><class id=""CL_5a""/><class id=""CL_9a""/></classes>
<lessons><lesson id=""LS_1""><periods>2</periods><lesson_teacher id=""TR_Ann""/><lesson_subject id=""SU_MA""/><lesson_classes id=""CL_5a""/><teacher_value>250000</teacher_value><effectivebegindate>20250915</effectivebegindate><effectiveenddate>20260710</effectiveenddate>
<times><time><assigned_day>1</assigned_day><assigned_period>1</assigned_period><assigned_starttime>800</assigned_starttime><assigned_endtime>845</assigned_endtime><assigned_room id=""RM_Lab""/></time>
<time><assigned_day>2</assigned_day><assigned_period>1</assigned_period><assigned_starttime>800</assigned_starttime><assigned_endtime>845</assigned_endtime><assigned_room id=""RM_101""/></time></times></lesson>
<lesson id=""LS_2""><periods>1</periods><lesson_teacher id=""TR_Bob""/><lesson_subject id=""SU_PH""/><lesson_classes id=""CL_9a""/><effectivebegindate>20250915</effectivebegindate><effectiveenddate>20260710</effectiveenddate>
<times><time><assigned_day>1</assigned_day><assigned_period>2</assigned_period><assigned_starttime>855</assigned_starttime><assigned_endtime>940</assigned_endtime><assigned_room id=""RM_Lab""/></time></times></lesson></lessons>
</document>";

		private static TTRegularTime At(IsoDayOfWeek from, int fromHour, IsoDayOfWeek to, int toHour)
		{
			var schoolYear = new DateScheme();
			schoolYear.Add(new DateRange(new LocalDate(2025, 9, 15), new LocalDate(2026, 7, 10)));
			return new TTRegularTime { DateScheme = schoolYear, WeekTime = new WeekTimeRange(from, fromHour, 0, to, toHour, 0) };
		}

		private static IEnumerable<string> Names(IEnumerable<ITTTeacher> teachers) => teachers.Select(t => t.Name);

		private static IEnumerable<string> Periods(PeriodResultSet result) => result.Periods.Select(p => $"{p.Slot.WeekTime.Start.Day} {p.Slot.SlotOfDay} {string.Join(" ", p.ElementsPerLesson.Values.SelectMany(e => e.Rooms).Select(r => r.Name))}");

		[Fact]
		public void QualificationsPeriodsAndAvailabilityFollowTheDocumentAndEachHorizonKeepsItsLessons()
		{
			DataTests.Start(Document);
			var teachers = TTTeacherService.Instance;
			ITTSubject math = TTSubjectService.Instance.GetSubjectByName("MA");
			Assert.Equal(new[] { "Ann", "Bob" }, Names(teachers.GetTeachersQualifiedForSubject(math)));
			Assert.Equal(new[] { "Ann" }, Names(teachers.GetTeachersQualifiedForSubject(math, new[] { 6 })));
			Assert.Equal(new[] { "Bob" }, Names(teachers.GetTeachersQualifiedForSubject(math, new[] { 9 })));

			var timetable = TTTimetableService.Instance;
			ITTTeacher ann = teachers.GetTeacherByName("Ann");
			TTRegularTime week = At(IsoDayOfWeek.Monday, 0, IsoDayOfWeek.Sunday, 23);
			Assert.Equal(new[] { "Monday 1 Lab", "Tuesday 1 101" }, Periods(timetable.GetPeriodsByTeacher(ann, week)));
			Assert.Equal(new[] { "Monday 1 Lab", "Tuesday 1 101" }, Periods(timetable.GetPeriodsByClass(TTClassService.Instance.GetClassByName("5a"), week)));
			Assert.Equal(new[] { "Monday 1 Lab", "Monday 2 Lab" }, Periods(timetable.GetPeriodsByRoom(TTRoomService.Instance.GetRoom("Lab"), week)));
			Assert.False(timetable.IsTeacherAvailable(ann, At(IsoDayOfWeek.Tuesday, 8, IsoDayOfWeek.Tuesday, 9)));
			Assert.True(timetable.IsTeacherAvailable(ann, At(IsoDayOfWeek.Monday, 9, IsoDayOfWeek.Monday, 10)));
			Assert.Equal(2.5m, TTAccountingService.Instance.GetTotalLessonValueForTeacher(ann, null).Amount);
			Assert.Equal(1m, TTAccountingService.Instance.GetTotalLessonValueForTeacher(teachers.GetTeacherByName("Bob"), null).Amount);

			Program.OpenSchoolData(new string[0]); // the demo sample: two semesters, the first current
			Program.ConnectServices();
			ITTHorizon second = TTHorizonService.Instance.GetAllHorizons().ElementAt(1);
			Assert.Equal(Enumerable.Repeat("2. Semester", 7), TTLessonService.Instance.GetAllLessons(second).Select(l => l.Horizon.Name));
		}
	}
}
