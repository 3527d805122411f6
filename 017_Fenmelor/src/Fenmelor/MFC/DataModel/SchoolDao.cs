using Fenmelor.MFC.DataModel;
using Fenmelor.Model;
using Fenmelor.Model.Administration;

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
    }
}
