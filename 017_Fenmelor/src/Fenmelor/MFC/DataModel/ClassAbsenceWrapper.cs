/*
 * Exposes a native class absence record as an IClassAbsence by reading fields at fixed byte
 * offsets of the wrapped CAbsenz each time a property is read. The base wrapper gets an
 * auto-delete flag of 0, so disposing this object leaves the native record in place. DatenArt is
 * passed on to the class and reason wrappers it creates, and it decides Valid through the base
 * check. Equality and hashing rest only on Id.
 */
using Fenmelor.FrameworkExtensions.Time;
using Fenmelor.Model.Administration;
using Fenmelor.Util;
using ATL;
using NodaTime;
using System.Runtime.InteropServices;

namespace Fenmelor.MFC.DataModel
{
    public class ClassAbsenceWrapper : AbsenceNativeWrapper, IClassAbsence
    {

        public unsafe ClassAbsenceWrapper(CAbsenz* pAbsenz, int DatenArt)
            : base(pAbsenz,0,DatenArt)
        {
        }

        public virtual unsafe int Id
        {
            // Reads the int at byte offset 36, which Equals and GetHashCode use as the identity of
            // the absence.
            get { return *(int*)(((byte*)NativeObject) + 36); }
        }

        public virtual unsafe IClass AbsentClass
        {
            get
            {
                return new ClassWrapper(*(int*)(((byte*)NativeObject) + 60), DatenArt);
            }
        }

        public virtual unsafe IAbsenceReason Reason
        {
            get
            {
                // A zero at offset 56 means no reason is set, so callers get null rather than a
                // wrapper built around 0.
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
                // Start and end are decoded from the date structures at offsets 72 and 84.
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
            IClassAbsence obj2 = obj as IClassAbsence;
            // Any IClassAbsence with the same Id counts as equal, whatever its concrete type;
            // GetHashCode returning Id keeps hashing consistent with this.
            if ((obj2 != null) && (obj2.Id == Id))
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
