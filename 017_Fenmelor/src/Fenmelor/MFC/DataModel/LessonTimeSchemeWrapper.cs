/*
 * Wraps a native group object as a lesson time scheme. The factory method gets the wrapper for the
 * pointer from the shared factory and then assigns the caller's context to it.
 */
using Fenmelor.DataModel;
using Fenmelor.Util;
using Fenmelor.FrameworkExtensions;
using Fenmelor.FrameworkExtensions.Collections;
using Wpf = System.Windows;
using System.Windows.Forms;

namespace Fenmelor.MFC.DataModel
{
    public class LessonTimeSchemeWrapper : LessonTimeSchemeWrapperBase, ILessonTimeScheme
    {
        unsafe public static LessonTimeSchemeWrapper CreateLessonTimeScheme(CGru *pGru, IObjectContext pContext)
        {
            LessonTimeSchemeWrapper pWrapper = LessonTimeSchemeWrapperFactory.GetInstance().GetWrapper(pGru, 1);
            pWrapper.Context = pContext;
            return pWrapper;
        }
    }
}
