/*
 * Wraps a native timetable line as an ITTLesson, reading and writing fields at fixed offsets of
 * the record and wrapping the records it points to in further wrappers for the same DatenArt. Four
 * boolean flags are not separate fields but characters inside the statistical-code string at
 * offset 104, tested and changed through IsStatistikKzSet and SetStatistikKz. The lesson value is
 * kept natively as an integer scaled by 100000 and turned into an IValue whose unit follows the
 * value operator. Equality is by native pointer and the hash is the Id.
 */
namespace Fenmelor.MFC.DataModel
{
    using ATL;
    using Fenmelor.FrameworkExtensions;
    using Fenmelor.FrameworkExtensions.Accounting;
    using Fenmelor.FrameworkExtensions.Time;
    using Fenmelor.Model.Administration;
    using Fenmelor.Lingua;
    using Fenmelor.Model.Timetabling;
    using Fenmelor.Util;
    using NodaTime;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.InteropServices;
    using Fenmelor.MFC.Services;

    public unsafe partial class TTLessonWrapper : NativeObjectBase, ITTLesson
    {
        private int m_datenArt;

        public TTLessonWrapper(CKoppZeile* pKoppZeile, int DatenArt)
            : base(pKoppZeile, 0, DatenArt)
        {
            m_datenArt = DatenArt;
        }

        /// <summary>
        /// Ratio and multiplier values are plain factors and get the dimensionless ValueUnit.One;
        /// NotSet and any other operator fall back to the global unit. Value divides m_lFaktor by
        /// 100000, so 150000 becomes 1.5 in the chosen unit.
        /// </summary>
        private IValueUnit UnitForOperator(ValueOperator op)
        {
            switch (op)
            {
                case ValueOperator.NotSet:
                    return NetUtils.GetGlobalValueUnit(false);
                case ValueOperator.Ratio:
                case ValueOperator.Multiplier:
                    return ValueUnit.One;
            }
            return NetUtils.GetGlobalValueUnit(false);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        private bool IsStatistikKzSet([MarshalAs(UnmanagedType.U2)] char kz)
        {
            int num;
            // A non-negative result from Module1.avmo means kz occurs in the statistical-code
            // string that StatisticalCode returns; a negative one means it is absent.
            num = Module1.avmo((CStringW*)((IntPtr)this.NativeObject + 104), kz, 0);
            bool flag = (byte)((num < 0) ? 0 : 1) != 0;
            return flag;
        }

        private void SetStatistikKz([MarshalAs(UnmanagedType.U2)] char kz, [MarshalAs(UnmanagedType.U1)] bool value)
        {
            int num;
            num = Module1.avmo((CStringW*)((IntPtr)this.NativeObject + 104), kz, 0);
            // Only two cases act: a present character with value false goes to Module1.avmk, and
            // value true goes to Module1.aveh but only while WebUntisExclude is not set. An absent
            // character with value false changes nothing, and value true on an excluded lesson is
            // dropped without notice.
            if ((byte)((num < 0) ? 0 : 1) != 0 && !value)
            {
                Module1.avmk((CStringW*)((IntPtr)this.NativeObject + 104), kz);
            }
            else
            {
                if (!this.WebUntisExclude && value)
                {
                    Module1.aveh((CStringW*)((IntPtr)this.NativeObject + 104), kz);
                }
            }
        }

        public virtual bool Valid
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return base.IsValid();
            }
        }

        public virtual int Id
        {
            get
            {
                return *((int*)this.NativeObject + 38);
            }
            set
            {
                *((int*)this.NativeObject + 38) = value;
            }
        }

        public virtual ITTSchedulingUnit SchedulingUnit
        {
            get
            {
                // The int at offset 116 holds the line's unit record; Module1.xde turns it into a
                // wrapper for this DatenArt.
                return Module1.xde(*(int*)((IntPtr)this.NativeObject + 116), this.DatenArt);
            }
            // The target unit is looked up by value.Id under CEnvironmentService.MainDatenArt, not
            // this wrapper's DatenArt. Removal must come before Einheit is reassigned, because it
            // finds the old unit's list through Einheit; a null value fails on value.Id before
            // anything changes.
            set
            {
                // The line moves to the end of the other lesson's lines.
                CUnt* pUnt = Module1.avcc(Module1.pUntDat, value.Id, CEnvironmentService.MainDatenArt);
                Module1.RemoveAt(&this.NativeObject->Einheit->KoppZeilen, Module1.IndexOf(&this.NativeObject->Einheit->KoppZeilen, this.NativeObject));
                Module1.auzy(&pUnt->KoppZeilen, pUnt->KoppZeilen.m_nSize, this.NativeObject);
                this.NativeObject->Einheit = pUnt;
            }
        }

        /// <summary>
        /// The horizon of the line's lesson.
        /// </summary>
        public virtual ITTHorizon Horizon => this.SchedulingUnit.Horizon;

        /// <summary>
        /// The lesson's dates within its horizon.
        /// </summary>
        public virtual DateRange ValidDateRange
        {
            get
            {
                DateRange range = new DateRange(this.SchedulingUnit.DateRange);
                // Restrict is applied to the newly constructed DateRange, and both ranges are
                // reached through SchedulingUnit.
                range.Restrict(this.Horizon.DateRange);
                return range;
            }
        }

        /// <summary>
        /// Each entry of m_arKlassen is wrapped as a TTClassWrapper with this DatenArt, with 'K'
        /// passed to NativeElementList.Wrap.
        /// </summary>
        public virtual IEnumerable<ITTClass> Classes => NativeElementList.Wrap(&this.NativeObject->m_arKlassen, 'K', p => (ITTClass)new TTClassWrapper((ClassRecord*)p, this.DatenArt));

        /// <summary>
        /// A zero m_pGruppe means no date scheme and yields null; otherwise each read creates a new
        /// wrapper over the group record.
        /// </summary>
        public virtual ITTLessonDateScheme LessonDateScheme => this.NativeObject->m_pGruppe == 0 ? null : new TTLessonDateSchemeWrapper((NativeGroup*)this.NativeObject->m_pGruppe, this.DatenArt);

        public virtual IEnumerable<ITTRoomRequirement> RoomRequirements
        {
            get
            {
                // A new list is built on every read, one wrapper per m_arURaeume entry in array
                // order, each given this lesson as owner; no entries give an empty list.
                var result = new List<ITTRoomRequirement>();
                for (int i = 0; i < this.NativeObject->m_arURaeume.m_nSize; i++)
                {
                    result.Add(new TTRoomRequirementWrapper(this, (CURaum*)this.NativeObject->m_arURaeume[i], this.DatenArt));
                }
                return result;
            }
        }

        public virtual ValueOperator ValueOperator
        {
            // Stored in a single byte, so the setter keeps only the low 8 bits of the enum value.
            get { return (ValueOperator)this.NativeObject->m_byWertOperator; }
            set { this.NativeObject->m_byWertOperator = (byte)value; }
        }

        /// <summary>
        /// The value entered for the lesson (a fixed value or a factor, after its operator).
        /// </summary>
        public virtual IValue Value => FrameworkExtensions.Accounting.Value.Fixed(this.NativeObject->m_lFaktor / 100000m, UnitForOperator(this.ValueOperator), LingNet.Instance.Txt(0x2b31, 2));

        public virtual int PupilsIntersex
        {
            // Kept natively as a short; the setter truncates values outside that range, as
            // PupilsMale and PupilsFemale do.
            get { return this.NativeObject->m_nSchuelerDivers; }
            set { this.NativeObject->m_nSchuelerDivers = (short)value; }
        }

        public virtual string GegenstandsArt
        {
            get { return NetUtils.ConvertCStringToManaged(&this.NativeObject->m_strGegenstandsArt); }
            set { NetUtils.ConvertManagedToCString(&this.NativeObject->m_strGegenstandsArt, value); }
        }

        /// <summary>
        /// Left out of WebUntis with its whole lesson.
        /// </summary>
        public virtual bool WebUntisExclude => this.SchedulingUnit.WebUntisExclude;

        /// <summary>
        /// Bit 0 of the line's flags: the lesson starts on the official school start.
        /// </summary>
        public virtual LuxembourgAccountingData LuxembourgAccounting
        {
            // Each read builds a new LuxembourgAccountingData, so changing that object has no
            // effect until it is assigned back. The setter keeps the other bits of m_bFlags and
            // sets bit 0 from UseOfficialSchoolStart; null clears it, e.g. flags 0x06 with true
            // become 0x07.
            get { return new LuxembourgAccountingData { UseOfficialSchoolStart = (this.NativeObject->m_bFlags & 1) != 0 }; }
            set { this.NativeObject->m_bFlags = (byte)(this.NativeObject->m_bFlags & ~1 | (value != null && value.UseOfficialSchoolStart ? 1 : 0)); }
        }

        public virtual Lesson Lesson
        {
            get
            {
                int lessonId = 0;
                byte hasLessonValue = 0;
                byte hasLesson = 0;
                // The admin lesson Id sits at offset 168; a negative value, which the setter
                // stores for null, means no admin lesson and trips the assertion before the
                // LessonMemoryDao lookup for this DatenArt.
                lessonId = *(int*)((IntPtr)this.NativeObject + 168);
                if (lessonId < 0)
                {
                    hasLessonValue = 0;
                }
                else
                {
                    hasLessonValue = 1;
                }
                hasLesson = hasLessonValue;
                NetUtils.Assert(hasLesson != 0, "Timetable lesson has no admin lesson.");
                Fenmelor.Model.Administration.LessonMemoryDao dao = LessonMemoryDao.GetDao(this.DatenArt);
                return dao.GetById(lessonId);
            }
            set
            {
                // Null is stored as -1 so the getter reads it as no lesson.
                if (value != null)
                {
                    *(int*)((IntPtr)this.NativeObject + 168) = value.Id;
                }
                else
                {
                    *(int*)((IntPtr)this.NativeObject + 168) = -1;
                }
            }
        }

        public virtual ITTTeacher Teacher
        {
            get
            {
                NativeTeacher* teacher = null;
                // The teacher and subject pointers at offsets 128 and 132 are read as ints; zero
                // yields null, otherwise Module1.xcs or Module1.xdb wraps the record for this
                // DatenArt.
                teacher = (NativeTeacher*)*(int*)((IntPtr)this.NativeObject + 128);
                if (teacher != null)
                {
                    return Module1.xcs(teacher, this.DatenArt);
                }
                return null;
            }
        }

        public virtual ITTSubject Subject
        {
            get
            {
                NativeSubject* subject = null;
                subject = (NativeSubject*)*(int*)((IntPtr)this.NativeObject + 132);
                if (subject != null)
                {
                    return Module1.xdb(subject, this.DatenArt);
                }
                return null;
            }
        }

        public virtual ITTStudentGroup StudentGroup
        {
            get
            {
                CSulergruppe* studentGroup = null;
                // The student group comes from the container at offset 80 through Module1.avmf; a
                // null result yields null.
                studentGroup = Module1.avmf((CSulergruppeContainer*)((IntPtr)this.NativeObject + 80));
                if (studentGroup != null)
                {
                    return Module1.xdd(studentGroup, this.DatenArt);
                }
                return null;
            }
        }

        public virtual string Text1
        {
            get
            {
                // Text1 and Text2 are native wide strings at offsets 72 and 76, converted on each
                // access.
                return NetUtils.ConvertCStringToManaged((CStringW*)((IntPtr)this.NativeObject + 72));
            }
            set
            {
                NetUtils.ConvertManagedToCString((CStringW*)((IntPtr)this.NativeObject + 72), value);
            }
        }

        public virtual string Text2
        {
            get
            {
                return NetUtils.ConvertCStringToManaged((CStringW*)((IntPtr)this.NativeObject + 76));
            }
            set
            {
                NetUtils.ConvertManagedToCString((CStringW*)((IntPtr)this.NativeObject + 76), value);
            }
        }

        public virtual int PupilsMale
        {
            get
            {
                return *((short*)this.NativeObject + 73);
            }
            set
            {
                *((short*)this.NativeObject + 73) = (short)value;
            }
        }

        public virtual int PupilsFemale
        {
            get
            {
                return *((short*)this.NativeObject + 74);
            }
            set
            {
                *((short*)this.NativeObject + 74) = (short)value;
            }
        }

        public virtual string StatisticalCode
        {
            get
            {
                // This string also carries the four flag characters, so its text changes when
                // those flag properties are set.
                return NetUtils.ConvertCStringToManaged((CStringW*)((IntPtr)this.NativeObject + 104));
            }
        }

        public virtual bool WebUntisExcludeCentral
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // Set when '0' occurs in the statistical code; setting true is ignored while
                // WebUntisExclude holds.
                return IsStatistikKzSet('0');
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                SetStatistikKz('0', value);
            }
        }

        public virtual bool WebUntisPerformanceGroup
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // Same scheme with the character 'l'.
                return IsStatistikKzSet('l');
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                SetStatistikKz('l', value);
            }
        }

        public virtual bool WebUntisStudentAbsenceCheck
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // Inverted: the check is on when '#' is absent. Switching it off adds '#' through
                // SetStatistikKz with true, which does nothing on an excluded lesson, while
                // switching it on still removes '#'.
                return (byte)(((!IsStatistikKzSet('#')) ? 1 : 0)) != 0;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                byte flag = 0;
                flag = (byte)((!value) ? 1 : 0);
                SetStatistikKz('#', flag != 0);
            }
        }

        public virtual bool WebUntisTeachingContentEntries
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // Inverted like WebUntisStudentAbsenceCheck, with its own flag character.
                return (byte)(((!IsStatistikKzSet('ﾧ')) ? 1 : 0)) != 0;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                byte flag = 0;
                flag = (byte)((!value) ? 1 : 0);
                SetStatistikKz('ﾧ', flag != 0);
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool Equals(object obj)
        {
            TTLessonWrapper other = null;
            other = obj as TTLessonWrapper;
            if (other == null)
            {
                return false;
            }
            // Equal only when both wrap the same native record; an object that is not a
            // TTLessonWrapper is never equal.
            return (byte)(((byte)((this.NativeObject == other.NativeObject) ? 1 : 0))) != 0;
        }

        public override int GetHashCode()
        {
            // Id is read from the same native record that Equals compares, so equal wrappers share
            // a hash.
            return this.Id;
        }

        public override string ToString()
        {
            object[] itemArray = new object[]
            {
                this.Id,
                this.Subject,
                this.StudentGroup,
                this.Teacher,
                this.Horizon
            };
            // Each part uses its own ToString; a null teacher or subject prints as empty text.
            return string.Format("Id:{0}; S:{1}; SG:{2}; T:{3}; H:{4}", itemArray);
        }
    }
}
