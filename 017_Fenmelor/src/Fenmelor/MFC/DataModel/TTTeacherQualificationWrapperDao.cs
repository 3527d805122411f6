#region using

using Fenmelor.Model.Administration;
using Fenmelor.Notification;
using Fenmelor.Util;

#endregion

namespace Fenmelor.MFC.DataModel
{
    public partial class TTTeacherQualificationWrapperDao : Fenmelor.Model.Timetabling.ITTTeacherQualificationDao
    {
        /// <summary>
        /// These are raw native pointers that the garbage collector does not track. The data they
        /// point to must stay valid while this object uses them.
        /// </summary>
        private unsafe CElementDaten* m_pLeDatUser;
        private unsafe CElementDaten* m_pFaDatUser;
        private unsafe CElementDaten* m_pFachGruppeDatUser;
        private int m_datenArt;
    }
}
