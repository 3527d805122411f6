// Stand-in for the web service the lesson synchronisation takes the school's remote lessons from (a server that
// cannot be had here). It reads them from a plain file beside the school document, <document>.remote-lessons.txt,
// one lesson a line, fields tab-separated, empty lines and lines starting with # skipped:
//   <id>  <subject>  <classes>  <teachers>  <first day>  <last day>
// The id is the lesson's id in the program's lessons (a remote lesson with the id of a local one is that lesson).
// Classes are separated by commas; so are the teachers, each with its periods a week after a colon (Ann:4,Bob:1.5),
// and each gets a teacher assignment over the lesson's days. Days are yyyymmdd; an empty field is none. Subjects,
// classes and teachers are named by their short names and looked up in the program's school data; a lesson naming
// one the data lacks is reported in the log and left out. Without the file there are no remote lessons.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Fenmelor.FrameworkExtensions.Time;
using Fenmelor.Model.Administration;
using Fenmelor.Services.Administration;
using Fenmelor.Services.Environment;
using NodaTime;

namespace Fenmelor.WebService
{
	public static class RemoteLessons
	{
		/// <summary>The remote lessons with their teacher assignments, as the web service hands them over for the school document.</summary>
		public static Dictionary<Lesson, List<LessonTeacherAssignment>> Get(string documentPath)
		{
			var lessons = new Dictionary<Lesson, List<LessonTeacherAssignment>>();
			string file = documentPath + ".remote-lessons.txt";
			if (documentPath == null || !File.Exists(file))
			{
				return lessons;
			}
			int assignmentId = 0;
			foreach (string line in File.ReadAllLines(file))
			{
				if (line.Trim().Length == 0 || line.StartsWith("#"))
				{
					continue;
				}
				string[] fields = line.Split('\t');
				var missing = new List<string>();
				Func<string, Func<string, object>, object> find = (name, lookup) =>
				{
					object element = lookup(name);
					if (element == null)
					{
						missing.Add(name);
					}
					return element;
				};
				var days = new DateRange(Day(fields[4]), Day(fields[5]));
				var lesson = new Lesson
				{
					Id = int.Parse(fields[0]),
					Subject = (ISubject)find(fields[1], SubjectService.Instance.GetSubjectByName),
					Classes = new HashSet<IClass>(Names(fields[2]).Select(name => (IClass)find(name, ClassService.Instance.GetClassByName))),
					DateRange = days
				};
				var assignments = Names(fields[3]).Select(teacher => teacher.Split(':')).Select(teacher => new LessonTeacherAssignment
				{
					Id = ++assignmentId,
					Lesson = lesson,
					Teacher = (ITeacher)find(teacher[0], TeacherService.Instance.GetTeacherByName),
					DateRange = new DateRange(days),
					WeeklyPeriods = decimal.Parse(teacher[1], CultureInfo.InvariantCulture)
				}).ToList();
				if (missing.Count > 0)
				{
					LoggingService.LogWarning("Remote lesson {Lesson} left out: the school data has no {Names}", fields[0], string.Join(", ", missing));
					continue;
				}
				lessons.Add(lesson, assignments);
			}
			return lessons;
		}

		private static IEnumerable<string> Names(string field) => field.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

		private static LocalDate Day(string field) => LocalDate.FromDateTime(DateTime.ParseExact(field, "yyyyMMdd", CultureInfo.InvariantCulture));
	}
}
