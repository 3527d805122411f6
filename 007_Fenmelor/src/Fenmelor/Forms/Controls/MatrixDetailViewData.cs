using System;

namespace Fenmelor.Forms.Controls
{
   /// <summary>
   /// Data shown in cell of the matrix table. 
   /// </summary>
   public class MatrixDetailViewData : IComparable<MatrixDetailViewData> {

       #region #### Internal Properties ######################################################

       /// <summary>
       /// Gets the Lessons.
       /// </summary>
       /// <value>
       /// The Lessons.
       /// </value>
       public DataModel.ILesson[] Lessons { get; private set; }

       #endregion

       #region #### Constructor(s) #############################################################

       /// <summary>
       /// Initializes a new instance of the MatrixDetailViewData class.
       /// </summary>
       /// <param name="lessons">
       /// The lessons.
       /// </param>
       public MatrixDetailViewData(DataModel.ILesson[] lessons) {
           // The array reference is stored as given, so changes to the caller's array show through
           // Lessons.
           Lessons = lessons;
       }

       #endregion

       #region #### IComparable members #########################################################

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
       public int CompareTo(MatrixDetailViewData data) {
           // Always returns 0, so all instances count as equal when sorted.
           return 0;
       }

       #endregion
   }
}
