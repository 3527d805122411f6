namespace Fenmelor.Forms.Controls
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    ///     Event args for the unterricht-created event fired by unt-matrix user control.
    /// </summary>
    public class UnterrichtCreatedEventArgs : EventArgs
    {
        #region ### Public Properties CLasses, Teachers, Subject and Stunden #########################################

        /// <summary>
        ///     Gets or sets Classes.
        /// </summary>
        public DataModel.IClass[] Classes { get; set; }

        /// <summary>
        ///     Gets or sets the Teachers.
        /// </summary>
        public DataModel.ITeacher[] Teachers { get; set; }

        /// <summary>
        ///     Gets or sets the Subject.
        /// </summary>
        public DataModel.ISubject Subject { get; set; }

        /// <summary>
        ///     Gets or sets the weekly periods.
        /// </summary>
        /// <value> The Stunden. </value>
        public int Stunden { get; set; }

        /// <summary>
        ///     Gets or sets the lesson type.
        /// </summary>
        public DataModel.LessonType Type { get; set; }

        #endregion

        #region ####### Constructor(s) #################################################################################

        /// <summary>
        ///     Initializes a new instance of the UnterrichtCreatedEventArgs class.
        /// </summary>
        public UnterrichtCreatedEventArgs() {
            // The lesson type starts at None unless a caller sets another one.
            Type = DataModel.LessonType.None;
        }

        #endregion
    }

    /// <summary>
    ///     Event args for the kopplung-created event fired by unt-matrix user control.
    /// </summary>
    public class KopplungCreatedEventArgs : EventArgs
    {
        #region #### Public Properties Classes, Teachers, Subject and Wochenstunden ####################################

        /// <summary>
        ///     Gets or sets the Classes.
        /// </summary>
        /// <value> The Classes. </value>
        public DataModel.IClass[] Classes { get; set; }

        /// <summary>
        ///     Gets or sets the Teacher.
        /// </summary>
        /// <value> The Teacher. </value>
        public DataModel.ITeacher Teacher { get; set; }

        /// <summary>
        ///     Gets or sets the Subject.
        /// </summary>
        /// <value> The Subject. </value>
        public DataModel.ISubject Subject { get; set; }

        /// <summary>
        ///     Gets or sets the Wochenstunden.
        /// </summary>
        /// <value> The Wochenstunden. </value>
        public double Wochenstunden { get; set; }

        /// <summary>
        ///     Gets or sets the lesson.
        /// </summary>
        /// <value> The Lesson. </value>
        public DataModel.ILesson Lesson { get; set; }
        /// <summary>
        /// Grid info and the entered text for the coupling, set by the caller; the constructor
        /// leaves both null.
        /// </summary>
        public KopplungenGridInfo.Info Info { get; set; }
        public string NewValue { get; set; }

        #endregion

        #region #### Constructor(s) ####################################

        /// <summary>
        ///     Initializes a new instance of the KopplungCreatedEventArgs class.
        /// </summary>
        public KopplungCreatedEventArgs(DataModel.ILesson lesson) {
            // Only the lesson is set here; all other properties stay at their defaults until the
            // caller fills them.
            Lesson = lesson;
        }

        #endregion
    }

    /// <summary>
    ///     Event args for the Matrix Cell Data Changed event fired by unt-matrix user control.
    /// </summary>
    public class MatrixCellDataChangedArgs
    {
        #region #### Public Properties Data ############################################################################

        /// <summary>
        ///     Gets the Data.
        /// </summary>
        public UntMatrixCellData Data { get; private set; }

        #endregion

        #region #### Constructor(s) ####################################################################################

        /// <summary>
        ///     Initializes a new instance of the MatrixCellDataChangedArgs class.
        /// </summary>
        /// <param name="data"> The data. </param>
        public MatrixCellDataChangedArgs(UntMatrixCellData data) {
            // The data reference is stored as given and can only be set through this constructor.
            Data = data;
        }

        #endregion
    }

    /// <summary>
    ///     The kopplungen deleted event args.
    /// </summary>
    public class KopplungenDeletedEventArgs : EventArgs
    {
        #region #### Public Properties DeletedCouplings ########################################################

        /// <summary>
        ///     Gets or sets the deleted couplings.
        /// </summary>
        public IEnumerable<DataModel.ICoupling> DeletedCouplings { get; set; }

        #endregion

        #region #### Constructor(s) ##########################################################

        /// <summary>
        ///     Initializes a new instance of the KopplungenDeletedEventArgs class.
        /// </summary>
        public KopplungenDeletedEventArgs(IEnumerable<DataModel.ICoupling> couplings) {
            // The couplings are copied into a new list, so later changes to the source sequence do
            // not affect the event args; a null sequence throws here.
            var list = new List<DataModel.ICoupling>();
            foreach (var i in couplings) {
                list.Add(i);
            }

            // DeletedCouplings stays settable, so handlers may still replace the copied list.
            DeletedCouplings = list;
        }

        #endregion

    }

    /// <summary>
    ///     Event args for the kopp changed event
    /// </summary>
    public class KopplungChangedEventArgs : EventArgs
    {
        #region #### Public properties ###########################################################################

        /// <summary>
        ///     Gets or sets the new value
        /// </summary>
        public string NewValue { get; set; }

        /// <summary>
        ///     Gets or sets the info
        /// </summary>
        public KopplungenGridInfo.Info Info { get; set; }

        /// <summary>
        ///     Gets or sets the changed coupling
        /// </summary>
        public DataModel.ICoupling Coupling { get; set; }

        #endregion

        #region ########## Constructor #################################################################################

        /// <summary>
        ///     Initializes a new instance of the KopplungChangedEventArgs class.
        /// </summary>
        public KopplungChangedEventArgs(DataModel.ICoupling coupling) {
            // NewValue and Info are left null until the caller assigns them.
            Coupling = coupling;
        }

        #endregion
    }

    public class ContextMenuClickedEventArgs : EventArgs
    {
        public enum ContextMenuClickedEnum
        {
            TeacherProposal,
            Delete,
        }

        public DataModel.ITeacher Teacher
        {
            get;
            set;
        }

        public ContextMenuClickedEnum Type
        {
            get;
            private set;
        }

        /// <summary>
        /// Teacher starts as null; a handler for TeacherProposal reads it after the caller sets it.
        /// </summary>
        public ContextMenuClickedEventArgs(ContextMenuClickedEnum type)
        {
            this.Type = type;
            this.Teacher = null;
        }
    }

}
