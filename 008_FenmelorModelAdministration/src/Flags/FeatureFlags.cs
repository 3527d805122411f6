/*
 * Exposes boolean feature flags as static properties that all read and write one shared Flags
 * store, built from UntisSettings.Profile with the name "FeatureFlags". Each property uses its own
 * name, via nameof, as the key into that store. Attributes attach description and group labels
 * and, for some flags, a reload marker and tasks tied to switching on or off. Those tasks are
 * private methods named by string; both pass through RunLessonDataConverter, which finds a
 * converter type by reflection in the environment service's assembly and calls it on a pool
 * thread.
 */
namespace Fenmelor.Model.Administration.Flags
{
   using Fenmelor.FrameworkExtensions.Configuration;
   using System;
   using System.Reflection;
   using System.Threading.Tasks;

   public static class FeatureFlags
   {
      /// <summary>
      /// Created once, when the class is first touched; every property below shares this single
      /// instance.
      /// </summary>
      private static readonly Flags _flags = new Flags(UntisSettings.Profile, "FeatureFlags");

      [FlagDescription("ID_72805", "ID_72800_1")]
      public static bool ExportLessonTeachersWithFactors
      {
         // Because the key comes from nameof, renaming a property changes the key it reads and
         // writes.
         get => _flags.GetFlag(nameof(ExportLessonTeachersWithFactors));
         set => _flags.SetFlag(nameof(ExportLessonTeachersWithFactors), value);
      }

      [FlagDescription("ID_72804_1", "ID_72800_1")]
      public static bool WebUntisFMD
      {
         get => _flags.GetFlag(nameof(WebUntisFMD));
         set => _flags.SetFlag(nameof(WebUntisFMD), value);
      }

      [FlagDescription("ID_72806_1", "ID_72800_1")]
      public static bool WebUntisImportEnableMasterData
      {
         get => _flags.GetFlag(nameof(WebUntisImportEnableMasterData));
         set => _flags.SetFlag(nameof(WebUntisImportEnableMasterData), value);
      }

      [FlagDescription("ID_72807_1", "ID_72800_1")]
      public static bool WebUntisImportEnableLessons
      {
         get => _flags.GetFlag(nameof(WebUntisImportEnableLessons));
         set => _flags.SetFlag(nameof(WebUntisImportEnableLessons), value);
      }

      [FlagDescription("ID_72808_1", "ID_72800_1")]
      public static bool WebUntisImportEnableCourses
      {
         get => _flags.GetFlag(nameof(WebUntisImportEnableCourses));
         set => _flags.SetFlag(nameof(WebUntisImportEnableCourses), value);
      }

      [FlagDescription("ID_72811_1", "ID_72800_1")]
      public static bool WebUntisImportEnableStudentNumbers
      {
         get => _flags.GetFlag(nameof(WebUntisImportEnableStudentNumbers));
         set => _flags.SetFlag(nameof(WebUntisImportEnableStudentNumbers), value);
      }

      [FlagDescription("ID_72828_1", "ID_72800_1")]
      public static bool WebUntisImportEnableAbsences
      {
         get => _flags.GetFlag(nameof(WebUntisImportEnableAbsences));
         set => _flags.SetFlag(nameof(WebUntisImportEnableAbsences), value);
      }

      [FlagDescription("ID_72809","ID_72800_1")]
      public static bool WebUntisExportEnableCancellationStatistics
      {
         get => _flags.GetFlag(nameof(WebUntisExportEnableCancellationStatistics));
         set => _flags.SetFlag(nameof(WebUntisExportEnableCancellationStatistics), value);
      }
      
      /// <summary>
      /// AsyncTask names the private methods below through nameof. Under
      /// FlagStateTransition.TriggersOn, OnActivate matches a new value of true and OnDeactivate
      /// matches false, so generation pairs with switching the flag on and purging with switching
      /// it off.
      /// </summary>
      [FlagDescription("ID_72822_1", "ID_72833_1")]
      [DataSourceReloadRequired]
      [AsyncTask(nameof(GenerateAdminLessons), FlagStateTransition.OnActivate)]
      [AsyncTask(nameof(PurgeAdminLessons), FlagStateTransition.OnDeactivate)]
      public static bool AdminModelEnableLessons
      {
         get => _flags.GetFlag(nameof(AdminModelEnableLessons));
         set => _flags.SetFlag(nameof(AdminModelEnableLessons), value);
      }

      [FlagDescription("ID_72826_1", "ID_72800_1")]
      public static bool WebUntisExportWithOptimisationData
      {
         get => _flags.GetFlag(nameof(WebUntisExportWithOptimisationData));
         set => _flags.SetFlag(nameof(WebUntisExportWithOptimisationData), value);
      }

      [FlagDescription("ID_75732_1", "ID_72800_1")]
      public static bool WebUntisExportWithHamburgRealValues
      {
         get => _flags.GetFlag(nameof(WebUntisExportWithHamburgRealValues));
         set => _flags.SetFlag(nameof(WebUntisExportWithHamburgRealValues), value);
      }

      [FlagDescription("ID_9302_1", "ID_72800_1")]
      public static bool WebUntisLoginButton
      {
         get => _flags.GetFlag(nameof(WebUntisLoginButton));
         set => _flags.SetFlag(nameof(WebUntisLoginButton), value);
      }

      [FlagDescription("ID_76001_1", "ID_76000_1")]
      [DataSourceReloadRequired]
      public static bool RibbonCategoryDebugTools
      {
         get => _flags.GetFlag(nameof(RibbonCategoryDebugTools));
         set => _flags.SetFlag(nameof(RibbonCategoryDebugTools), value);
      }

      [FlagDescription("ID_72831", "ID_72833_1")]
      public static bool AdminLessonExportWithLuxembourgAccountingInformation
      {
         get => _flags.GetFlag(nameof(AdminLessonExportWithLuxembourgAccountingInformation));
         set => _flags.SetFlag(nameof(AdminLessonExportWithLuxembourgAccountingInformation), value);
      }

      [FlagDescription("ID_72832", "ID_72820_1")]
      public static bool StudentGroupWithMultipleSubjects
      {
         get => _flags.GetFlag(nameof(StudentGroupWithMultipleSubjects));
         set => _flags.SetFlag(nameof(StudentGroupWithMultipleSubjects), value);
      }

      [FlagDescription("ID_72834_1", "ID_517_1")]
      public static bool ForeignKeysInPortugalDatabase
      {
         get => _flags.GetFlag(nameof(ForeignKeysInPortugalDatabase));
         set => _flags.SetFlag(nameof(ForeignKeysInPortugalDatabase), value);
      }

      /// <summary>
      /// The assembly of the environment service's runtime type. The service's library references
      /// this one, so the service is reached by name at run time.
      /// </summary>
      private static Assembly EnvironmentServiceAssembly => Type.GetType("Fenmelor.Services.Environment.EnvironmentService, Fenmelor.Services").GetProperty("Instance").GetValue(null).GetType().Assembly;

      /// <summary>
      /// Creates lessons via the converter of the environment service's assembly.
      /// </summary>
      private static async Task GenerateAdminLessons(IProgress<FrameworkExtensions.TaskProgress> progress)
      {
         // The string must match a method on the converter that takes exactly one
         // IProgress<TaskProgress>; if no such method exists, the lookup yields null and the call
         // fails when invoked.
         await RunLessonDataConverter("CreateAdminLessons", progress);
      }

      /// <summary>
      /// Counterpart to GenerateAdminLessons: removes those lessons using the same converter.
      /// </summary>
      private static async Task PurgeAdminLessons(IProgress<FrameworkExtensions.TaskProgress> progress)
      {
         // Uses the same converter type and a different method name; the caller's progress
         // instance is passed on as is.
         await RunLessonDataConverter("PurgeAdminLessons", progress);
      }

      /// <summary>
      /// Calls a method of a converter type looked up by name in the assembly of the environment
      /// service's runtime type; the lookup and call run on a pool thread so the caller's thread
      /// stays free while progress is reported.
      /// </summary>
      private static async Task RunLessonDataConverter(string methodName, IProgress<FrameworkExtensions.TaskProgress> progress)
      {
         // The whole lookup and call run on a thread-pool thread; anything thrown inside faults
         // the returned task and surfaces when it is awaited.
         await Task.Run(() =>
         {
            // EnvironmentServiceAssembly is evaluated again on each call. It resolves the service
            // type by assembly-qualified name, reads its static Instance and takes the assembly of
            // the instance's runtime type, not the declared one. If the type name does not
            // resolve, Type.GetType returns null and the chain throws.
            var converterType = EnvironmentServiceAssembly.GetType("Fenmelor.MFC.DataModel.CLessonDataConverter");
            // The one-element type array picks the overload whose only parameter is
            // IProgress<TaskProgress>; overloads with other parameters are not matched.
            var converterMethod = converterType.GetMethod(methodName, new Type[] { typeof(IProgress<FrameworkExtensions.TaskProgress>) });
            // A fresh converter is built with its parameterless constructor on every run, so no
            // instance state carries from a generate run to a purge run.
            var converter = Activator.CreateInstance(converterType);
            // The progress object is the only argument; an exception from the converter method
            // arrives wrapped in TargetInvocationException.
            converterMethod.Invoke(converter, new object[] { progress });
         });
      }
   }
}
