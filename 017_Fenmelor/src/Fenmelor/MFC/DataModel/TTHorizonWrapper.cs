/*
 * Wraps a native CPeriode as a timetable horizon, reading its name and date span from native
 * memory and deriving start and end times from that span. Identity is the byte at offset 41 of the
 * native object: Id, GetHashCode and Equals all use it, so wrappers over different pointers with
 * the same byte are equal. Entities filters the schedulable factories of Context down to entities
 * whose Horizon equals this one, so Context must be set before Entities is enumerated. Validity
 * and disposal come from PeriodWrapper.
 */
using Fenmelor.FrameworkExtensions.Time;
using Fenmelor.Model.Administration;
using Fenmelor.Model.Timetabling;
using Fenmelor.Util;
using NodaTime;

namespace Fenmelor.MFC.DataModel
{
    /// <summary>
    /// Represents managed wrapper for the class CPeriode.
    /// </summary>
    public partial class TTHorizonWrapper :
        PeriodWrapper,
        ITTHorizon,
        Fenmelor.DataModel.ITTHorizon
    {
        private int m_documentCount;

        //
        // CONSTRUCTOR
        //

        public unsafe TTHorizonWrapper(CPeriode* pPeriode, int DatenArt)
            : base(pPeriode, 0, DatenArt)
        {
        }

        //
        // Properties
        //

        public virtual unsafe int Id
        {
            get
            {
                // Read raw as one byte, so the Id ranges from 0 to 255.
                return ((byte*)NativeObject)[41];
            }
        }

        public virtual unsafe string Name => NetUtils.ConvertCStringToManaged(&NativeObject->m_strName);

        public virtual unsafe DateRange DateRange
        {
            get
            {
                // Both ends come from native helpers as packed binary date integers and are
                // converted to NodaTime dates.
                LocalDate dateFrom = NetUtils.ConvertBinDatIntToLocalDate(Module1.avmb(NativeObject));
                LocalDate dateTo = NetUtils.ConvertBinDatIntToLocalDate(Module1.avma(NativeObject));

                return new DateRange(
                    dateFrom,
                    dateTo);
            }
        }

        public virtual Fenmelor.DataModel.IObjectContext Context { get; set; }

        public virtual Fenmelor.DataModel.ITTHorizon GlobalHorizon => GlobalHorizonWrapper.Instance;

        /// <summary>
        /// The LocalDate carries no zone, so this is midnight of the start date with an unspecified
        /// DateTime kind.
        /// </summary>
        public virtual System.DateTime StartTime => DateRange.Start.ToDateTimeUnspecified();

        public virtual System.DateTime EndTime => DateRange.End.ToDateTimeUnspecified();

        /// <summary>
        /// The entities of the horizon in its object context: its lessons.
        /// </summary>
        public virtual System.Collections.Generic.IEnumerable<Fenmelor.DataModel.ITTEntity> Entities => System.Linq.Enumerable.Where(System.Linq.Enumerable.OfType<Fenmelor.DataModel.ITTEntity>(Context.SchedulableFactories), entity => Equals(entity.Horizon));

        /// <summary>
        /// Deletes the horizon with its lessons.
        /// </summary>
        public virtual unsafe void DestroyNative()
        {
            // Frees the native period through Module1.DeletePeriode.
            Module1.DeletePeriode(NativeObject);
        }

        public virtual bool Valid
        {
            get
            {
                // Holds only while the pointer is non-null and its data source is still active and
                // unchanged.
                return IsValid();
            }
        }

        //
        // Methods
        //

        public override bool Equals(object obj)
        {
            ITTHorizon horizon = obj as ITTHorizon;

            // Any ITTHorizon with the same Id matches, whatever its wrapper type or pointer.
            if (horizon != null && horizon.Id == Id)
                return true;

            return false;
        }

        public override unsafe int GetHashCode()
        {
            // Uses the same byte as Id, keeping GetHashCode consistent with Equals.
            return ((byte*)NativeObject)[41];
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
