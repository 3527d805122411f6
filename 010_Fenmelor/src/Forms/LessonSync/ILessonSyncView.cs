using System;
using System.Collections.Generic;
using Fenmelor.Services.Administration.LessonSync;

namespace Fenmelor.Forms.LessonSync
{
    /// <summary>
    /// This is the interface implemented by the windows form (Actually the user control)
    /// </summary>
    public interface ILessonSyncView
    {
        #region Methods

        /// <summary>
        /// Enables the action buttons.
        /// </summary>
        void EnableDifferenceAction(LessonDifference difference);

        /// <summary>
        /// Populates the lesson grid with LessonDifference data.
        /// </summary>
        void PopulateLessonGrid(List<LessonDifference> differences);

        /// <summary>
        /// The controller passes LessonDifference.Id and calls this only when a difference exists
        /// for the lesson.
        /// </summary>
        void SelectLessonDifferenceById(int id);

        /// <summary>
        /// Updates the status of the LessonDifference related to the grid row.
        /// </summary>
        /// <param name="difference">The lesson difference</param>
        void UpdateLessonDifference(LessonDifference difference);

        /// <summary>
        /// Disables the action buttons.
        /// </summary>
        void DisableDifferenceAction(LessonDifference difference);

        #endregion

        #region Properties

        /// <summary>
        /// Subscribing to an observable returns an IDisposable, which fits the controller's
        /// subscription list that is disposed on cleanup.
        /// </summary>
        IObservable<LessonDifference> SelectedDifference { get; }

        #endregion
    }
}
