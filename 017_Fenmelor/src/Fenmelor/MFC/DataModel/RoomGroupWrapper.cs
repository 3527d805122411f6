/*
 * Wraps a native room group. The factory method attaches the caller's context. Rooms exposes the
 * group's native element array through NativeElementList.Wrap, turning each entry into a room
 * wrapper.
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
    public class RoomGroupWrapper : RoomGroupWrapperBase, IRoomGroup
    {
        unsafe public static RoomGroupWrapper CreateRoomGroup(CRaumGruppe* pRaumGruppe, IObjectContext pContext)
        {
            RoomGroupWrapper pWrapper = RoomGroupWrapperFactory.GetInstance().GetWrapper(pRaumGruppe, 1);
            pWrapper.Context = pContext;
            return pWrapper;
        }

        public virtual unsafe IEnumerable<IRoom> Rooms => NativeElementList.Wrap(&m_pObject->m_arElemente, 'R', p => DataUtil.GetWrapper((CRaum*)p));
    }
}
