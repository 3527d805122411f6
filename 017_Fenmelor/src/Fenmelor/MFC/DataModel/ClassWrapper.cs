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
    /// <summary>
    /// School class wrapper over a native class record; the school year decides validity.
    /// </summary>
    public class ClassWrapper : NativeClassElement, IClass
    {
        public unsafe ClassWrapper(ClassRecord* pKla, int DatenArt)
            : base(pKla, DatenArt)
        { }

        #region Interface IClass

        /// <summary>Statistic code '0' marks an element that WebUntis leaves out.</summary>
        public virtual bool WebUntisExclude => IsStatistikKzSet('0');

        /// <summary>
        /// Gets the validity flag.
        /// </summary>
        /// <value>The validity flag.</value>
        public virtual bool Valid
        {
            // False once the record is gone or its school year's data source was replaced or
            // deactivated.
            get { return IsValid(); }
        }

        #endregion

        #region Implementation of IEquatable<IClass>

        /// <summary>
        /// Determines whether the specified <see cref="System.Object" /> is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="System.Object" /> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="System.Object" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            // Any IClass with the same short name is equal, even a wrapper of another record.
            IClass other = obj as IClass;
            if (other != null)
            {
                // GetHashCode stays address based, so name-equal wrappers may hash differently in
                // dictionaries.
                if (other.Name.Equals(Name))
                    return true;
            }
            return false;
        }

        #endregion
    }
}
