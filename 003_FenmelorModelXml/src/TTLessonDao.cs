/*
 * Timetable lessons, kept per horizon in the HorizonDocuments of an XmlDataSource. A lookup either
 * picks one horizon document by comparing its Horizon with Equals, uses the active horizon's
 * document, or merges the lessons of all documents. The only write is AssignLesson, which Update
 * also goes through; it changes the Lesson link of an existing lesson. GetAll and GetAllByHorizon
 * return the documents' own lessons, while the filtered queries return new lists made with ToList.
 */
using Fenmelor.Model.Administration;
using Fenmelor.Model.Timetabling;

using System;
using System.Collections.Generic;

using System.Linq;

namespace Fenmelor.Model.Xml
{
    /// <remarks>
    /// Die ID wird auch verwendet, um ein XmlLesson-Objekt wieder dem Administration-Lesson-Objekt zuzuordnen. 
    /// Eine Änderung der ID hat also auch Auswirkung auf die Verwaltungsdaten.
    /// </remarks>
    public sealed class TTLessonDao : ITTLessonDao
    {
        #region members

        private XmlDataSource _dataSource;
        #endregion
        public TTLessonDao(XmlDataSource dataSource)
        {
            _dataSource = dataSource;
        }
        #region methods from ITTLessonDao

        public void AssignLesson(ITTLesson ttLesson, Lesson lesson)
        {
            // When no horizon document matches, horizonDoc is null and the null-conditional lookup
            // yields null, so the call ends without any change.
            var horizonDoc = _dataSource.HorizonDocuments.Where(doc => doc.Horizon.Equals(ttLesson.Horizon)).FirstOrDefault();
            var lsn = horizonDoc?.lessons.Where(ls => ls.Id == ttLesson.Id)
                                .FirstOrDefault();
            // An unknown lesson id is skipped silently and not reported.
            if (lsn != default(XmlLesson))
            {
                lsn.Lesson = lesson;
            }
        }

        public ITTLesson Create(ITTLesson ttLesson)
        {
           throw new NotImplementedException();
        }

        public void Delete(ITTLesson ttLesson)
        {
            throw new NotImplementedException();
        }

        public IEnumerable<ITTLesson> GetAll()
        {
            // Only the active horizon is searched; for another horizon, use GetAllByHorizon.
            return _dataSource.ActiveHorizonDocument.lessons;
        }

        public IEnumerable<ITTLesson> GetAllByHorizon(ITTHorizon horizon)
        {
            // Uses First, not FirstOrDefault: a horizon with no document throws
            // InvalidOperationException instead of returning null.
            return _dataSource.HorizonDocuments
                                .Where(d => d.Horizon.Equals(horizon))
                                .First().lessons;
        }

        public ITTLesson GetById(int id)
        {
            return GetAll()
                        .Where(ls => ls.Id == id)
                        .FirstOrDefault();
        }

        public IEnumerable<ITTLesson> GetByLessonAndHorizon(Lesson lesson, ITTHorizon horizon)
        {
            // Uses the same throwing lookup as GetAllByHorizon. Lessons with no administrative
            // link are skipped before Equals is called.
            return _dataSource.HorizonDocuments
                                            .Where(d => d.Horizon.Equals(horizon))
                                            .First()
                                            .lessons
                                            .Where(ls => ls.Lesson != null && ls.Lesson.Equals(lesson))
                                            .ToList();
        }

        /// <summary>
        /// The document keeps only the link to the administrative lesson, so that is what an
        /// update stores.
        /// </summary>
        public void Update(ITTLesson ttLesson)
        {
            AssignLesson(ttLesson, ttLesson.Lesson);
        }

        public ITTLesson GetByIdAndHorizon(int id, ITTHorizon horizon)
        {
            // Throws when the horizon has no document, but returns null for an id that is not
            // found in it.
            return GetAllByHorizon(horizon)
                        .Where(ls => ls.Id == id)
                        .FirstOrDefault();
        }

        /// <summary>
        /// The lessons of all horizons linked to the administrative lesson.
        /// </summary>
        public IEnumerable<ITTLesson> GetByLesson(Lesson lesson)
        {
            // Calls Equals on the argument, so lesson must not be null or a NullReferenceException
            // is thrown.
            return _dataSource.HorizonDocuments
                                .SelectMany(d => d.lessons)
                                .Where(ls => lesson.Equals(ls.Lesson))
                                .ToList();
        }

        /// <summary>
        /// Like GetAll, covers only the active horizon.
        /// </summary>
        public IEnumerable<ITTLesson> GetByTeacher(ITTTeacher teacher)
        {
            // Lessons without a teacher are skipped before the comparison.
            return GetAll()
                        .Where(ls => ls.Teacher != null && ls.Teacher.Equals(teacher))
                        .ToList();
        }

        #endregion
    }
}
