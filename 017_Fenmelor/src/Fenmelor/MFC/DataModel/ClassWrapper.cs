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
    public class ClassWrapper : NativeClassElement, IClass, Fenmelor.DataModel.IClass
    {
        public unsafe ClassWrapper(ClassRecord* pKla, int DatenArt)
            : base(pKla, DatenArt)
        { }

        public static unsafe ClassWrapper CreateClass(ClassRecord* pKla, Fenmelor.DataModel.IObjectContext pContext)
        {
            ClassWrapper schoolClass = ClassWrapperFactory.GetInstance().GetWrapper(pKla, 1);
            schoolClass.Context = pContext;
            return schoolClass;
        }

        /// <summary>
        /// The lessons table the class's record names (by number), or null.
        /// </summary>
        public virtual unsafe Fenmelor.DataModel.ILessonsTable LessonsTable => DataUtil.GetWrapper((CStTafel*)Module1.FindElement('S', NativeObject->m_iStPlNr, CEnvironmentService.MainDatenArt));

        public virtual unsafe string Level => NetUtils.ConvertCStringToManaged(&NativeObject->m_atlStufe);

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
                // GetHashCode is name based, so name-equal wrappers hash alike in dictionaries.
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
