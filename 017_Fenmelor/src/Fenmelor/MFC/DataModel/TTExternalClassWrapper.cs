using System;
using System.Security.Cryptography;
using Fenmelor.MFC.DataModel;
using Fenmelor.Model;
using Fenmelor.Model.Timetabling;
using Fenmelor.MFC.Services;
using Fenmelor.Model.Administration;
using Fenmelor.Util;


namespace Fenmelor.MFC.DataModel
{
    public class TTExternalClassWrapper : NativeElement, ITTExternalClass
    {
        #region Konstruktoren ...

        /// <summary>
        /// External class as a plain native element; only its short name is meaningful.
        /// </summary>
        public unsafe TTExternalClassWrapper(NativeElementStruct* pClass, int DatenArt)
            : base(pClass, DatenArt)
        { }

        #endregion

        #region Interface ITTExternalClass

        /// <summary>
        /// Gets the validity flag.
        /// </summary>
        /// <value>The validity flag.</value>
        public virtual bool Valid
        {
            // Follows the validity of the school year data source bound at construction.
            get { return IsValid(); }
        }

        #endregion

        #region Implementation of IEquatable<ITTExternalClass>

        /// <summary>
        /// Determines whether the specified <see cref="System.Object" /> is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="System.Object" /> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="System.Object" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            // Name-based equality, unlike the address-based equality of the base class.
            ITTExternalClass other = obj as ITTExternalClass;
            if (other != null)
            {
                // Two external classes with the same short name but different records compare
                // equal.
                if (other.Name.Equals(Name))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Returns a hash code based on the short name, consistent with <see cref="Equals(object)" />.
        /// </summary>
        /// <returns>A hash code for this instance.</returns>
        public override int GetHashCode()
        {
            return Name != null ? Name.GetHashCode() : 0;
        }

        #endregion
    }
}
