/*
 * Wraps native student, room and corridor records in managed classes that expose them through the
 * model interfaces. Each Native...Base class holds a raw pointer, an auto-delete flag, a data-kind
 * number and a data-source Guid captured at construction. IsValid later checks that pointer and,
 * for data kinds other than 999, that the current data-source token is active and carries the same
 * Guid. The ...Element classes read and write fields at fixed byte offsets in the native object,
 * and bit 0 of the flag byte at offset 104 governs both colors. The base classes compare wrappers
 * by native address, while the TT and administration wrappers compare by Name instead.
 */
namespace Fenmelor.Util
{
    public partial class NativeStudentBase : DataModelEntity, Fenmelor.DataModel.INativeWrapper, System.IDisposable
    {
        /// <summary>
        /// Hands the pointer to Module1.DeleteObject as a CObject* and then clears it, so
        /// afterwards IsValid returns false and GetNativeAddress returns zero.
        /// </summary>
        public unsafe void DeleteObject() { Module1.DeleteObject((CObject*)m_pObject); m_pObject = null; }

        /// <summary>
        /// Raw pointer to the wrapped record. Every property of the element classes dereferences it
        /// at a byte offset, so it must stay valid while they are used.
        /// </summary>
        private unsafe global::CStudent* m_pObject;
        /// <summary>
        /// Nonzero means Dispose and the finalizer delete the native object; zero leaves it in
        /// place.
        /// </summary>
        private int m_bAutoDelete;
        /// <summary>
        /// Data-kind number passed to CEnvironmentService.GetDataSourceToken. The value 999 skips
        /// every token step in the constructor and in IsValid.
        /// </summary>
        private int m_datenArt;
        /// <summary>
        /// Guid of the data-source token read in the constructor. It keeps its default when the
        /// data kind is 999 or no token was returned, and IsValid requires the current token's Guid
        /// to equal it.
        /// </summary>
        private System.Guid m_dataSourceGuid;

        /// <summary>
        /// Exposes the pointer as a native integer; Equals compares it against any INativeWrapper
        /// and GetHashCode hashes it.
        /// </summary>
        public virtual unsafe nint GetNativeAddress()
        {
            nint address = new System.IntPtr((void*)m_pObject);
            return address;
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public virtual unsafe bool IsValid()
        {
            // A deleted or never-set pointer makes the wrapper invalid even for data kind 999.
            if (m_pObject == null)
            {
                return false;
            }
            Fenmelor.Model.Administration.IDataSourceToken token;
            int datenArt = m_datenArt;
            // For data kind 999 only the pointer check applies.
            if (datenArt != 999)
            {
                // The token is fetched again on every call, so a source deactivated or replaced
                // after construction makes the wrapper invalid. Example: built while the token
                // carried Guid A; if the token for this data kind now carries Guid B, the
                // comparison below fails and false is returned.
                token = Fenmelor.MFC.Services.CEnvironmentService.GetDataSourceToken(datenArt);
                if (!((object)token != null && token.Active))
                {
                    return false;
                }
                System.Guid guid = token.Guid;
                if (!guid.Equals(m_dataSourceGuid))
                {
                    return false;
                }
            }
            return true;
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public override unsafe bool Equals(object obj)
        {
            // Any INativeWrapper can match, including a wrapper of another record type, as long as
            // it reports the same address. Two wrappers whose pointers are both null also compare
            // equal.
            Fenmelor.DataModel.INativeWrapper other = obj as Fenmelor.DataModel.INativeWrapper;
            if ((object)other != null)
            {
                System.IntPtr address = other.GetNativeAddress();
                return (byte)((nint)m_pObject == (nint)address.ToPointer() ? 1 : 0) != 0;
            }
            return false;
        }

        public override int GetHashCode()
        {
            // The hash comes from the same native address that Equals compares, so wrappers of one
            // record hash alike.
            System.IntPtr address = GetNativeAddress();
            return address.GetHashCode();
        }

        /// <summary>
        /// Setting the pointer neither deletes the previous object nor refreshes the Guid captured
        /// in the constructor.
        /// </summary>
        public unsafe global::CStudent* NativeObject
        {
            get
            {
                return m_pObject;
            }
            set
            {
                m_pObject = value;
                return;
            }
        }

        /// <summary>
        /// Public and writable, so ownership of the native object can be switched after
        /// construction; the value is read only when disposal runs.
        /// </summary>
        public int AutoDelete
        {
            get
            {
                return m_bAutoDelete;
            }
            set
            {
                m_bAutoDelete = value;
                return;
            }
        }

        /// <summary>
        /// Lets subclasses look up related records with the same data kind as this wrapper.
        /// </summary>
        protected int DatenArt
        {
            get
            {
                return m_datenArt;
            }
        }

        /// <summary>
        /// Both the explicit path (disposing true) and the finalizer path (false) delete the native
        /// object under the same auto-delete condition, and the deletion nulls the pointer.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                if (m_bAutoDelete != 0)
                {
                    DeleteObject();
                }
            }
            else
            {
                if (m_bAutoDelete != 0)
                {
                    DeleteObject();
                }
            }
            return;
        }

        public void Dispose()
        {
            // Deletion runs first, then SuppressFinalize keeps the finalizer from calling
            // Dispose(false) on a wrapper that is already disposed.
            Dispose(true);
            System.GC.SuppressFinalize(this);
            return;
        }

        /// <summary>
        /// Stores the pointer, ownership flag and data kind, then records the current token's Guid
        /// so IsValid can detect a later change of data source. A null token leaves the stored Guid
        /// at its default.
        /// </summary>
        public unsafe NativeStudentBase(global::CStudent* pObject, int bAutoDelete, int DatenArt)
            : base()
        {
            m_pObject = pObject;
            m_bAutoDelete = bAutoDelete;
            m_datenArt = DatenArt;
            Fenmelor.Model.Administration.IDataSourceToken token;
            int datenArt = m_datenArt;
            if (datenArt != 999)
            {
                token = Fenmelor.MFC.Services.CEnvironmentService.GetDataSourceToken(datenArt);
                if ((object)token != null)
                {
                    System.Guid guid = token.Guid;
                    m_dataSourceGuid = guid;
                }
            }
            return;
        }

        /// <summary>
        /// Runs when Dispose was never called. With AutoDelete nonzero it still deletes the native
        /// object.
        /// </summary>
        ~NativeStudentBase()
        {
            Dispose(false);
            return;
        }
    }
}

namespace Fenmelor.MFC.DataModel
{
    /// <summary>
    /// Element view of a student record. It reads and writes fields of the native CStudent at fixed
    /// byte offsets, which must match the native layout.
    /// </summary>
    public class StudentElement : Fenmelor.Util.NativeStudentBase, Fenmelor.Model.Administration.IElement
    {
        /// <summary>
        /// The Id is the 32-bit integer at byte offset 128, and the setter writes straight into the
        /// native record.
        /// </summary>
        public virtual unsafe int Id
        {
            get
            {
                return *(int*)((nint)NativeObject + 128);
            }
            set
            {
                *(int*)((nint)NativeObject + 128) = value;
                return;
            }
        }

        /// <summary>
        /// Name and LongName come from the wide-string objects at offsets 4 and 8, converted by
        /// NetUtils.ConvertCStringToManaged on every access. Name also drives equality in the
        /// derived wrappers and ToString.
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public virtual unsafe string Name
        {
            get
            {
                return Fenmelor.Util.NetUtils.ConvertCStringToManaged((ATL.CStringW*)((nint)NativeObject + 4));
            }
        }

        public virtual unsafe string LongName
        {
            get
            {
                return Fenmelor.Util.NetUtils.ConvertCStringToManaged((ATL.CStringW*)((nint)NativeObject + 8));
            }
        }

        /// <summary>
        /// When bit 0 of the flag byte at offset 104 is clear, the getter returns null. When it is
        /// set, the getter converts the value at offset 140.
        /// </summary>
        public virtual unsafe System.Nullable<System.Drawing.Color> BackColor
        {
            get
            {
                if ((byte)(*(byte*)((nint)NativeObject + 104) & 1) != 0)
                {
                    return Fenmelor.Util.NetUtils.ConvertColor((uint)(*(int*)((nint)NativeObject + 140)));
                }
                System.Nullable<System.Drawing.Color> noColor;
                noColor = default(System.Nullable<System.Drawing.Color>);
                return noColor;
            }
            set
            {
                global::CBildsirm* defaultBackColor;
                // Setting a color while bit 0 is clear also turns the flag on and fills the
                // foreground at offset 136 from the default at Module1.pBildsirm offset 292.
                // ForeColor then reports that default instead of null.
                if (value.HasValue)
                {
                    global::CBildsirm* defaultForeColor;
                    System.Drawing.Color color = value.Value;
                    *(int*)((nint)NativeObject + 140) = (int)Fenmelor.Util.NetUtils.ConvertColor(color);
                    if ((byte)(*(byte*)((nint)NativeObject + 104) & 1) == 0)
                    {
                        nint flags = (nint)NativeObject + 104;
                        *(sbyte*)flags = (sbyte)(*(byte*)flags | 1);
                        defaultForeColor = (global::CBildsirm*)((nint)global::Module1.pBildsirm + 292);
                        *(int*)((nint)NativeObject + 136) = *(int*)defaultForeColor;
                    }
                }
                else
                {
                    // Clearing resets offset 140 to the default at pBildsirm offset 296. Bit 0 is
                    // cleared only if the foreground also equals its default. Example: with a
                    // custom foreground the flag stays set, and BackColor then returns the
                    // converted default instead of null.
                    defaultBackColor = (global::CBildsirm*)((nint)global::Module1.pBildsirm + 296);
                    *(int*)((nint)NativeObject + 140) = *(int*)defaultBackColor;
                    if (*(int*)((nint)NativeObject + 136) == *(int*)((nint)global::Module1.pBildsirm + 292))
                    {
                        nint flags = (nint)NativeObject + 104;
                        *(sbyte*)flags = (sbyte)(*(byte*)flags & 254);
                    }
                }
                return;
            }
        }

        /// <summary>
        /// Mirror of BackColor with the roles swapped. The foreground lives at offset 136, and the
        /// same bit 0 decides whether either color is reported.
        /// </summary>
        public virtual unsafe System.Nullable<System.Drawing.Color> ForeColor
        {
            get
            {
                if ((byte)(*(byte*)((nint)NativeObject + 104) & 1) != 0)
                {
                    return Fenmelor.Util.NetUtils.ConvertColor((uint)(*(int*)((nint)NativeObject + 136)));
                }
                System.Nullable<System.Drawing.Color> noColor;
                noColor = default(System.Nullable<System.Drawing.Color>);
                return noColor;
            }
            set
            {
                global::CBildsirm* defaultForeColor;
                if (value.HasValue)
                {
                    global::CBildsirm* defaultBackColor;
                    System.Drawing.Color color = value.Value;
                    *(int*)((nint)NativeObject + 136) = (int)Fenmelor.Util.NetUtils.ConvertColor(color);
                    if ((byte)(*(byte*)((nint)NativeObject + 104) & 1) == 0)
                    {
                        nint flags = (nint)NativeObject + 104;
                        *(sbyte*)flags = (sbyte)(*(byte*)flags | 1);
                        defaultBackColor = (global::CBildsirm*)((nint)global::Module1.pBildsirm + 296);
                        *(int*)((nint)NativeObject + 140) = *(int*)defaultBackColor;
                    }
                }
                else
                {
                    // Resetting writes the default from offset 292 and drops bit 0 only when the
                    // background at 140 still holds the default at offset 296. 254 is the mask
                    // that clears bit 0 alone.
                    defaultForeColor = (global::CBildsirm*)((nint)global::Module1.pBildsirm + 292);
                    *(int*)((nint)NativeObject + 136) = *(int*)defaultForeColor;
                    if (*(int*)((nint)NativeObject + 140) == *(int*)((nint)global::Module1.pBildsirm + 296))
                    {
                        nint flags = (nint)NativeObject + 104;
                        *(sbyte*)flags = (sbyte)(*(byte*)flags & 254);
                    }
                }
                return;
            }
        }

        /// <summary>
        /// Reads the signed byte at offset 144, converts it to a char and passes it to
        /// Module1.GetElementDaten with 0. The pointer 4 bytes past that result and this record,
        /// viewed as a CElement, go to Module1.wrz, whose int result is the key.
        /// </summary>
        public virtual unsafe int SortKey
        {
            get
            {
                return global::Module1.wrz((global::NativeFormat*)((nint)global::Module1.GetElementDaten((char)(*(sbyte*)((nint)NativeObject + 144)), 0) + 4), (global::CElement*)NativeObject);
            }
        }

        public virtual unsafe bool Printable
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                // True when bit 3 of the flag byte is clear: the byte is inverted, shifted right
                // by 3 and masked. Example: flags 25 (binary 00011001) invert to 230, shift to 28
                // and mask to 0, so the element is not printable.
                return (byte)((byte)~*(byte*)((nint)NativeObject + 104) >>> 3 & 1) != 0;
            }
        }

        public virtual unsafe bool Marked
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                // True when bit 4 is set. Example: flags 25 AND 16 gives 16, and 16 shifted right
                // by 4 gives 1, so it is marked.
                return (byte)(*(byte*)((nint)NativeObject + 104) & 16) >>> 4 != 0;
            }
        }

        private int m_hashCode = -1;
        /// <summary>
        /// Passes 0 as the auto-delete flag, so by default the wrapper does not delete the native
        /// student.
        /// </summary>
        public unsafe StudentElement(global::CStudent* pElement, int DatenArt)
            : base(pElement, 0, DatenArt)
        {
            return;
        }

        public override string ToString()
        {
            // Formats as Name followed by LongName in parentheses, for example "7a01 (Example
            // Name)".
            return string.Format("{0} ({1})", (object)Name, (object)LongName);
        }

    }

    /// <summary>
    /// Timetabling view of a student. It adds the class lookup and a validity flag, and replaces
    /// address equality with name equality.
    /// </summary>
    public class TTStudentWrapper : Fenmelor.MFC.DataModel.StudentElement, Fenmelor.Model.Timetabling.ITTStudent
    {
        public unsafe TTStudentWrapper(global::CStudent* pStudent, int DatenArt)
            : base(pStudent, DatenArt)
        {
            return;
        }

        public virtual unsafe Fenmelor.Model.Timetabling.ITTClass Class
        {
            get
            {
                // The int at offset 5408 refers to the student's class. Zero yields null;
                // otherwise Module1.xcu resolves it with this wrapper's data kind.
                if (*(int*)((nint)NativeObject + 5408) != 0)
                {
                    return global::Module1.xcu(*(int*)((nint)NativeObject + 5408), DatenArt);
                }
                return null;
            }
        }

        public virtual bool Valid
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                // Forwards to the base IsValid, so it is false after deletion or once the
                // data-source token has gone inactive or changed.
                return (byte)(base.IsValid() ? 1 : 0) != 0;
            }
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public override bool Equals(object obj)
        {
            Fenmelor.Model.Timetabling.ITTStudent other = obj as Fenmelor.Model.Timetabling.ITTStudent;
            // Timetable students compare equal by Name alone, using a case-sensitive ordinal
            // string comparison. Two different native records with the same name are equal, and
            // GetHashCode is name-based to match.
            if ((object)other != null && ((Fenmelor.Model.Administration.IElement)other).Name.Equals(Name))
            {
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            return Name.GetHashCode();
        }

    }

    /// <summary>
    /// Administration view of a student, implementing both student interfaces. Its Equals and
    /// GetHashCode go by Name, like the timetabling wrapper, but compare only against
    /// administration IStudent objects.
    /// </summary>
    public class StudentWrapper : Fenmelor.MFC.DataModel.StudentElement, Fenmelor.Model.Administration.IStudent, Fenmelor.DataModel.IStudent
    {
        public unsafe StudentWrapper(global::CStudent* pStudent, int DatenArt)
            : base(pStudent, DatenArt)
        {
            return;
        }

        /// <summary>
        /// Gets the wrapper from the StudentWrapperStore instance, passing 1 alongside the pointer,
        /// then sets its Context to the given context before returning it.
        /// </summary>
        public static unsafe StudentWrapper CreateStudent(global::CStudent* pStudent, Fenmelor.DataModel.IObjectContext pContext)
        {
            StudentWrapper student = Fenmelor.Util.StudentWrapperStore.GetInstance().GetWrapper(pStudent, 1);
            student.Context = pContext;
            return student;
        }

        /// <summary>
        /// The explicit DataModel interface looks up the class with FindElement. It uses type
        /// letter 'K', the record's m_iKlasse field and CEnvironmentService.MainDatenArt rather
        /// than this wrapper's DatenArt, then wraps the CKla result through DataUtil.GetWrapper.
        /// </summary>
        unsafe Fenmelor.DataModel.IClass Fenmelor.DataModel.IStudent.Class => Fenmelor.Util.DataUtil.GetWrapper((global::CKla*)global::Module1.FindElement('K', NativeObject->m_iKlasse, Fenmelor.MFC.Services.CEnvironmentService.MainDatenArt));

        public virtual bool Valid
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                return (byte)(base.IsValid() ? 1 : 0) != 0;
            }
        }

        /// <summary>
        /// Reads the same offset-5408 int as the timetabling wrapper but calls Module1.xcv with 0
        /// and has no zero check, so a value of zero is also passed to xcv.
        /// </summary>
        public virtual unsafe Fenmelor.Model.Administration.IClass Class
        {
            get
            {
                return global::Module1.xcv(*(int*)((nint)NativeObject + 5408), 0);
            }
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public override bool Equals(object obj)
        {
            // Uses the same case-sensitive name match as TTStudentWrapper, here applied to
            // administration IStudent objects.
            Fenmelor.Model.Administration.IStudent other = obj as Fenmelor.Model.Administration.IStudent;
            if ((object)other != null && ((Fenmelor.Model.Administration.IElement)other).Name.Equals(Name))
            {
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            return Name.GetHashCode();
        }

    }

}

namespace Fenmelor.Util
{
    public partial class NativeRoomBase : DataModelEntity, Fenmelor.DataModel.INativeWrapper, System.IDisposable
    {
        /// <summary>
        /// Same deletion step as the student base: the CRaum pointer goes to Module1.DeleteObject
        /// and is then nulled.
        /// </summary>
        public unsafe void DeleteObject() { Module1.DeleteObject((CObject*)m_pObject); m_pObject = null; }

        /// <summary>
        /// CRaum record read at fixed offsets by RoomElement. Whether it is deleted on disposal
        /// follows m_bAutoDelete.
        /// </summary>
        private unsafe global::CRaum* m_pObject;
        private int m_bAutoDelete;
        private int m_datenArt;
        private System.Guid m_dataSourceGuid;

        public virtual unsafe nint GetNativeAddress()
        {
            nint address = new System.IntPtr((void*)m_pObject);
            return address;
        }

        /// <summary>
        /// Same checks as the student base: a non-null pointer, then, for data kinds other than
        /// 999, an active token whose Guid still equals the one stored at construction.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public virtual unsafe bool IsValid()
        {
            if (m_pObject == null)
            {
                return false;
            }
            Fenmelor.Model.Administration.IDataSourceToken token;
            int datenArt = m_datenArt;
            if (datenArt != 999)
            {
                token = Fenmelor.MFC.Services.CEnvironmentService.GetDataSourceToken(datenArt);
                if (!((object)token != null && token.Active))
                {
                    return false;
                }
                System.Guid guid = token.Guid;
                if (!guid.Equals(m_dataSourceGuid))
                {
                    return false;
                }
            }
            return true;
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public override unsafe bool Equals(object obj)
        {
            // Matches by native address only; the concrete wrapper type of the other object is not
            // checked.
            Fenmelor.DataModel.INativeWrapper other = obj as Fenmelor.DataModel.INativeWrapper;
            if ((object)other != null)
            {
                System.IntPtr address = other.GetNativeAddress();
                return (byte)((nint)m_pObject == (nint)address.ToPointer() ? 1 : 0) != 0;
            }
            return false;
        }

        public override int GetHashCode()
        {
            // The hash is address-based to match Equals.
            System.IntPtr address = GetNativeAddress();
            return address.GetHashCode();
        }

        /// <summary>
        /// Reassigning the pointer leaves m_dataSourceGuid and AutoDelete unchanged.
        /// </summary>
        public unsafe global::CRaum* NativeObject
        {
            get
            {
                return m_pObject;
            }
            set
            {
                m_pObject = value;
                return;
            }
        }

        public int AutoDelete
        {
            get
            {
                return m_bAutoDelete;
            }
            set
            {
                m_bAutoDelete = value;
                return;
            }
        }

        protected int DatenArt
        {
            get
            {
                return m_datenArt;
            }
        }

        /// <summary>
        /// Deletes the room only when AutoDelete is nonzero, whether called from Dispose() or from
        /// the finalizer.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                if (m_bAutoDelete != 0)
                {
                    DeleteObject();
                }
            }
            else
            {
                if (m_bAutoDelete != 0)
                {
                    DeleteObject();
                }
            }
            return;
        }

        public void Dispose()
        {
            // SuppressFinalize after Dispose(true) stops the finalizer from repeating the deletion
            // step.
            Dispose(true);
            System.GC.SuppressFinalize(this);
            return;
        }

        /// <summary>
        /// Captures the data-source Guid once. Later IsValid calls compare the current token
        /// against this stored value, not against anything read afterwards.
        /// </summary>
        public unsafe NativeRoomBase(global::CRaum* pObject, int bAutoDelete, int DatenArt)
            : base()
        {
            m_pObject = pObject;
            m_bAutoDelete = bAutoDelete;
            m_datenArt = DatenArt;
            Fenmelor.Model.Administration.IDataSourceToken token;
            int datenArt = m_datenArt;
            if (datenArt != 999)
            {
                token = Fenmelor.MFC.Services.CEnvironmentService.GetDataSourceToken(datenArt);
                if ((object)token != null)
                {
                    System.Guid guid = token.Guid;
                    m_dataSourceGuid = guid;
                }
            }
            return;
        }

        ~NativeRoomBase()
        {
            Dispose(false);
            return;
        }
    }
}

namespace Fenmelor.MFC.DataModel
{
    /// <summary>
    /// Room counterpart of StudentElement. It uses the same offsets on the CRaum record: Id 128,
    /// Name 4, LongName 8, flags 104, colors 136 and 140, and type byte 144.
    /// </summary>
    public class RoomElement : Fenmelor.Util.NativeRoomBase, Fenmelor.Model.Administration.IElement
    {
        public virtual unsafe int Id
        {
            get
            {
                return *(int*)((nint)NativeObject + 128);
            }
            set
            {
                *(int*)((nint)NativeObject + 128) = value;
                return;
            }
        }

        [System.Runtime.Serialization.DataMember()]
        public virtual unsafe string Name
        {
            get
            {
                return Fenmelor.Util.NetUtils.ConvertCStringToManaged((ATL.CStringW*)((nint)NativeObject + 4));
            }
        }

        public virtual unsafe string LongName
        {
            get
            {
                return Fenmelor.Util.NetUtils.ConvertCStringToManaged((ATL.CStringW*)((nint)NativeObject + 8));
            }
        }

        public virtual unsafe System.Nullable<System.Drawing.Color> BackColor
        {
            get
            {
                // Example: with flag byte 1, the getter returns the value at offset 140 converted
                // by NetUtils.ConvertColor. With flag byte 0 it returns null, whatever offset 140
                // holds.
                if ((byte)(*(byte*)((nint)NativeObject + 104) & 1) != 0)
                {
                    return Fenmelor.Util.NetUtils.ConvertColor((uint)(*(int*)((nint)NativeObject + 140)));
                }
                System.Nullable<System.Drawing.Color> noColor;
                noColor = default(System.Nullable<System.Drawing.Color>);
                return noColor;
            }
            set
            {
                global::CBildsirm* defaultBackColor;
                if (value.HasValue)
                {
                    global::CBildsirm* defaultForeColor;
                    System.Drawing.Color color = value.Value;
                    *(int*)((nint)NativeObject + 140) = (int)Fenmelor.Util.NetUtils.ConvertColor(color);
                    // Only a set made while bit 0 is clear seeds the foreground with its default.
                    // Later sets leave the foreground untouched.
                    if ((byte)(*(byte*)((nint)NativeObject + 104) & 1) == 0)
                    {
                        nint flags = (nint)NativeObject + 104;
                        *(sbyte*)flags = (sbyte)(*(byte*)flags | 1);
                        defaultForeColor = (global::CBildsirm*)((nint)global::Module1.pBildsirm + 292);
                        *(int*)((nint)NativeObject + 136) = *(int*)defaultForeColor;
                    }
                }
                else
                {
                    defaultBackColor = (global::CBildsirm*)((nint)global::Module1.pBildsirm + 296);
                    *(int*)((nint)NativeObject + 140) = *(int*)defaultBackColor;
                    // The flag is dropped only when both colors are back at their defaults, so a
                    // remaining custom foreground keeps both getters reporting values.
                    if (*(int*)((nint)NativeObject + 136) == *(int*)((nint)global::Module1.pBildsirm + 292))
                    {
                        nint flags = (nint)NativeObject + 104;
                        *(sbyte*)flags = (sbyte)(*(byte*)flags & 254);
                    }
                }
                return;
            }
        }

        public virtual unsafe System.Nullable<System.Drawing.Color> ForeColor
        {
            get
            {
                if ((byte)(*(byte*)((nint)NativeObject + 104) & 1) != 0)
                {
                    return Fenmelor.Util.NetUtils.ConvertColor((uint)(*(int*)((nint)NativeObject + 136)));
                }
                System.Nullable<System.Drawing.Color> noColor;
                noColor = default(System.Nullable<System.Drawing.Color>);
                return noColor;
            }
            set
            {
                global::CBildsirm* defaultForeColor;
                if (value.HasValue)
                {
                    global::CBildsirm* defaultBackColor;
                    System.Drawing.Color color = value.Value;
                    *(int*)((nint)NativeObject + 136) = (int)Fenmelor.Util.NetUtils.ConvertColor(color);
                    // A first custom foreground also seeds offset 140 with the background default
                    // from pBildsirm offset 296 and raises bit 0.
                    if ((byte)(*(byte*)((nint)NativeObject + 104) & 1) == 0)
                    {
                        nint flags = (nint)NativeObject + 104;
                        *(sbyte*)flags = (sbyte)(*(byte*)flags | 1);
                        defaultBackColor = (global::CBildsirm*)((nint)global::Module1.pBildsirm + 296);
                        *(int*)((nint)NativeObject + 140) = *(int*)defaultBackColor;
                    }
                }
                else
                {
                    defaultForeColor = (global::CBildsirm*)((nint)global::Module1.pBildsirm + 292);
                    *(int*)((nint)NativeObject + 136) = *(int*)defaultForeColor;
                    // The flag survives if the background is still custom. In that case ForeColor
                    // keeps returning the converted default rather than null.
                    if (*(int*)((nint)NativeObject + 140) == *(int*)((nint)global::Module1.pBildsirm + 296))
                    {
                        nint flags = (nint)NativeObject + 104;
                        *(sbyte*)flags = (sbyte)(*(byte*)flags & 254);
                    }
                }
                return;
            }
        }

        public virtual unsafe int SortKey
        {
            get
            {
                // Same key computation as the student element, driven by the type byte at offset
                // 144 of the room record.
                return global::Module1.wrz((global::NativeFormat*)((nint)global::Module1.GetElementDaten((char)(*(sbyte*)((nint)NativeObject + 144)), 0) + 4), (global::CElement*)NativeObject);
            }
        }

        public virtual unsafe bool Printable
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                // Example: flags 0 invert to 255, shift to 31 and mask to 1, so a room with no
                // flags set is printable.
                return (byte)((byte)~*(byte*)((nint)NativeObject + 104) >>> 3 & 1) != 0;
            }
        }

        public virtual unsafe bool Marked
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                // Example: flags 16 gives 16 shifted right by 4, which is 1, so the room is
                // marked; flags 15 gives 0, so it is not marked.
                return (byte)(*(byte*)((nint)NativeObject + 104) & 16) >>> 4 != 0;
            }
        }

        private int m_hashCode = -1;
        /// <summary>
        /// Passes 0 as the auto-delete flag to NativeRoomBase, so by default the wrapper does not
        /// delete the native room.
        /// </summary>
        public unsafe RoomElement(global::CRaum* pElement, int DatenArt)
            : base(pElement, 0, DatenArt)
        {
            return;
        }

        public override string ToString()
        {
            // Example output: "R12 (Room 12)" for Name "R12" and LongName "Room 12".
            return string.Format("{0} ({1})", (object)Name, (object)LongName);
        }

    }

    /// <summary>
    /// Timetabling view of a room. It adds departments and a validity flag, and compares by Name.
    /// </summary>
    public class TTRoomWrapper : Fenmelor.MFC.DataModel.RoomElement, Fenmelor.Model.Timetabling.ITTRoom
    {
        public unsafe TTRoomWrapper(global::CRaum* pRoom, int DatenArt)
            : base(pRoom, DatenArt)
        {
            return;
        }

        /// <summary>
        /// Passes the record's m_iAbteilung field and this wrapper's data kind to
        /// Module1.GetDepartments, evaluated on every access.
        /// </summary>
        public virtual unsafe System.Collections.Generic.IEnumerable<Fenmelor.Model.Timetabling.ITTDepartment> Departments => Module1.GetDepartments(NativeObject->m_iAbteilung, DatenArt);

        public virtual bool Valid
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                // Forwards to the base IsValid, including its token and Guid checks.
                return (byte)(base.IsValid() ? 1 : 0) != 0;
            }
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public override bool Equals(object obj)
        {
            Fenmelor.Model.Timetabling.ITTRoom other = obj as Fenmelor.Model.Timetabling.ITTRoom;
            // Rooms compare by Name alone, and GetHashCode uses the Name to match.
            if ((object)other != null && ((Fenmelor.Model.Administration.IElement)other).Name.Equals(Name))
            {
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            return Name.GetHashCode();
        }

    }

    /// <summary>
    /// Administration view of a room. Equality and hashing go by Name among administration IRoom
    /// objects.
    /// </summary>
    public class RoomWrapper : Fenmelor.MFC.DataModel.RoomElement, Fenmelor.Model.Administration.IRoom, Fenmelor.DataModel.IRoom
    {
        public unsafe RoomWrapper(global::CRaum* pRoom, int DatenArt)
            : base(pRoom, DatenArt)
        {
            return;
        }

        /// <summary>
        /// Obtains the wrapper from the RoomWrapperFactory instance with the argument 1, then
        /// assigns the given context before returning it.
        /// </summary>
        public static unsafe RoomWrapper CreateRoom(global::CRaum* pRoom, Fenmelor.DataModel.IObjectContext pContext)
        {
            RoomWrapper room = Fenmelor.Util.RoomWrapperFactory.GetInstance().GetWrapper(pRoom, 1);
            room.Context = pContext;
            return room;
        }

        public virtual bool Valid
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                return (byte)(base.IsValid() ? 1 : 0) != 0;
            }
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public override bool Equals(object obj)
        {
            // Equality is by Name among administration IRoom objects, matching the name-based
            // GetHashCode below.
            Fenmelor.Model.Administration.IRoom other = obj as Fenmelor.Model.Administration.IRoom;
            if ((object)other != null && ((Fenmelor.Model.Administration.IElement)other).Name.Equals(Name))
            {
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            return Name.GetHashCode();
        }

    }

}

namespace Fenmelor.Util
{
    public partial class NativeCorridorBase : Fenmelor.DataModel.INativeWrapper, System.IDisposable
    {
        /// <summary>
        /// Corridor counterpart of the deletion step. The CGang pointer is nulled after
        /// Module1.DeleteObject, so later IsValid calls return false.
        /// </summary>
        public unsafe void DeleteObject() { Module1.DeleteObject((CObject*)m_pObject); m_pObject = null; }

        /// <summary>
        /// CGang record behind CorridorElement, read at the same offsets as the student and room
        /// records.
        /// </summary>
        private unsafe global::CGang* m_pObject;
        private int m_bAutoDelete;
        private int m_datenArt;
        private System.Guid m_dataSourceGuid;

        public virtual unsafe nint GetNativeAddress()
        {
            nint address = new System.IntPtr((void*)m_pObject);
            return address;
        }

        /// <summary>
        /// Validation checks the pointer first, then the token's activity and Guid, unless the data
        /// kind is 999.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public virtual unsafe bool IsValid()
        {
            if (m_pObject == null)
            {
                return false;
            }
            Fenmelor.Model.Administration.IDataSourceToken token;
            int datenArt = m_datenArt;
            if (datenArt != 999)
            {
                token = Fenmelor.MFC.Services.CEnvironmentService.GetDataSourceToken(datenArt);
                if (!((object)token != null && token.Active))
                {
                    return false;
                }
                System.Guid guid = token.Guid;
                if (!guid.Equals(m_dataSourceGuid))
                {
                    return false;
                }
            }
            return true;
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public override unsafe bool Equals(object obj)
        {
            // Only the addresses are compared, so equality follows the native record, not the
            // wrapper instance.
            Fenmelor.DataModel.INativeWrapper other = obj as Fenmelor.DataModel.INativeWrapper;
            if ((object)other != null)
            {
                System.IntPtr address = other.GetNativeAddress();
                return (byte)((nint)m_pObject == (nint)address.ToPointer() ? 1 : 0) != 0;
            }
            return false;
        }

        public override int GetHashCode()
        {
            // The hash comes from the address to match Equals.
            System.IntPtr address = GetNativeAddress();
            return address.GetHashCode();
        }

        /// <summary>
        /// Replacing the pointer does not delete the old object. With AutoDelete nonzero, only the
        /// pointer held at disposal time is deleted.
        /// </summary>
        public unsafe global::CGang* NativeObject
        {
            get
            {
                return m_pObject;
            }
            set
            {
                m_pObject = value;
                return;
            }
        }

        /// <summary>
        /// Read only when Dispose or the finalizer runs.
        /// </summary>
        public int AutoDelete
        {
            get
            {
                return m_bAutoDelete;
            }
            set
            {
                m_bAutoDelete = value;
                return;
            }
        }

        /// <summary>
        /// Gives subclasses the data kind, which the token lookups use.
        /// </summary>
        protected int DatenArt
        {
            get
            {
                return m_datenArt;
            }
        }

        /// <summary>
        /// With AutoDelete zero, as CorridorElement passes, neither path touches the native object.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                if (m_bAutoDelete != 0)
                {
                    DeleteObject();
                }
            }
            else
            {
                if (m_bAutoDelete != 0)
                {
                    DeleteObject();
                }
            }
            return;
        }

        public void Dispose()
        {
            // Suppressing finalization after the explicit call leaves the finalizer with no
            // further work for this wrapper.
            Dispose(true);
            System.GC.SuppressFinalize(this);
            return;
        }

        /// <summary>
        /// Example: built with data kind 999, no token is requested and the stored Guid keeps its
        /// default. IsValid then depends on the pointer alone.
        /// </summary>
        public unsafe NativeCorridorBase(global::CGang* pObject, int bAutoDelete, int DatenArt)
            : base()
        {
            m_pObject = pObject;
            m_bAutoDelete = bAutoDelete;
            m_datenArt = DatenArt;
            Fenmelor.Model.Administration.IDataSourceToken token;
            int datenArt = m_datenArt;
            if (datenArt != 999)
            {
                token = Fenmelor.MFC.Services.CEnvironmentService.GetDataSourceToken(datenArt);
                if ((object)token != null)
                {
                    System.Guid guid = token.Guid;
                    m_dataSourceGuid = guid;
                }
            }
            return;
        }

        /// <summary>
        /// Finalizer path. It deletes the corridor only if AutoDelete is nonzero.
        /// </summary>
        ~NativeCorridorBase()
        {
            Dispose(false);
            return;
        }
    }
}

namespace Fenmelor.MFC.DataModel
{
    /// <summary>
    /// Element view of a corridor record. Its properties read the CGang object at the same fixed
    /// offsets as the student and room elements.
    /// </summary>
    public class CorridorElement : Fenmelor.Util.NativeCorridorBase, Fenmelor.Model.Administration.IElement
    {
        public virtual unsafe int Id
        {
            get
            {
                return *(int*)((nint)NativeObject + 128);
            }
            set
            {
                *(int*)((nint)NativeObject + 128) = value;
                return;
            }
        }

        /// <summary>
        /// Converted from the wide string at offset 4 on each access. TTCorridorWrapper's equality
        /// and hash depend on it.
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public virtual unsafe string Name
        {
            get
            {
                return Fenmelor.Util.NetUtils.ConvertCStringToManaged((ATL.CStringW*)((nint)NativeObject + 4));
            }
        }

        public virtual unsafe string LongName
        {
            get
            {
                return Fenmelor.Util.NetUtils.ConvertCStringToManaged((ATL.CStringW*)((nint)NativeObject + 8));
            }
        }

        /// <summary>
        /// Null unless bit 0 at offset 104 is set; the background color itself sits at offset 140.
        /// </summary>
        public virtual unsafe System.Nullable<System.Drawing.Color> BackColor
        {
            get
            {
                if ((byte)(*(byte*)((nint)NativeObject + 104) & 1) != 0)
                {
                    return Fenmelor.Util.NetUtils.ConvertColor((uint)(*(int*)((nint)NativeObject + 140)));
                }
                System.Nullable<System.Drawing.Color> noColor;
                noColor = default(System.Nullable<System.Drawing.Color>);
                return noColor;
            }
            set
            {
                global::CBildsirm* defaultBackColor;
                // When the flag is off, setting a background also raises it and copies the
                // foreground default from pBildsirm offset 292 into offset 136.
                if (value.HasValue)
                {
                    global::CBildsirm* defaultForeColor;
                    System.Drawing.Color color = value.Value;
                    *(int*)((nint)NativeObject + 140) = (int)Fenmelor.Util.NetUtils.ConvertColor(color);
                    if ((byte)(*(byte*)((nint)NativeObject + 104) & 1) == 0)
                    {
                        nint flags = (nint)NativeObject + 104;
                        *(sbyte*)flags = (sbyte)(*(byte*)flags | 1);
                        defaultForeColor = (global::CBildsirm*)((nint)global::Module1.pBildsirm + 292);
                        *(int*)((nint)NativeObject + 136) = *(int*)defaultForeColor;
                    }
                }
                else
                {
                    // A null value restores the background default and lowers the flag only when
                    // the foreground also holds its default.
                    defaultBackColor = (global::CBildsirm*)((nint)global::Module1.pBildsirm + 296);
                    *(int*)((nint)NativeObject + 140) = *(int*)defaultBackColor;
                    if (*(int*)((nint)NativeObject + 136) == *(int*)((nint)global::Module1.pBildsirm + 292))
                    {
                        nint flags = (nint)NativeObject + 104;
                        *(sbyte*)flags = (sbyte)(*(byte*)flags & 254);
                    }
                }
                return;
            }
        }

        /// <summary>
        /// Reported only while bit 0 is set, from the value at offset 136.
        /// </summary>
        public virtual unsafe System.Nullable<System.Drawing.Color> ForeColor
        {
            get
            {
                if ((byte)(*(byte*)((nint)NativeObject + 104) & 1) != 0)
                {
                    return Fenmelor.Util.NetUtils.ConvertColor((uint)(*(int*)((nint)NativeObject + 136)));
                }
                System.Nullable<System.Drawing.Color> noColor;
                noColor = default(System.Nullable<System.Drawing.Color>);
                return noColor;
            }
            set
            {
                global::CBildsirm* defaultForeColor;
                // When the flag is off, setting a foreground also raises it and copies the
                // background default from pBildsirm offset 296 into offset 140.
                if (value.HasValue)
                {
                    global::CBildsirm* defaultBackColor;
                    System.Drawing.Color color = value.Value;
                    *(int*)((nint)NativeObject + 136) = (int)Fenmelor.Util.NetUtils.ConvertColor(color);
                    if ((byte)(*(byte*)((nint)NativeObject + 104) & 1) == 0)
                    {
                        nint flags = (nint)NativeObject + 104;
                        *(sbyte*)flags = (sbyte)(*(byte*)flags | 1);
                        defaultBackColor = (global::CBildsirm*)((nint)global::Module1.pBildsirm + 296);
                        *(int*)((nint)NativeObject + 140) = *(int*)defaultBackColor;
                    }
                }
                else
                {
                    // A null value restores the foreground default and lowers the flag only when
                    // the background also holds its default.
                    defaultForeColor = (global::CBildsirm*)((nint)global::Module1.pBildsirm + 292);
                    *(int*)((nint)NativeObject + 136) = *(int*)defaultForeColor;
                    if (*(int*)((nint)NativeObject + 140) == *(int*)((nint)global::Module1.pBildsirm + 296))
                    {
                        nint flags = (nint)NativeObject + 104;
                        *(sbyte*)flags = (sbyte)(*(byte*)flags & 254);
                    }
                }
                return;
            }
        }

        /// <summary>
        /// Key from Module1.wrz, fed with the format data found through the corridor's type byte at
        /// offset 144 and the record itself.
        /// </summary>
        public virtual unsafe int SortKey
        {
            get
            {
                return global::Module1.wrz((global::NativeFormat*)((nint)global::Module1.GetElementDaten((char)(*(sbyte*)((nint)NativeObject + 144)), 0) + 4), (global::CElement*)NativeObject);
            }
        }

        public virtual unsafe bool Printable
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                // Example: flags 8 invert to 247, shift to 30 and mask to 0, so a corridor with
                // bit 3 set is not printable.
                return (byte)((byte)~*(byte*)((nint)NativeObject + 104) >>> 3 & 1) != 0;
            }
        }

        public virtual unsafe bool Marked
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                // Example: flags 20 AND 16 gives 16, and shifting by 4 gives 1, so the corridor is
                // marked.
                return (byte)(*(byte*)((nint)NativeObject + 104) & 16) >>> 4 != 0;
            }
        }

        private int m_hashCode = -1;
        /// <summary>
        /// Auto-delete 0 is passed to NativeCorridorBase, so disposing this wrapper leaves the
        /// native corridor in place unless AutoDelete is changed.
        /// </summary>
        public unsafe CorridorElement(global::CGang* pElement, int DatenArt)
            : base(pElement, 0, DatenArt)
        {
            return;
        }

        public override string ToString()
        {
            // Shows Name followed by LongName in parentheses, for example "G1 (Ground floor)".
            return string.Format("{0} ({1})", (object)Name, (object)LongName);
        }

    }

    /// <summary>
    /// Timetabling view of a corridor. Beyond the element properties it adds only Valid and
    /// name-based equality.
    /// </summary>
    public class TTCorridorWrapper : Fenmelor.MFC.DataModel.CorridorElement, Fenmelor.Model.Timetabling.ITTCorridor
    {
        public unsafe TTCorridorWrapper(global::CGang* pKla, int DatenArt)
            : base(pKla, DatenArt)
        {
            return;
        }

        public virtual bool Valid
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                // Forwards to the base IsValid, so it tracks deletion and data-source changes.
                return (byte)(base.IsValid() ? 1 : 0) != 0;
            }
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public override bool Equals(object obj)
        {
            // Corridors compare equal by Name alone among ITTCorridor objects, case-sensitively.
            Fenmelor.Model.Timetabling.ITTCorridor other = obj as Fenmelor.Model.Timetabling.ITTCorridor;
            if ((object)other != null && ((Fenmelor.Model.Administration.IElement)other).Name.Equals(Name))
            {
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            // Name-based, to agree with the Equals override above.
            return Name.GetHashCode();
        }

    }

}
