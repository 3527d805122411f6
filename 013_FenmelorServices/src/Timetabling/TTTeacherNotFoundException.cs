using System;

namespace Fenmelor.Services.Timetabling
{
    /// <summary>
    /// Represents an error, that no Teachers can be found for the current filter
    /// </summary>
    public sealed class TTTeacherNotFoundException : Exception
    {
    }
}
