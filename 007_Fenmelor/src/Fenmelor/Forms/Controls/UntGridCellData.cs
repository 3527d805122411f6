 using System;

namespace Fenmelor.Forms.Controls
{
   /// <summary>
   /// Data shown in cell of the matrix table. 
   /// </summary>
   public class UntGridCellData : IComparable<UntGridCellData> {

       #region #### Internal Properties ######################################################

       /// <summary>
       /// Gets the Lesson.
       /// </summary>
       /// <value>
       /// The Lesson.
       /// </value>
       public DataModel.ILesson Lesson { get; private set; }

       #endregion

       #region ## Constructor(s) #############################################################

       /// <summary>
       /// Initializes a new instance of the UntGridCellData class.
       /// </summary>
       public UntGridCellData(DataModel.ILesson lesson) {
           // The lesson is stored as given; ToString needs a non-null lesson.
           Lesson = lesson;
       }

       #endregion

       #region #### ToString ########################################################

       /// <summary>
       /// Returns a <see cref="string"/> that represents the current <see cref="object"/>.
       /// </summary>
       /// <returns>
       /// A <see cref="string"/> that represents the current <see cref="object"/>.
       /// </returns>
       public override string ToString() {
           // Shows the lesson Id and its weekly periods separated by a space; for example, Id 12
           // with 3 periods shows "12 3".
           return Lesson.Id + " " + Lesson.WeeklyPeriods;
       }

       #endregion

       #region #### IComparable members ############################################################################

       /// <summary>
       /// Compares the current instance with another object of the same type. This comparison does nothing
       /// and simply returns 0, indicating that object are equal as far this comparison is concerned.
       /// </summary>
       /// <param name="data">
       /// An object to compare with this instance.
       /// </param>
       /// <returns>
       /// A 32-bit signed integer that indicates the relative order of the comparands.
       /// </returns>
       public int CompareTo(UntGridCellData data) {
           // Every instance compares equal, so sorting leaves no defined order between these
           // cells.
           return 0;
       }

       #endregion
   }
}
