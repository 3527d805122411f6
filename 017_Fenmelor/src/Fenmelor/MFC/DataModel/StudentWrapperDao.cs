/*
 * Reads students from the native list that Module1.GetElementDaten gives for 'T' and the main
 * DatenArt, and wraps each record as a StudentWrapper.
 */
using System.Collections.Generic;
using Fenmelor.Util;
using Fenmelor.Model.Administration;
using Fenmelor.MFC.Services;

namespace Fenmelor.MFC.DataModel
{
    /// <summary>
    /// The students of the school data (DatenArt 0), by the native student records.
    /// </summary>
    public unsafe class StudentWrapperDao : IStudentDao
    {
        /// <summary>
        /// The list is fetched anew on every call, and p =&gt; true lets every record through.
        /// </summary>
        public virtual IEnumerable<IStudent> GetAll() => NativeElementList.GetAll(Module1.GetElementDaten('T', CEnvironmentService.MainDatenArt), p => true, p => (IStudent)new StudentWrapper((CStudent*)p, CEnvironmentService.MainDatenArt));

        /// <summary>
        /// Same list, predicate and DatenArt as GetAll.
        /// </summary>
        public virtual IStudent GetByName(string name) => NativeElementList.GetByName(Module1.GetElementDaten('T', CEnvironmentService.MainDatenArt), name, p => true, p => (IStudent)new StudentWrapper((CStudent*)p, CEnvironmentService.MainDatenArt));
    }
}
