/*
 * Exposes a native room absence record as an IRoomAbsence, reading each property from a fixed byte
 * offset of the wrapped CAbsenz on every access. The auto-delete flag handed to the base is 0, so
 * this wrapper never deletes the native record. DatenArt flows into the room and reason wrappers
 * it builds and into the base validity check. Identity, equality and hash code all come from the
 * Id field.
 */
using NodaTime;
using Fenmelor.FrameworkExtensions.Time;
using Fenmelor.Model.Administration;
using Fenmelor.Util;
using ATL;
using System.Runtime.InteropServices;

namespace Fenmelor.MFC.DataModel
{
    public class RoomAbsenceWrapper : AbsenceNativeWrapper, IRoomAbsence
    {

        public unsafe RoomAbsenceWrapper(CAbsenz* pAbsenz, int DatenArt)
            : base(pAbsenz,0,DatenArt)
        {
        }

        public virtual unsafe int Id
        {
            // The int at byte offset 36 serves as the absence's identity for Equals and
            // GetHashCode.
            get { return *(int*)(((byte*)NativeObject) + 36); }
        }

        public virtual unsafe IRoom AbsentRoom
        {
            get
            {
                return new RoomWrapper(*(int*)(((byte*)NativeObject) + 60), DatenArt);
            }
        }

        public virtual unsafe IAbsenceReason Reason
        {
            get
            {
                // A zero at offset 56 stands for no reason, and the getter returns null instead of
                // wrapping 0.
                if (*(int*)(((byte*)NativeObject) + 56) == 0)
                {
                    return null;
                }
                return new AbsenceReasonWrapper(*(int*)(((byte*)NativeObject) + 56), DatenArt);
            }
        }

        public virtual unsafe DateTimeRange Time
        {
            get
            {
                // The range is built from two date structures, at offsets 72 for the start and 84
                // for the end.
                LocalDateTime start = NetUtils.ConvertBinDatumToLocalDateTime((CBinDatum*)(((byte*)NativeObject) + 72), Module1.avke(NativeObject, -1));
                LocalDateTime end = NetUtils.ConvertBinDatumToLocalDateTime((CBinDatum*)(((byte*)NativeObject) + 84), Module1.avkd(NativeObject, -1));

                return new DateTimeRange(start, end);
            }
        }

        public virtual unsafe string Text
        {
            get { return NetUtils.ConvertCStringToManaged((CStringW*)(((byte*)NativeObject) + 4)); }
        }

        public virtual bool Valid
        {
            get { return IsValid(); }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool Equals(object obj)
        {         
            IRoomAbsence obj2 = obj as IRoomAbsence;
            // Two room absences are equal when their Ids match, even if they are different wrapper
            // types; the hash is the Id for the same reason.
            if ((obj2 != null) && (obj2.Id == this.Id))
            {
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            return Id;
        }
    }
}
