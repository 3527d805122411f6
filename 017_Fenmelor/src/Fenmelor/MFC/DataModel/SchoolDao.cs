using System.Linq;
using Fenmelor.FrameworkExtensions.Time;
using Fenmelor.MFC.DataModel;
using Fenmelor.Model;
using Fenmelor.Model.Administration;
using Fenmelor.Util;
using NodaTime;

namespace Fenmelor.MFC.DataModel
{
    /// <summary>
    /// Represents a data source of the different school years.
    /// </summary>
    /// <seealso cref="Fenmelor.Model.Administration.ISchoolDao" />
    public class SchoolDao : ISchoolDao
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SchoolDao"/> class.
        /// </summary>
        public SchoolDao()
        {
        }

        /// <summary>
        /// The school year of the document, from its first to its last day.
        /// </summary>
        public virtual unsafe SchoolYear GetCurrentSchoolYear()
        {
            return new SchoolYear { DateRange = new DateRange(NetUtils.ConvertBinDatIntToLocalDate(Module1.pDatum->m_dat1), NetUtils.ConvertBinDatIntToLocalDate(Module1.pDatum->m_dat3)) };
        }

        public virtual unsafe LocalDate GetSchoolStartLux()
        {
            return NetUtils.ConvertBinDatIntToLocalDate(Module1.pDatum->m_datSchulbeginnLux);
        }

        public virtual SchoolInfo GetSchoolInfo()
        {
            return new SchoolInfo();
        }

        /// <summary>
        /// The holidays of the document's school year.
        /// </summary>
        public virtual unsafe DateScheme GetHolidays()
        {
            var holidays = new DateScheme();
            for (int i = 0; i < Module1.pDatum->m_arFerien.m_nSize; i++)
            {
                holidays.Add(NetUtils.ConvertDateRange(((CDatumsBereich*)Module1.pDatum->m_arFerien[i])->m_von, ((CDatumsBereich*)Module1.pDatum->m_arFerien[i])->m_bis));
            }
            return holidays;
        }

        /// <summary>
        /// The school year's first day when it is a Monday, else the Monday after it.
        /// </summary>
        public virtual LocalDate GetMondayOfFirstFullWeek()
        {
            LocalDate start = GetCurrentSchoolYear().DateRange.Start;
            return start.DayOfWeek == IsoDayOfWeek.Monday ? start : start.Next(IsoDayOfWeek.Monday);
        }

        /// <summary>
        /// Days after the school days of the week (Monday on) and holidays are off.
        /// </summary>
        public virtual unsafe bool IsDayOffFromSchool(LocalDate date)
        {
            return (int)date.DayOfWeek > Module1.pDatum->m_nSchultage || GetHolidays().Any(range => range.Contains(date));
        }
    }
}
