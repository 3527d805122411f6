/*
 * Wraps a native teacher group. The factory method attaches the caller's context. Teachers exposes
 * the group's native element array through NativeElementList.Wrap, turning each entry into a
 * teacher wrapper.
 */
using System.Collections.Generic;
using Fenmelor.DataModel;
using Fenmelor.Util;
using Fenmelor.FrameworkExtensions;
using Fenmelor.FrameworkExtensions.Collections;
using Wpf = System.Windows;
using System.Windows.Forms;

namespace Fenmelor.MFC.DataModel
{
    public class TeacherGroupWrapper : TeacherGroupWrapperBase, ITeacherGroup
    {
        unsafe public static TeacherGroupWrapper CreateTeacherGroup(CLehrerGruppe* pLehrerGruppe, IObjectContext pContext)
        {
            TeacherGroupWrapper pWrapper = TeacherGroupWrapperFactory.GetInstance().GetWrapper(pLehrerGruppe, 1);
            pWrapper.Context = pContext;
            return pWrapper;
        }

        public virtual unsafe IEnumerable<ITeacher> Teachers => NativeElementList.Wrap(&m_pObject->m_arElemente, 'L', p => DataUtil.GetWrapper((CLe*)p));
    }
}
