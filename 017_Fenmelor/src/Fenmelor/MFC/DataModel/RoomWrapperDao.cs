/*
 * Reads rooms from the native list that Module1.GetElementDaten returns for 'R' and the main
 * DatenArt, and wraps each record as a RoomWrapper.
 */
using System.Collections.Generic;
using Fenmelor.Util;
using Fenmelor.Model.Administration;
using Fenmelor.MFC.Services;

namespace Fenmelor.MFC.DataModel
{
    /// <summary>
    /// The rooms of the school data (DatenArt 0), by the native room records.
    /// </summary>
    public unsafe class RoomWrapperDao : IRoomDao
    {
        /// <summary>
        /// The list is fetched again on every call, and the predicate p =&gt; true lets every
        /// record through.
        /// </summary>
        public virtual IEnumerable<IRoom> GetAll() => NativeElementList.GetAll(Module1.GetElementDaten('R', CEnvironmentService.MainDatenArt), p => true, p => (IRoom)new RoomWrapper((CRaum*)p, CEnvironmentService.MainDatenArt));

        /// <summary>
        /// Uses the same list, predicate and DatenArt as GetAll.
        /// </summary>
        public virtual IRoom GetByName(string name) => NativeElementList.GetByName(Module1.GetElementDaten('R', CEnvironmentService.MainDatenArt), name, p => true, p => (IRoom)new RoomWrapper((CRaum*)p, CEnvironmentService.MainDatenArt));
    }
}
