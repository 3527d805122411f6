/*
 * Defines two enums for combo boxes: item types numbered 0 to 16 with blank first, and whether
 * names show short, long or both. The explicit numbers fix each type's integer value.
 */
using System.Windows.Forms;
using Fenmelor.DataModel;

namespace Fenmelor.Forms.Controls
{
  public enum ComboBoxItemTypeKeys
  {
    TypeBlank = 00,
    TypeClass = 01,
    TypeTeacher = 02,
    TypeSubject = 03,
    TypeRoom = 04,
    TypeRoomGroup = 05,
    TypeStudent = 06,
    TypeLesson = 07,
    TypeLessonTimeScheme = 08,
    TypeLessonSequence = 09,
    TypeCorridor = 10,
    TypeDepartment = 11,
    TypeLessonGroup = 12,
    TypeAbsenceReason = 13,
    TypeDescription = 14,
    TypeReductionReason = 15,
    TypeTimetableElementFilter = 16
  }
  
  public enum DisplayNameOptions
  {
    ShortName,
    LongName,
    ShortAndLongName
  }
}
