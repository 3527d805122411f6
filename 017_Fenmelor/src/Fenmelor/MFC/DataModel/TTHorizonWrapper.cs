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
        ITTHorizon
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
                // The id is the byte at offset 41 of the native object, so it ranges from 0 to
                // 255.
                return ((byte*)NativeObject)[41];
            }
        }

        public virtual unsafe string Name => NetUtils.ConvertCStringToManaged(&NativeObject->m_strName);

        public virtual unsafe DateRange DateRange
        {
            get
            {
                // Begin and end dates come from the native period and are converted from the
                // binary date format.
                LocalDate dateFrom = NetUtils.ConvertBinDatIntToLocalDate(Module1.avmb(NativeObject));
                LocalDate dateTo = NetUtils.ConvertBinDatIntToLocalDate(Module1.avma(NativeObject));

                return new DateRange(
                    dateFrom,
                    dateTo);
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
            ITTHorizon horizon = obj as ITTHorizon;

            // Horizons are equal by id. GetHashCode reads the same byte, which keeps the two
            // consistent.
            if (horizon != null && horizon.Id == Id)
                return true;

            return false;
        }

        public override unsafe int GetHashCode()
        {
            return ((byte*)NativeObject)[41];
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
