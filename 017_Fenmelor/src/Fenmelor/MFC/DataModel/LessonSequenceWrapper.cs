/*
 * Wraps a native lesson sequence. Name, Id and Type are read from the native object on each
 * access, and SortKey is looked up in the global pool each time. The lessons are instead a list
 * built by RefreshLessons, which the constructor calls once. CreateLessonSequence gets the wrapper
 * from the shared factory and then assigns the caller's context.
 */
using System;
using System.Collections.Generic;
using Fenmelor.DataModel;
using Fenmelor.Util;
using Fenmelor.FrameworkExtensions;
using Fenmelor.FrameworkExtensions.Collections;
using Wpf = System.Windows;
using System.Windows.Forms;

namespace Fenmelor.MFC.DataModel
{
    public partial class LessonSequenceWrapper : LessonSequenceWrapperBase, ILessonSequence
    {
        unsafe public LessonSequenceWrapper(CUntFolg* pUntFog) : base(pUntFog)
        {
            // Cleared first so the field never points at an older list before RefreshLessons
            // replaces it.
            m_pLessons = null;
            // Lessons is a snapshot taken here. Later changes to the native lesson array appear
            // only after RefreshLessons runs again.
            RefreshLessons();
        }

        unsafe public static LessonSequenceWrapper CreateLessonSequence(CUntFolg* pUntFolg, IObjectContext pContext)
        {
            LessonSequenceWrapper pWrapper = LessonSequenceWrapperFactory.GetInstance().GetWrapper(pUntFolg, 1);
            pWrapper.Context = pContext;
            return pWrapper;
        }

        unsafe public virtual string Name { get { return NetUtils.ConvertCStringToManaged(&(*(CUntFolg*)m_pObject).sName); } }
        unsafe public override int Id { get { return (*(CUntFolg*)m_pObject).iId; } }
        /// <summary>
        /// Nothing is cached, so each read gives the sequence's current position in the global
        /// pool.
        /// </summary>
        unsafe public virtual int SortKey { get { CUntFolg* pUntFolg = (CUntFolg*)m_pObject; return global::Module1.GetLessonSequenceIndex(&global::Module1.pDaten->m_sStPool, pUntFolg); } }
        public virtual IEnumerable<ISchedulingUnit> Lessons { get { return m_pLessons; } }
        /// <summary>
        /// '1' maps to WeeklySequence, '2' to LessonSequence and '3' to LessonCluster; any other character
        /// gives CalendarSequence.
        /// </summary>
        unsafe public virtual LessonSequenceTypeEnum Type { get { char cType = (char)(*(CUntFolg*)m_pObject).cArt; switch (cType) { case '1': return LessonSequenceTypeEnum.WeeklySequence; case '3': return LessonSequenceTypeEnum.LessonCluster ; case '2': return LessonSequenceTypeEnum.LessonSequence ; default: return LessonSequenceTypeEnum.CalendarSequence ;} } }
        protected IEnumerable<ISchedulingUnit> m_pLessons;

        /// <summary>
        /// The lessons of the sequence, in its order.
        /// </summary>
        unsafe protected void RefreshLessons()
        {
            var lessons = new List<ISchedulingUnit>();
            // The native array's m_nSize bounds the loop, so an empty array gives an empty list
            // rather than null.
            for (int i = 0; i < m_pObject->m_arUnt.m_nSize; i++)
                lessons.Add(DataUtil.GetWrapper((CUnt*)m_pObject->m_arUnt[i]));
            // The new list replaces the reference in one assignment, and enumerables handed out
            // earlier keep the previous snapshot.
            m_pLessons = lessons;
        }
    }
}
