using System;

namespace Fenmelor.Forms.Controls
{
    /// <summary>
    /// Enumeration to determine the display of the item
    /// </summary>
    public enum CooleComboBoxDisplayNameEnum
    {
        /// <summary>
        /// Selects which item name is shown: short, long or both.
        /// </summary>
        ShortName = 0,
        LongName,
        ShortAndLongName
    }

    /// <summary>
    /// Part of the combo box a point falls on.
    /// </summary>
    public enum CooleComboBoxHitTestEnum
    {
        DropDownButton = 0,
        TextBox,
        Nowhere
    }

    /// <summary>
    /// Enumeration for all types that can be used in the coole combo box
    /// </summary>
    public enum CooleComboBoxItemTypeEnum
    {
        /// <summary>
        /// Kind of object behind a combo box item, as reported by TypeKey.
        /// </summary>
        TypeBlank = 0,
        TypeClass,
        TypeTeacher,
        TypeSubject,
        TypeStudentGroup,
        TypeRoom,
        TypeRoomGroup,
        TypeStudent,
        TypeLesson,
        TypeLessonTimeScheme,
        TypeLessonSequence,
        TypeCorridor,
        TypeDepartment,
        TypeLessonGroup,
        TypeAbsenceReason,
        TypeDescription,
        TypeReductionReason,
        TypeTimetableElementFilter,
        TypeTeacherGroup,
        TypeString
    }

    /// <summary>
    /// How several selected items are combined when filtering.
    /// </summary>
    public enum CooleComboBoxMultiSelectionLogic
    {
        And = 0,
        Or
    }

    public enum CooleComboBoxSelectionModeEnum
    {
        Single,
        Multiple
    }
}
