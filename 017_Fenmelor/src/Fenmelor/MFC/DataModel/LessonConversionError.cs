using System;
using Fenmelor.Model.Timetabling;
using Fenmelor.MFC.DataModel;

namespace Fenmelor.MFC.DataModel
{
    /// <summary>
    /// Implements exception.
    /// </summary>
    internal class LessonConversionError : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LessonConversionError"/> class.
        /// </summary>
        /// <param name="msg">The message.</param>
        public LessonConversionError(string msg)
            : base(msg)
        {
        }
    }
}
