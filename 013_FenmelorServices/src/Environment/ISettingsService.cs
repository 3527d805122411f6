/*
 * Declares get and save pairs for ribbon, lesson-sync, spielwiese and sort settings, plus a
 * spielwiese flag. Sort settings are fetched by an identifier string but saved as a whole object.
 */
using Fenmelor.Services.Administration;
using System;

namespace Fenmelor.Services.Environment
{
    public interface ISettingsService
    {
        RibbonSettings GetRibbonSettings();
        void SaveRibbonSettings(RibbonSettings settings);
        LessonSyncSettings GetLessonSyncSettings();
        void SaveLessonSyncSettings(LessonSyncSettings settings);
        SortSettings GetSortSettings(string identifier);
        void SaveSortSettings(SortSettings settings);
        bool IsSpielwiese();
        SpielwiesenSettings GetSpielwiesenSettings();
        void SaveSpielwiesenSettings(SpielwiesenSettings settings);
    }
}
