/*
 * Exposes feature switches as static bool properties backed by a Flags store opened for the
 * settings profile under the name FeatureFlags, each accessor keyed by its own property name.
 * AdminModelEnableLessons is the only flag here with follow-up work. Its AsyncTask attributes name
 * two private methods, one per transition. Both methods take a progress reporter and run on the
 * thread pool. They reach a converter class only through reflection over the assembly of the
 * running environment service, then call its matching method with the same progress object.
 */
using System;
using System.Threading.Tasks;
using System.Reflection;

using Fenmelor.FrameworkExtensions.Extensions;
using Fenmelor.FrameworkExtensions.Configuration;
using Fenmelor.Services.Environment;

namespace Fenmelor.Flags
{
    public static class FeatureFlags
    {
        [FlagDescription(72805, 72800)] // GUI Description, Group
        public static bool ExportLessonTeachersWithFactors
        {
            get => _flags.GetFlag(nameof(ExportLessonTeachersWithFactors));
            set => _flags.SetFlag(nameof(ExportLessonTeachersWithFactors), value);
        }

        [FlagDescription(72804, 72800)] // GUI Description, Group
        public static bool WebUntisFMD
        {
            get => _flags.GetFlag(nameof(WebUntisFMD));
            set => _flags.SetFlag(nameof(WebUntisFMD), value);
        }

        [FlagDescription(72806, 72800)] // GUI Description, Group
        public static bool WebUntisImportEnableMasterData
        {
            get => _flags.GetFlag(nameof(WebUntisImportEnableMasterData));
            set => _flags.SetFlag(nameof(WebUntisImportEnableMasterData), value);
        }

        [FlagDescription(72807, 72800)] // GUI Description, Group
        public static bool WebUntisImportEnableLessons
        {
            get => _flags.GetFlag(nameof(WebUntisImportEnableLessons));
            set => _flags.SetFlag(nameof(WebUntisImportEnableLessons), value);
        }

        [FlagDescription(72808, 72800)] // GUI Description, Group
        public static bool WebUntisImportEnableCourses
        {
            get => _flags.GetFlag(nameof(WebUntisImportEnableCourses));
            set => _flags.SetFlag(nameof(WebUntisImportEnableCourses), value);
        }

        [FlagDescription(72811, 72800)] // GUI Description, Group
        public static bool WebUntisImportEnableStudentNumbers
        {
            get => _flags.GetFlag(nameof(WebUntisImportEnableStudentNumbers));
            set => _flags.SetFlag(nameof(WebUntisImportEnableStudentNumbers), value);
        }

        [FlagDescription(72828, 72800)] // GUI Description, Group
        public static bool WebUntisImportEnableAbsences
        {
            get => _flags.GetFlag(nameof(WebUntisImportEnableAbsences));
            set => _flags.SetFlag(nameof(WebUntisImportEnableAbsences), value);
        }

        [FlagDescription(72809, 72800)] // GUI Description, Group
        public static bool WebUntisExportEnableCancellationStatistics
        {
            get => _flags.GetFlag(nameof(WebUntisExportEnableCancellationStatistics));
            set => _flags.SetFlag(nameof(WebUntisExportEnableCancellationStatistics), value);
        }

        /// <summary>
        /// By TriggersOn's rules, a change to true matches only the OnActivate entry,
        /// GenerateAdminLessons, and a change to false matches only the OnDeactivate entry,
        /// PurgeAdminLessons. The names go through nameof, so renaming a method keeps the attribute
        /// in step.
        /// </summary>
        [FlagDescription(72822, 72821)] // GUI Description, Group + DataSourceReload
        [DataSourceReloadRequired]
        [AsyncTask(nameof(GenerateAdminLessons), FlagStateTransition.OnActivate)]
        [AsyncTask(nameof(PurgeAdminLessons), FlagStateTransition.OnDeactivate)]
        public static bool AdminModelEnableLessons
        {
            get => _flags.GetFlag(nameof(AdminModelEnableLessons));
            set => _flags.SetFlag(nameof(AdminModelEnableLessons), value);
        }

        [FlagDescription(72826, 72800)] // GUI Description, Group
        public static bool WebUntisExportWithOptimisationData
        {
            get => _flags.GetFlag(nameof(WebUntisExportWithOptimisationData));
            set => _flags.SetFlag(nameof(WebUntisExportWithOptimisationData), value);
        }

        [FlagDescription(75732, 72800)] // GUI Description, Group
        public static bool WebUntisExportWithHamburgRealValues
        {
            get => _flags.GetFlag(nameof(WebUntisExportWithHamburgRealValues));
            set => _flags.SetFlag(nameof(WebUntisExportWithHamburgRealValues), value);
        }

        [FlagDescription(75730, 72800)] // GUI Description, Group
        public static bool WebUntisExportCombineSameClassLessons
        {
            get => _flags.GetFlag(nameof(WebUntisExportCombineSameClassLessons));
            set => _flags.SetFlag(nameof(WebUntisExportCombineSameClassLessons), value);
        }

        /// <summary>
        /// Same pattern as DebugFlags, but the store name FeatureFlags keeps these keys under a
        /// different name within the same profile.
        /// </summary>
        private static readonly FrameworkExtensions.Configuration.Flags _flags = new(UntisSettings.Profile, nameof(FeatureFlags));

        /// <summary>
        /// Nothing in this class calls this directly; it is referenced only by name in the
        /// AsyncTask attribute on AdminModelEnableLessons.
        /// </summary>
        private static async Task GenerateAdminLessons(IProgress<FrameworkExtensions.TaskProgress> progress)
        {
            // Task.Run moves the synchronous reflective work off the caller's thread. Awaiting it
            // carries any exception back to whoever awaits this method.
            await Task.Run(() =>
            {
                // Assembly.GetType returns null when the runtime type's assembly holds no type of
                // that full name. The next line would then throw NullReferenceException inside the
                // task.
                var converterType = EnvironmentService.Instance.GetType().Assembly.GetType("Fenmelor.MFC.DataModel.CLessonDataConverter");
                // Only a public method whose parameter list is exactly one IProgress<TaskProgress>
                // matches; otherwise GetMethod returns null.
                var converterMethod = converterType.GetMethod("CreateAdminLessons", new Type[] { typeof(IProgress<FrameworkExtensions.TaskProgress>) });
                // Needs a public parameterless constructor, and a fresh converter is made on every
                // call.
                var converter = Activator.CreateInstance(converterType);
                // Exceptions from the converter method arrive wrapped in
                // TargetInvocationException.
                converterMethod.Invoke(converter, new object[] { progress });
            });
        }
        /// <summary>
        /// Same reflective steps as GenerateAdminLessons, differing only in the converter method it
        /// looks up.
        /// </summary>
        private static async Task PurgeAdminLessons(IProgress<FrameworkExtensions.TaskProgress> progress)
        {
            await Task.Run(() =>
            {
                var converterType = EnvironmentService.Instance.GetType().Assembly.GetType("Fenmelor.MFC.DataModel.CLessonDataConverter");
                var converterMethod = converterType.GetMethod("PurgeAdminLessons", new Type[] { typeof(IProgress<FrameworkExtensions.TaskProgress>) });
                var converter = Activator.CreateInstance(converterType);
                converterMethod.Invoke(converter, new object[] { progress });
            });
        }
    }
}
