using Fenmelor.Model;
using Fenmelor.Model.Administration;
using Fenmelor.Model.Timetabling;
using Fenmelor.Util;

namespace Fenmelor.MFC.DataModel
{
    /// <summary>
    /// Declarer that represents an absence reason.
    /// </summary>
    /// <seealso cref="Fenmelor.Model.Administration.IAbsenceReason" />
    public class AbsenceReasonWrapper : ElementWrapper, IAbsenceReason, Fenmelor.DataModel.IAbsenceReason
    {
        public static unsafe AbsenceReasonWrapper CreateAbsenceReason(CAbsenzGrund* pAbsenzGrund, Fenmelor.DataModel.IObjectContext pContext)
        {
            AbsenceReasonWrapper reason = AbsenceReasonWrapperStore.GetInstance().GetWrapper(pAbsenzGrund, 1);
            reason.Context = pContext;
            return reason;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AbsenceReasonWrapper"/> class.
        /// </summary>
        /// <param name="pAbsenzGrund">The p absenz grund.</param>
        /// <param name="DatenArt">The daten art (school year).</param>
        public unsafe AbsenceReasonWrapper(CAbsenzGrund* pAbsenzGrund, int DatenArt)
            : base(pAbsenzGrund, DatenArt)
        {
        }

        #region Interface IAbsenceReason

        /// <summary>
        /// Gets the validity flag.
        /// </summary>
        /// <value>The validity flag.</value>
        public virtual bool Valid
        {
            // Valid only while the wrapped native record is non-null and its school year's data
            // source is still the one that was active at construction.
            get { return IsValid(); }
        }

        #endregion


        #region Implementation of IEquatable<IAbsenceReason>

        /// <summary>
        /// Determines whether the specified <see cref="System.Object" /> is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="System.Object" /> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="System.Object" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            // Equality goes by short name, not by native address, so two wrappers around different
            // records with the same name compare equal.
            IAbsenceReason other = obj as IAbsenceReason;
            if (other != null)
            {
                // Name comparison is ordinal and case-sensitive, as string.Equals is.
                if (((IAbsenceReason) other).Name.Equals(Name))
                    return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            return Name.GetHashCode();
        }

        #endregion
    }
}
