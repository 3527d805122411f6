/*
 * Exposes a native teacher absence record as an ITeacherAbsence, reading every property from a
 * fixed byte offset of the wrapped CAbsenz whenever it is accessed. Because the base receives an
 * auto-delete flag of 0, disposal leaves the native record alone. DatenArt is forwarded to the
 * teacher and reason wrappers created here and drives the base validity check. Id alone determines
 * equality and the hash code.
 */
using Fenmelor.FrameworkExtensions.Time;
using Fenmelor.Model.Administration;
using Fenmelor.Util;
using ATL;
using NodaTime;
using System.Runtime.InteropServices;

namespace Fenmelor.MFC.DataModel
{
    public class TeacherAbsenceWrapper : AbsenceNativeWrapper, ITeacherAbsence
    {

        public unsafe TeacherAbsenceWrapper(CAbsenz* pAbsenz, int DatenArt)
            : base(pAbsenz,0,DatenArt)
        {
        }

        public virtual unsafe int Id
        {
            // Offset 36 holds the int identity that Equals and GetHashCode depend on.
            get { return *(int*)(((byte*)NativeObject) + 36); }
        }

        public virtual unsafe ITeacher AbsentTeacher
        {
            get
            {
                return new TeacherWrapper(*(int*)(((byte*)NativeObject) + 60), DatenArt);
            }
        }

        public virtual unsafe IAbsenceReason Reason
        {
            get
            {
                // An offset-56 value of 0 means the absence has no reason, so null is returned
                // rather than a wrapper for 0.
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
                // Start and end come from the date structures at offsets 72 and 84 respectively.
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
            ITeacherAbsence obj2 = obj as ITeacherAbsence;
            // Any ITeacherAbsence with a matching Id is equal, regardless of wrapper type, and
            // GetHashCode returns Id so hashed collections agree with this.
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
