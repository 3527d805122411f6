/*
 * Wraps a native lesson record as a timetable scheduling unit, translating its packed dates, bit
 * flags and counts into managed values and back. Lessons, Periods and MinutPeriods build new lists
 * of fresh wrappers on every read, so callers should keep the result instead of querying again in
 * loops. Setters for period counts and the time grid write the native field and then call native
 * routines with the changed record. Equality and hash code follow the native number Id.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Fenmelor.FrameworkExtensions.Time;
using Fenmelor.MFC.Services;
using Fenmelor.Model.Administration;
using Fenmelor.Model.Timetabling;
using Fenmelor.Util;
using NodaTime;

namespace Fenmelor.MFC.DataModel
{
    /// <summary>
    /// Represents managed wrapper for the class CLesson.
    /// </summary>
    public class TTSchedulingUnitWrapper :
        DataSourceWrapper,
        ITTSchedulingUnit
    {
        /// <summary>
        /// Kept as decimals so WeeklyPeriods can express and detect half periods.
        /// </summary>
        private decimal m_pointFive;
        private decimal m_zero;

        public unsafe TTSchedulingUnitWrapper(NativeUnit* pUnt, int DatenArt)
            : base(pUnt, 0, DatenArt)
        {
            m_pointFive = 0.5M;
            m_zero = 0M;
        }

        //
        // Properties
        //

        public virtual unsafe int Id
        {
            get
            {
                return NativeObject->m_iNummer;
            }
            set
            {
                // Id is read-only through the wrapper; every assignment throws.
                throw new NotSupportedException(
                    "Changing the scheduling unit ID in the wrapper is not suppoerted.");
            }
        }

        public virtual unsafe DateRange DateRange
        {
            get
            {
                // Starts from the document-wide dates and replaces each end with the lesson's own
                // date when its flag bit is clear: bit 2 governs the begin date, bit 1 the end
                // date.
                LocalDate dateFrom = NetUtils.ConvertBinDatIntToLocalDate(Module1.pDatum->m_dat1);
                LocalDate dateTo = NetUtils.ConvertBinDatIntToLocalDate(Module1.pDatum->m_dat3);

                if ((NativeObject->m_bDateFlags & 2) == 0)
                    dateFrom = NetUtils.ConvertBinDatIntToLocalDate(NativeObject->ZeitRaum.m_zeBegDat);

                if ((NativeObject->m_bDateFlags & 1) == 0)
                    dateTo = NetUtils.ConvertBinDatIntToLocalDate(NativeObject->ZeitRaum.m_zeEndDat);

                return new DateRange(
                    dateFrom,
                    dateTo);
            }
            set
            {
                // The lesson gets its own begin and end date.
                NativeObject->ZeitRaum.m_zeBegDat = NetUtils.ConvertLocalDateToBinDatInt(value.Start);
                NativeObject->ZeitRaum.m_zeEndDat = NetUtils.ConvertLocalDateToBinDatInt(value.End);
                // Clears both inherited-date bits (mask ~3), so the getter then returns the dates
                // just written instead of the document-wide range.
                NativeObject->m_bDateFlags &= unchecked((byte)~3);
            }
        }

        /// <summary>
        /// The lesson's lines.
        /// </summary>
        public virtual unsafe IEnumerable<ITTLesson> Lessons
        {
            get
            {
                var result = new List<ITTLesson>();
                // One TTLessonWrapper per entry of the native line array, created with this
                // wrapper's DatenArt.
                for (int i = 0; i < NativeObject->KoppZeilen.m_nSize; i++)
                    result.Add(new TTLessonWrapper((CKoppZeile*)NativeObject->KoppZeilen[i], DatenArt));
                return result;
            }
        }

        public virtual unsafe ITTHorizon Horizon
        {
            get
            {
                // Null when no native period exists for the stored period number.
                CPeriode* pPeriode = Module1.GetPeriode(NativeObject->m_nPeriode);
                return pPeriode != null ? new TTHorizonWrapper(pPeriode, DatenArt) : null;
            }
        }

        /// <summary>
        /// The lesson's periods are minute periods when the document plans in minutes.
        /// </summary>
        public virtual unsafe IEnumerable<ITTPeriod> Periods
        {
            get
            {
                var result = new List<ITTPeriod>();
                // Yields nothing while the document has minute elements (pMin count non-zero);
                // otherwise one wrapper per slot, stepping through the contiguous CSpStu array.
                for (int i = 0; NativeModule.pMin->nAnzElemente == 0 && i < NativeObject->UntSInd.AnzElemente; i++)
                    result.Add(new TTPeriodWrapper(NativeObject, (CSpStu*)NativeObject->UntSInd.pFirstElement + i, DatenArt));
                return result;
            }
        }

        public virtual unsafe IEnumerable<ITTMinutPeriod> MinutPeriods
        {
            get
            {
                var result = new List<ITTMinutPeriod>();
                // Complements Periods: filled only when minute elements exist, so at most one of
                // the two lists is non-empty.
                for (int i = 0; NativeModule.pMin->nAnzElemente != 0 && i < NativeObject->UntSInd.AnzElemente; i++)
                    result.Add(new TTMinutPeriodWrapper(NativeObject, (CSpStu*)NativeObject->UntSInd.pFirstElement + i, DatenArt));
                return result;
            }
        }

        public virtual unsafe string Text
        {
            get { return NetUtils.ConvertCStringToManaged(&NativeObject->m_strText); }
            set { NetUtils.ConvertManagedToCString(&NativeObject->m_strText, value); }
        }

        public virtual unsafe bool WebUntisExclude
        {
            // Any non-zero byte reads as true; writes store exactly 1 or 0.
            get { return NativeObject->m_bWebUntisExclude != 0; }
            set { NativeObject->m_bWebUntisExclude = (byte)(value ? 1 : 0); }
        }

        public virtual unsafe PeriodDistributionType PeriodDistribution
        {
            get
            {
                // Native values other than 0 and 1 all read as VariableDistributedPeriods.
                switch (NativeObject->m_byDistribution)
                {
                    case 0:
                        return PeriodDistributionType.WeeklyPeriods;
                    case 1:
                        return PeriodDistributionType.YearlyPeriods;
                    default:
                        return PeriodDistributionType.VariableDistributedPeriods;
                }
            }
            set
            {
                // Values outside the three named cases leave the native byte unchanged.
                switch (value)
                {
                    case PeriodDistributionType.WeeklyPeriods:
                        NativeObject->m_byDistribution = 0;
                        break;
                    case PeriodDistributionType.YearlyPeriods:
                        NativeObject->m_byDistribution = 1;
                        break;
                    case PeriodDistributionType.VariableDistributedPeriods:
                        NativeObject->m_byDistribution = 2;
                        break;
                }
            }
        }

        public virtual unsafe ITTDepartment Department
        {
            get
            {
                NativeDepartment* pDepartment = Module1.avnl(NativeObject);

                // Null when the native lookup finds no department for this lesson.
                if (pDepartment != null)
                    return Module1.xcr(pDepartment, DatenArt);

                return null;
            }
            set
            {
                // Null assignments are ignored, so the department cannot be cleared through this
                // setter.
                if (value != null)
                    Module1.xeo(value, false, DatenArt);
            }
        }

        public virtual unsafe decimal WeeklyPeriods
        {
            get
            {
                // Yearly distributions report zero weekly periods, since the shared count field
                // then holds yearly periods.
                if (PeriodDistribution == PeriodDistributionType.YearlyPeriods)
                    return 0M;

                decimal EigeneStunde = NativeObject->m_iPerAnz;

                // Bit 2 of m_bModified marks a half period with the stored count rounded up, so 3
                // stored with the bit set reads as 3 - 1 + 0.5 = 2.5.
                if ((NativeObject->m_bModified & 2) != 0)
                    EigeneStunde = EigeneStunde - 1 + m_pointFive;

                return EigeneStunde;
            }
            set
            {
                // A fractional part of .5 is stored as value + 1 truncated: 2.5 becomes (short)3.5
                // = 3 with the half bit set, which the getter turns back into 2.5. Other values
                // are truncated to short and clear the bit, so 2.3 is stored as 2.
                if (value % 1M == m_pointFive)
                {
                    NativeObject->m_bModified |= 2;
                    NativeObject->m_iPerAnz = (short)(value + 1);
                }
                else
                {
                    NativeObject->m_bModified &= unchecked((byte)-3);
                    NativeObject->m_iPerAnz = (short)value;
                }

                // Runs after both branches, so native code sees the new count and half-period bit
                // together.
                Module1.avnk(NativeObject, 0);
            }
        }

        public virtual unsafe int YearlyPeriods
        {
            get
            {
                // Only yearly distributions expose the stored count; every other distribution
                // reads zero.
                if (PeriodDistribution == PeriodDistributionType.YearlyPeriods)
                    return NativeObject->m_iPerAnz;
                else
                    return 0;
            }
            set
            {
                // Writes the same m_iPerAnz that WeeklyPeriods uses, without touching the
                // half-period bit or the distribution.
                NativeObject->m_iPerAnz = (short)value;

                Module1.avnk(NativeObject, 0);
            }
        }

        public virtual unsafe Color? BackColor
        {
            get
            {
                // Custom colors on a lesson are flagged by bit 0x80 of m_bMiscFlags, not by the
                // bit that lesson tables use.
                return (NativeObject->m_bMiscFlags & 0x80) != 0 ? NetUtils.ConvertColor((uint)NativeObject->m_clrBackColor) : (Color?)null;
            }
            set
            {
                if (value != null)
                {
                    NativeObject->m_clrBackColor = NetUtils.ConvertColor(value.Value);

                    // The first custom back color also sets the fore color to the screen default
                    // before raising the flag.
                    if ((NativeObject->m_bMiscFlags & 0x80) == 0)
                    {
                        NativeObject->m_clrForeColor = Module1.pBildsirm->m_clrDefaultFore;
                        NativeObject->m_bMiscFlags |= 0x80;
                    }
                }
                else
                {
                    NativeObject->m_clrBackColor = Module1.pBildsirm->m_clrDefaultBack;

                    // -129 as a byte is 0x7F, so only bit 0x80 is cleared, and only once the fore
                    // color is back at its default too.
                    if (NativeObject->m_clrForeColor == Module1.pBildsirm->m_clrDefaultFore)
                        NativeObject->m_bMiscFlags &= unchecked((byte)-129);
                }
            }
        }

        public virtual unsafe Color? ForeColor
        {
            get
            {
                return (NativeObject->m_bMiscFlags & 0x80) != 0 ? NetUtils.ConvertColor((uint)NativeObject->m_clrForeColor) : (Color?)null;
            }
            set
            {
                if (value != null)
                {
                    NativeObject->m_clrForeColor = NetUtils.ConvertColor(value.Value);

                    // Mirrors BackColor: the first custom fore color puts the default into the
                    // back color.
                    if ((NativeObject->m_bMiscFlags & 0x80) == 0)
                    {
                        NativeObject->m_clrBackColor = Module1.pBildsirm->m_clrDefaultBack;
                        NativeObject->m_bMiscFlags |= 0x80;
                    }
                }
                else
                {
                    NativeObject->m_clrForeColor = Module1.pBildsirm->m_clrDefaultFore;

                    if (NativeObject->m_clrBackColor == Module1.pBildsirm->m_clrDefaultBack)
                        NativeObject->m_bMiscFlags &= unchecked((byte)-129);
                }
            }
        }

        public virtual unsafe bool Ignored
        {
            get
            {
                // Bit 2 of m_bFlags, shifted down to a boolean.
                return unchecked((byte)(NativeObject->m_bFlags) & 2) >> 1 != 0;
            }
            set
            {
                // Sets bit 2 to the value and keeps the other bits: ((v << 1) ^ flags) & 2
                // isolates whether bit 2 differs, and xoring that into flags flips only that bit;
                // e.g. flags 0x05 with true gives (2 ^ 5) & 2 = 2, then 2 ^ 5 = 0x07.
                NativeObject->m_bFlags =
                    unchecked((byte)((((value ? 1 : 0) << 1) ^ NativeObject->m_bFlags) & 2 ^ NativeObject->m_bFlags));
            }
        }

        public virtual unsafe ITTTimeGrid TimeGrid
        {
            get
            {
                // Resolved through a chain of native lookups starting from this lesson and wrapped
                // with argument 0.
                return Module1.xdq(Module1.avkl(Module1.avnf(NativeObject)), 0);
            }
            set
            {
                // Finds the native time grid behind the managed value and stores its m_iNummer on
                // the lesson through avnj.
                CZeit* pClass = Module1.yeg(value);

                Module1.avnj(NativeObject, pClass->m_iNummer);
            }
        }

        public virtual bool Valid
        {
            get
            {
                return IsValid();
            }
        }

        //
        // Methods
        //

        public override bool Equals(object obj)
        {
            ITTSchedulingUnit unit = obj as ITTSchedulingUnit;

            // Matches any scheduling unit with the same native number, whatever the wrapper
            // instance or pointer.
            if (unit != null)
                return unit.Id.Equals(Id);

            return false;
        }

        public override int GetHashCode()
        {
            // The number itself is the hash, consistent with the Id-based Equals.
            return Id;
        }
    }
}
