using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Fenmelor.MFC.ImportExport;
using Fenmelor.Util;

namespace Fenmelor.MFC.DataModel {
internal unsafe partial class CLessonDataConverter : IDisposable {
    CLessonIdentifierGenerator* m_pIdentifierGenerator;
    CClassResolver* m_pClassResolver;

    public CLessonDataConverter() {
        m_pIdentifierGenerator=null;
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
