/*
 * Compares local lessons with remote lesson data and turns each match, new lesson or missing
 * lesson into a LessonDifference carrying the action that would reconcile it. It can also rebuild
 * one difference from the lessons currently stored. Separately, it collects the local lessons that
 * survive the exclusion flags and packs each with its periods, per-assignment Hamburg values and
 * derived complementary data for serialization. CreateDifferenceSet and UpdateDifference both
 * route through the three private difference builders. The export path runs
 * GetLocalLessonDataForWebUntis, then BuildLessonSerializationCompound, then
 * GetComplementaryLessonData. The services are injected through setter-only properties on the
 * shared Instance and must all be set before the methods that use them run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fenmelor.FrameworkExtensions.Accounting;
using Fenmelor.FrameworkExtensions.Collections.Generic;
using Fenmelor.FrameworkExtensions.Time;
using Fenmelor.Model.Administration;
using Fenmelor.Model.Administration.Flags;
using Fenmelor.Model.Api.WebUntis;
using Fenmelor.Model.Timetabling;
using Fenmelor.Services.Administration.LessonSync;
using Fenmelor.Services.Environment;
using Fenmelor.Services.Timetabling;
using NodaTime;
using Object = System.Object;

namespace Fenmelor.Services.Administration
{
   public class LessonSyncService : ILessonSyncService 
   {
      private ILessonService _lessonService;
      private ISettingsService _settingsService;
      private ITimetableService _timetableService;
      private ITTLessonService _ttLessonService;
      private ISchoolService _schoolService;
      private ITTHorizonService _ttHorizonService;
      private ITTAccountingService _ttAccountingService;
      private ITTHamburgAccountingService _ttHamburgAccountingService;

      /// <summary>
      /// Created on first access and returned unchanged afterwards; the new instance holds no
      /// services until the setters below are called on it.
      /// </summary>
      public static LessonSyncService Instance 
      {
         get 
         { 
            if (_instance == null) 
            {
               _instance = new LessonSyncService();
            }
            
            return _instance; 
         }
      }
      
      /// <summary>
      /// Setter-only injection: the backing field stays null until assigned, so a method that uses
      /// it before then throws a NullReferenceException.
      /// </summary>
      public ILessonService LessonService
      {
         set
         {
            _lessonService = value;
         }
      }
      
      public ISettingsService SettingsService
      {
         set
         {
            _settingsService = value;
         }
      }
      
      public ITimetableService TimetableService
      {
         set
         {
            _timetableService = value;
         }
      }
      
      public ITTLessonService TTLessonService
      {
         set
         {
            _ttLessonService = value;
         }
      }

      public ISchoolService SchoolService
      {
         set
         {
            _schoolService = value;
         }
      }
      
      public ITTHorizonService TTHorizonService
      {
         set
         {
            _ttHorizonService = value;
         }
      }

      public ITTAccountingService TTAccountingService
      {
         set
         {
            _ttAccountingService = value;
         }
      }
      
      public ITTHamburgAccountingService TTHamburgAccountingService 
      { 
         set 
         {
            _ttHamburgAccountingService = value;
         } 
      }
      
      public void ApplySyncAction(ISyncAction action)
      {
         action.Apply();
      }

      /// <summary>
      /// Remote entries are processed first, then local-only ones, and Ids are numbered from 0 in
      /// that order. For example, 3 remote lessons (2 with a local match) and 1 extra local lesson
      /// give Ids 0–2 for the remote ones and 3 for the local one.
      /// </summary>
      public IEnumerable<LessonDifference> CreateDifferenceSet(Dictionary<Lesson, List<LessonTeacherAssignment>> localLessonsDict, Dictionary<Lesson, List<LessonTeacherAssignment>> remoteLessonsDict)
      {
         var diffSet = new List<LessonDifference>();

         var currentId = 0;
         
         foreach (var remoteLessonPair in remoteLessonsDict)
         {
            // Each remote lesson scans the whole local dictionary using Lesson.Equals, so the cost
            // grows with the product of the two sizes.
            var localMatch = localLessonsDict.Where(ls => remoteLessonPair.Key.Equals(ls.Key)).FirstOrDefault();
            // FirstOrDefault yields a default pair (null key, null list) when nothing matched, so
            // equality with default means the remote lesson has no local counterpart.
            if (localMatch.Equals(default(KeyValuePair<Lesson, List<LessonTeacherAssignment>>)))
            {
               var difference = CreateNewLessonDifference(remoteLessonPair);
               difference.Id = currentId++;
               diffSet.Add(difference);
            }
            else
            {
               var difference = CreateChangedLessonDifference(remoteLessonPair, localMatch);
               difference.Id = currentId++;
               diffSet.Add(difference);
            }
         }
         
         // The hash set relies on Lesson's Equals/GetHashCode to find local lessons with no remote
         // counterpart.
         var remoteLessons = remoteLessonsDict.Select(kvp => kvp.Key).ToHashSet();
         
         foreach (var localLessonPair in localLessonsDict.Where(ls => !remoteLessons.Contains(ls.Key)))
         {
            var difference = CreateMissingLessonDifference(localLessonPair);
            difference.Id = currentId++;
            diffSet.Add(difference);
         }

         return diffSet;
      }

      /// <summary>
      /// Rebuilds one difference from the stored state, keeping its Id so callers can replace the
      /// entry in place. The stored lesson is looked up by the local lesson's Id, or by the remote
      /// one's when there is no local lesson. This lets a lesson created from remote data be found
      /// after its create action was applied.
      /// </summary>
      public LessonDifference UpdateDifference(LessonDifference difference)
      {
         // Get lesson to update or create new
         Lesson lesson = null;
         IEnumerable<LessonTeacherAssignment> assignments = Enumerable.Empty<LessonTeacherAssignment>();

         var remoteLesson = difference.RemoteLesson;
         var remoteAssignments = difference.RemoteTeacherAssignments;

         var actualLocalLesson = difference.LocalLesson ?? difference.RemoteLesson;
      
         if (actualLocalLesson != null)
         {
            lesson = _lessonService.GetLessonById(actualLocalLesson.Id);
            if (lesson != null)
            {
               assignments = _lessonService.GetTeacherAssignmentsByLesson(lesson);
            }
         }
      
         // With no remote lesson, the difference can only be a deletion, and its outcome depends
         // on whether the stored lesson still exists.
         if (remoteLesson == null)
         {
            // If remote lesson doesnt exist, check if local one was deleted
            if (lesson == null)
            {
               // The stored lesson is gone, so the delete has already happened. The result is
               // marked Deleted and carries no actions.
               return new LessonDifference
               {
                  Id = difference.Id,
                  Deleted = true,
                  LocalLesson = difference.LocalLesson,
                  LocalTeacherAssignments = difference.LocalTeacherAssignments,
               };
            }
            
            // If not, it has to be deleted
            var missingLessonPair = new KeyValuePair<Lesson, List<LessonTeacherAssignment>>(lesson, assignments.ToList());
            // The stored lesson still exists, so a fresh delete difference is built from its
            // current assignments rather than the old snapshot.
            var newDifference = CreateMissingLessonDifference(missingLessonPair);
            newDifference.Id = difference.Id;
            return newDifference;
         }
         
         var remoteLessonPair = new KeyValuePair<Lesson, List<LessonTeacherAssignment>>(remoteLesson, remoteAssignments.ToList());

         // A remote lesson with nothing stored under that Id still needs creating.
         if (lesson == null)
         {
            var newDifference = CreateNewLessonDifference(remoteLessonPair);
            newDifference.Id = difference.Id;
            return newDifference;
         }
         
         var localLessonPair = new KeyValuePair<Lesson, List<LessonTeacherAssignment>>(lesson, assignments.ToList());
         // Both sides exist, so the current stored lesson is compared again and the difference
         // reports either equality or a replace.
         var changedDifference = CreateChangedLessonDifference(remoteLessonPair, localLessonPair);
         changedDifference.Id = difference.Id;
         return changedDifference;
      }

      /// <summary>
      /// Lessons are dropped if they end before startDate, or if their subject, any linked
      /// timetable lesson or any linked scheduling unit is marked excluded. Only options equal to
      /// exactly UseLuxAccounting switches the assignment source, because the check uses ==.
      /// </summary>
      public List<LessonSerializationCompound> GetLocalLessonDataForWebUntis(LocalDate startDate, GetLocalLessonDataForWebUntisOptions options = GetLocalLessonDataForWebUntisOptions.None)
      {
         var settings = _settingsService.GetLessonSyncSettings();
         var lessons = _lessonService.GetAllLessons();
         
         var list = new List<LessonSerializationCompound>();
         foreach (var lesson in lessons)
         {

            if (lesson.DateRange.End < startDate)
            {
               continue;
            }
            
            if (lesson.Subject.WebUntisExclude)
            {
               continue;
            }
            
            // The query is deferred, so each Any below re-runs the horizon and timetable-lesson
            // lookups.
            var ttLessons = _ttHorizonService.GetAllHorizons().SelectMany(h => _ttLessonService.GetLessonsByAdminLessonAndHorizon(lesson, h));

            if (ttLessons.Any(ls => ls.WebUntisExclude))
            {
               continue;
            }

            if (ttLessons.Where(ls => ls.SchedulingUnit != null).Any(ls => ls.SchedulingUnit.WebUntisExclude))
            {
               continue;
            }
            
            // A lesson with no classes is kept. A lesson whose classes are all excluded after
            // filtering or resolution is skipped.
            if (lesson.Classes.Count > 0)
            {
               var col = lesson.Classes.Where(c => !c.WebUntisExclude);

               if (settings.ResolveLocalSuperClasses)
               {
                  // Resolved super classes are filtered again, since resolution can add classes
                  // that carry the exclude flag.
                  col = _superClassResolver.ResolveSuperClasses(col).Where(c => !c.WebUntisExclude);
               }

               // Overwrites Classes on the lesson object obtained from the lesson service, so the
               // filtered set is what the compound carries.
               lesson.Classes = col.ToHashSet();

               if (lesson.Classes.Count == 0)
               {
                  continue;
               }
            }

            IEnumerable<LessonTeacherAssignment> assignments = null;
            
            if (options == GetLocalLessonDataForWebUntisOptions.UseLuxAccounting)
            {
               assignments = _lessonService.BuildLuxembourgAccountingInformation(lesson);
            }
            else
            {
               assignments = _lessonService.GetTeacherAssignmentsByLesson(lesson);
            }
            
            // Assignments whose teacher is marked excluded are left out of the export.
            var filteredAssignments = assignments.Where(asmt => !asmt.Teacher.WebUntisExclude).ToList();
            
            var compound = BuildLessonSerializationCompound(lesson, filteredAssignments);
 
            list.Add(compound);
         }

         return list;
      }
      
      /// <summary>
      /// The create action is both the only action and the default one.
      /// </summary>
      private LessonDifference CreateNewLessonDifference(KeyValuePair<Lesson, List<LessonTeacherAssignment>> newLessonPair)
      {
         var createAction = new CreateLocalLessonAction(newLessonPair, _lessonService, _ttLessonService);
         
         return new LessonDifference
         {
            LocalLesson = null,
            LocalTeacherAssignments = Enumerable.Empty<LessonTeacherAssignment>(),
            RemoteLesson = newLessonPair.Key,
            RemoteTeacherAssignments = newLessonPair.Value,
            Actions = createAction.Yield(),
            DefaultActionOrNull = createAction
         };
      }
      
      /// <summary>
      /// The pair counts as equal only if the content comparer reports equal, every assignment on
      /// both sides is matched, and no match has a negative score.
      /// </summary>
      private LessonDifference CreateChangedLessonDifference(KeyValuePair<Lesson, List<LessonTeacherAssignment>> remoteLessonPair, KeyValuePair<Lesson, List<LessonTeacherAssignment>> localLessonPair)
      {
         bool equal = true;
         
         if (!_lessonComparer.Equals(remoteLessonPair.Key, localLessonPair.Key))
         {
            equal = false;
         }

         var assignmentMatchResult = _assignmentMatcher.Match(remoteLessonPair.Value, localLessonPair.Value);
         if (assignmentMatchResult.UnmatchedLeft.Count > 0 || assignmentMatchResult.UnmatchedRight.Count > 0)
         {
            equal = false;
         }
         
         // Mutates the remote assignments: unmatched ones get Id -1, and matched ones below take
         // the Id of their local partner.
         assignmentMatchResult.UnmatchedLeft.ForEach(asmt => asmt.Id = -1);

         foreach (var match in assignmentMatchResult.Matches)
         {
            if (match.Score < 0)
            {
               equal = false;
            }

            match.Left.Id = match.Right.Id;
         }
         
         // An equal pair gets no replace action and no default action.
         var replaceAction = equal ? null : new ReplaceLocalLessonAction(remoteLessonPair, _lessonService, _ttLessonService);
         return new LessonDifference
         {
            LocalLesson = localLessonPair.Key,
            LocalTeacherAssignments = localLessonPair.Value,
            RemoteLesson = remoteLessonPair.Key,
            RemoteTeacherAssignments = remoteLessonPair.Value,
            Actions = replaceAction.Yield(),
            DefaultActionOrNull = replaceAction,
            Equal = equal
         };
      }
      
      /// <summary>
      /// Builds a deletion difference whose delete action removes the local lesson and its
      /// assignments.
      /// </summary>
      private LessonDifference CreateMissingLessonDifference(KeyValuePair<Lesson, List<LessonTeacherAssignment>> localLessonPair)
      {
         var deleteAction = new DeleteLocalLessonAction(localLessonPair, _lessonService);
         return new LessonDifference
         {
            LocalLesson = localLessonPair.Key,
            LocalTeacherAssignments = localLessonPair.Value,
            RemoteLesson = null,
            RemoteTeacherAssignments = Enumerable.Empty<LessonTeacherAssignment>(),
            Actions = deleteAction.Yield(),
            DefaultActionOrNull = deleteAction
         };
      }

      private LessonSerializationCompound BuildLessonSerializationCompound(Lesson lesson, List<LessonTeacherAssignment> assignments)
         {
            var periods = _timetableService.GetPeriodsForLesson(lesson);
            var complData = GetComplementaryLessonData(lesson);

            // Keyed by assignment, so Add throws if the same assignment occurs twice in the list.
            var hbDict = new Dictionary<LessonTeacherAssignment, HamburgRealValuesExportData>(); 
            assignments.ForEach(a => {
               var periodsHB = _ttHamburgAccountingService.GetRealPeriods(a);
               var realValueHB = _ttHamburgAccountingService.GetRealValue(a);

               // The feature flag is copied into every entry; the Hamburg periods and value are
               // computed regardless of it.
               var hbData = new HamburgRealValuesExportData() { 
                  ShouldExportHamburgValues = FeatureFlags.WebUntisExportWithHamburgRealValues,
                  HamburgRealPeriods = periodsHB,
                  HamburgRealValue = realValueHB
               };
               
               hbDict.Add(a, hbData);
            });

            return new LessonSerializationCompound
            {
               Lesson = lesson,
               TeacherAssignments = assignments,
               HamburgRealValues = hbDict,
               Periods = periods.ToList(),
               ComplementaryData = complData
            };
         }
         
         /// <summary>
         /// Aggregates data across all timetable lessons linked to the lesson in any horizon. For
         /// most fields the first non-default value found wins.
         /// </summary>
         private ComplementaryLessonData GetComplementaryLessonData(Lesson lesson)
         {
            var ttLessons = _ttHorizonService.GetAllHorizons().SelectMany(h => _ttLessonService.GetLessonsByAdminLessonAndHorizon(lesson, h));
            var schedUnits = ttLessons.Select(ls => ls.SchedulingUnit).Where(su => su != null);

            // Takes the first scheduling unit that has a color set; stays null if none has one.
            var backColor = schedUnits.Where(u => u.BackColor.HasValue).Select(u => u.BackColor).FirstOrDefault();
            var foreColor = schedUnits.Where(u => u.ForeColor.HasValue).Select(u => u.ForeColor).FirstOrDefault();
            
            // Takes the first lesson factor that is not 1, defaulting to 1. A 1.25 factor
            // therefore becomes 125000 once scaled below.
            var lessonFactor = ttLessons.Select(ls => _ttAccountingService.GetTotalLessonFactor(ls, ValueUnit.One))
               .Where(v => v.Amount != 1)
               .FirstOrDefault()?.Amount ?? 1;
            
            // Takes the first non-zero fixed value, with -1 marking that none is present.
            var fixedValuesPresent = ttLessons.Select(ls => _ttAccountingService.GetFixedLessonValue(ls, ValueUnit.UnitsPerWeek))
               .Where(v => v.Amount != 0)
               .FirstOrDefault()?.Amount ?? -1;

            decimal timeFactor = 1;
            
            var schoolYear = _schoolService.GetCurrentSchoolYear();
            var holidayScheme = _schoolService.GetHolidays();
            var lessonScheme = new DateScheme(ttLessons.Select(ls => ls.ValidDateRange));
            // A copy is used so holidays are removed only for the week ratio. The exported
            // lessonScheme keeps the full ranges.
            var lessonSchemeRelevant = new DateScheme(lessonScheme);
            lessonSchemeRelevant.Subtract(holidayScheme);

            // The ratio is holiday-free lesson weeks over school-year weeks. For example, 20 weeks
            // out of 40 gives 0.5, exported as 50000.
            timeFactor = ((decimal) lessonSchemeRelevant.GetNumberOfWeeks()) / ((decimal) schoolYear.DateRange.NumberOfWeeks);

            var excludeFromCentral = false;
            
            // The lesson is excluded from central if any timetable lesson, its subject or any of
            // its classes carries the central-exclude flag.
            if (!ttLessons.Any(ls => ls.WebUntisExcludeCentral))
            {
               if (!ttLessons.Any(ls => ls.Subject?.WebUntisExcludeCentral ?? false))
               {
                  excludeFromCentral = ttLessons.Any(ls => ls.Classes.Any(c => c.WebUntisExcludeCentral));
               }
               else
               {
                  excludeFromCentral = true;
               }
            }
            else
            {
               excludeFromCentral = true;
            }
            
            var gegenstandsArt = ttLessons.Where(l => l.GegenstandsArt != null).Select(l => l.GegenstandsArt).FirstOrDefault();
            // Uses only the first timetable lesson's pupil total, and 0 when there is none.
            var studentCount = ttLessons.Select(l => l.PupilsMale + l.PupilsFemale + l.PupilsIntersex).FirstOrDefault();

            var officialSchoolStartLux = _schoolService.GetSchoolStartLux();
            var useOfficialSchoolSTartLux = false;
            
            // The official start is considered only when the lesson begins exactly at the
            // school-year start and that date differs from the official start.
            if (lesson.DateRange.Start == schoolYear.DateRange.Start && lesson.DateRange.Start != officialSchoolStartLux)
            {
               useOfficialSchoolSTartLux = ttLessons.Any(ls => ls.LuxembourgAccounting?.UseOfficialSchoolStart ?? false);
            }

            if (useOfficialSchoolSTartLux)
            {
               var newRanges = new List<DateRange>();
               // Ranges that begin at the school-year start are rebuilt to begin at the official
               // start; other ranges pass through unchanged.
               foreach (var range in lessonScheme)
               {
                  if (range.Start == schoolYear.DateRange.Start)
                  {
                     newRanges.Add(new DateRange(officialSchoolStartLux, range.End));
                  }
                  else
                  {
                     newRanges.Add(range);
                  }
               }
               
               lessonScheme = new DateScheme(newRanges);
            }
            
            // Each range end is pulled back over consecutive days off, never past the school-year
            // start. If the end and the day before are both days off, the end moves back two days.
            foreach (var range in lessonScheme)
            {
               var end = range.End;
               while (_schoolService.IsDayOffFromSchool(end) && schoolYear.DateRange.Start < end)
               {
                  end = end.PlusDays(-1);
               }
               
               // Restrict is applied to the range inside lessonScheme, so the trimmed ends are
               // what the compound exports.
               range.Restrict(new DateRange(range.Start, end));
            }

            var lessonLabels = ttLessons.Select(ttLesson => _ttLessonService.GetTTLessonTextForExport(ttLesson));
            // Empty labels and duplicates are dropped before joining with ", ".
            lessonLabels = lessonLabels.Distinct().Where(s => !String.IsNullOrEmpty(s));
            var joinedLabel = String.Join(", ", lessonLabels);
            
            // Fractional values are scaled by 100000 and truncated to int. A fixed value of -1 is
            // passed through unscaled to signal absence.
            var compData = new ComplementaryLessonData()
            {
               BackColor = backColor,
               ForeColor = foreColor,
               DateScheme = lessonScheme,
               FixedValue = fixedValuesPresent >= 0 ? (int) (fixedValuesPresent * 100000) : -1,
               LessonFactor = (int) (lessonFactor * 100000),
               TimeFactor = (int) (timeFactor * 100000),
               ExcludeFromCentral = excludeFromCentral,
               PerformanceGroup = ttLessons.Any(ls => ls.WebUntisPerformanceGroup),
               StudentAbsenceCheck = ttLessons.Any(ls => ls.WebUntisStudentAbsenceCheck),
               TeachingContentEntries = ttLessons.Any(ls => ls.WebUntisTeachingContentEntries),
               GegenstandsArt = gegenstandsArt,
               StudentCount = studentCount,
               UseOfficialSchoolStartLux = useOfficialSchoolSTartLux,
               OfficialSchoolStartLux = officialSchoolStartLux,
               LessonText = joinedLabel
            };

            return compData;
         }
      
      /// <summary>
      /// Static, so these helpers are shared by every instance of the service.
      /// </summary>
      private static LessonContentComparer _lessonComparer = new LessonContentComparer();
      private static LessonTeacherAssignmentMatcher _assignmentMatcher = new LessonTeacherAssignmentMatcher();
      private static SuperClassResolver _superClassResolver = new SuperClassResolver();
      private static LessonSyncService _instance = null;
   }
}
