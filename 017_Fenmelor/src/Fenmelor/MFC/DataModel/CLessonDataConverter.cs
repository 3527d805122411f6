using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Fenmelor.FrameworkExtensions;
using Fenmelor.Model.Administration;
using Fenmelor.Model.Timetabling;
using Fenmelor.Services.Administration;
using Fenmelor.Services.Timetabling;
using Fenmelor.Util;

namespace Fenmelor.MFC.DataModel {
internal unsafe partial class CLessonDataConverter : IDisposable {
    CLessonIdentifierGenerator* m_pIdentifierGenerator;
    CClassResolver* m_pClassResolver;

    public CLessonDataConverter() {
        m_pIdentifierGenerator=null;
    }
    

    /// <summary>
    /// Gives every timetable lesson with a subject (of every horizon) its admin lesson: the suitable one, or a new one
    /// over the school year; then builds the admin lessons' teacher assignments from their timetable lessons. One
    /// progress step a timetable lesson.
    /// </summary>
    public void CreateAdminLessons(IProgress<TaskProgress> progress) {
        var schoolYear = SchoolService.Instance.GetCurrentSchoolYear().DateRange;
        var lessons = new HashSet<Lesson>();
        foreach (ITTLesson ttLesson in TTHorizonService.Instance.GetAllHorizons().SelectMany(h => TTLessonService.Instance.GetLessonsByHorizon(h)).ToList()) {
            if (ttLesson.Subject != null) {
                Lesson lesson = LessonService.Instance.FindSuitableLessonForTTLesson(ttLesson) ?? LessonService.Instance.CreateLessonForTTLesson(ttLesson, schoolYear);
                ttLesson.Lesson = lesson;
                TTLessonService.Instance.UpdateLesson(ttLesson);
                lessons.Add(lesson);
            }
            progress?.Report(new TaskProgress());
        }
        foreach (Lesson lesson in lessons) {
            LessonService.Instance.RebuildTeacherAssignments(lesson);
        }
    }

    /// <summary>
    /// Deletes every admin lesson with its teacher assignments; the timetable lessons stay, unlinked. One progress
    /// step a lesson.
    /// </summary>
    public void PurgeAdminLessons(IProgress<TaskProgress> progress) {
        foreach (Lesson lesson in LessonService.Instance.GetAllLessons().ToList()) {
            LessonService.Instance.DeleteLesson(lesson);
            progress?.Report(new TaskProgress());
        }
    }

    /// <summary>
    /// Frees the native helpers the converter holds.
    /// </summary>
    void ReleaseNative() {
        Module1.delete(m_pIdentifierGenerator, 0);
        m_pIdentifierGenerator = null;
        Module1.delete(m_pClassResolver, 0);
        m_pClassResolver = null;
    }

    void FinalizeNative() {
        ReleaseNative();
    }

    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
        // Both paths release, because unmanaged pointers need freeing whether disposal or
        // finalization reached here.
        if(disposing) {
            ReleaseNative();
        } else {
            ReleaseNative();
        }
    }

    public void Dispose() {
        Dispose(true);
        // Native state is already released, so finalization is skipped.
        GC.SuppressFinalize(this);
    }
}
}
