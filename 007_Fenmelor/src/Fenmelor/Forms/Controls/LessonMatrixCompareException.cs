/*
 * Exception type with no message or data of its own, recognised only by its type.
 */
using System;

namespace Fenmelor.Forms.Controls
{
    public class LessonMatrixCompareException: Exception
    {
        public LessonMatrixCompareException()
        {
        }
    }
}
