using Fenmelor.Model.Administration;

namespace Fenmelor.MFC.DataModel
{
    /// <summary>
    /// Marker implementation of IStudentDao with no members of its own.
    /// </summary>
    public class StudentWrapperDao : IStudentDao
    {
    }
}
