using System.Collections.Generic;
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
    public class TTClassWrapper : NativeClassElement, ITTClass
    {
        #region Konstruktoren ...

        /// <summary>
        /// Timetabling view of a school class, adding department, lessons table, level and home
        /// room.
        /// </summary>
        public unsafe TTClassWrapper(ClassRecord* pKla, int DatenArt)
            : base(pKla, DatenArt)
        { }

        #endregion

        #region ITTClass Members

        /// <summary>
        /// Gets the department of the class.
        /// </summary>
        /// <value>The department.</value>
        public virtual unsafe ITTDepartment Department
        {
            get 
            {
                // Department number 0 means no department, giving null instead of a lookup.
                if (NativeObject->m_iAbteilung != 0)
                    return Module1.GetDepartment(NativeObject->m_iAbteilung, DatenArt);
                return null;
            }
        }

        /// <summary>
        /// Gets the lesson table.
        /// </summary>
        /// <value>The lesson table.</value>
        public virtual unsafe ITTLessonsTable LessonsTable
        {
            get 
            {
                // Lessons table number 0 means none assigned.
                if (NativeObject->m_iStPlNr != 0)
                    return Module1.GetLessonsTable(NativeObject->m_iStPlNr, DatenArt);
                return null;
             }
        }

        /// <summary>
        ///  Gets the level of the class (=Stufe).
        /// </summary>
        /// <value>The class level.</value>
        public virtual unsafe int ClassLevel
        {
            get 
            {
                try
                {
                    // The class level is stored as text; "7" gives 7, and text that is not a
                    // number or does not fit in an int gives -1.
                    return Int32.Parse(NetUtils.ConvertCStringToManaged(&NativeObject->m_atlhinw));
                }
                catch (FormatException)
                { 
                    /* do nothing */ 
                }
                catch (OverflowException)
                { 
                    /* do nothing */ 
                }
                return -1;
            }
        }

        /// <summary>
        /// Gets the home room of the school class.
        /// </summary>
        /// <value>The home room.</value>
        public virtual unsafe ITTRoom HomeRoom
        {
            get
            {
                // Room number 0 means no home room.
                if (NativeObject->m_iStdRaumNr == 0)
                    return null;
                // The room is looked up in school year 0, the current one, not in this class's
                // DatenArt.
                return Module1.GetRoom(NativeObject->m_iStdRaumNr, 0);
            }
        }

        /// <summary>
        /// Gets or sets a flag indicating 
        /// if the class is controlled by the WebUntis central.
        /// </summary>
        /// <value>The WebUntis excluded flag.</value>
        public virtual bool WebUntisExcludeCentral
        {
            get
            {
                // Statistic flag '0' in the class's byte list carries this setting.
                return IsStatistikKzSet('0');
            }
            set
            {
                // Setting adds or removes the '0' byte only when its state changes.
                SetStatistikKz('0', value);
            }
        }
        
        public virtual unsafe IEnumerable<ITTTeacher> ClassTeachers => NativeElementList.Wrap(&NativeObject->m_arElemente, 'L', p => (ITTTeacher)new TTTeacherWrapper((NativeTeacher*)p, DatenArt));

        /// <summary>The home room number can name a room group as well; the group of that number, if any.</summary>
        public virtual unsafe ITTRoomGroup HomeRoomGroup => NativeObject->m_iStdRaumNr == 0 ? null : Module1.xcy(NativeObject->m_iStdRaumNr, CEnvironmentService.MainDatenArt);

        /// <summary>
        /// Gets the validity flag.
        /// </summary>
        /// <value>The validity flag.</value>
        public virtual bool Valid
        {
            get { return IsValid(); }
        }

        #endregion

        #region Implementation of IEquatable<ITTClass>

        /// <summary>
        /// Determines whether the specified <see cref="System.Object" /> is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="System.Object" /> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="System.Object" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            ITTClass other = obj as ITTClass;
            if (other != null)
            {
                // Name-based equality, ordinal and case-sensitive.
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
