/*
 * Enumerates the three lesson-matrix grids and the element types their axes show.
 */
namespace Fenmelor.Forms.Controls
{
    public enum LessonMatrixGridTypeEnum
    {
        Matrix = 0,
        Lesson,
        Coupling
    }

    public enum LessonMatrixDataTypeEnum
    {
        Teachers = 0,
        Classes,
        Subjects,
        /// <summary>
        /// Undefined, value 3, follows the three real data types.
        /// </summary>
        Undefined
    }
}
