/*
 * Adapts the subject element to the timetabling subject interface. Statistic code '0' acts as a
 * read-write exclusion flag. Department, home room and room group are looked up through Module1
 * from numbers stored in the native record. Validity comes from the handle, and equality and
 * hashing go by Name.
 */
using System.Collections.Generic;
using System;
using Fenmelor.Model.Timetabling;
using Fenmelor.MFC.DataModel;
using Fenmelor.Util;
using Fenmelor.Model.Administration;
using Fenmelor.MFC.Services;

namespace Fenmelor.MFC.DataModel
{
    public class TTSubjectWrapper : SubjectElement, ITTSubject
    {
        public unsafe TTSubjectWrapper(NativeSubject* pSubject, int DatenArt)
            : base(pSubject, DatenArt)
        {
        }

        public virtual bool WebUntisExcludeCentral
        {
            get
            {
                // Reads and writes statistic code '0'; setting true appends '0' once, and setting
                // false removes it if present.
                return IsStatistikKzSet('0');
            }
            set
            {
                SetStatistikKz('0', value);
            }
        }

        /// <summary>The department of the subject's record, as a class has one; number 0 is none.</summary>
        public virtual unsafe IEnumerable<ITTDepartment> Departments => Module1.GetDepartments(NativeObject->m_iAbteilung, DatenArt);

        /// <summary>
        /// A stored number of 0 yields null; any other number is resolved against
        /// CEnvironmentService.MainDatenArt, not this wrapper's DatenArt.
        /// </summary>
        public virtual unsafe ITTRoom HomeRoom => NativeObject->m_iStdRaumNr == 0 ? null : Module1.GetRoom(NativeObject->m_iStdRaumNr, CEnvironmentService.MainDatenArt);

        /// <summary>
        /// Uses the same m_iStdRaumNr as HomeRoom and passes it to xcy; 0 again yields null.
        /// </summary>
        public virtual unsafe ITTRoomGroup HomeRoomGroup => NativeObject->m_iStdRaumNr == 0 ? null : Module1.xcy(NativeObject->m_iStdRaumNr, CEnvironmentService.MainDatenArt);

        public virtual bool Valid
        {
            get
            {
                return IsValid();
            }
        }

        public override bool Equals(object obj)
        {
            if (obj is ITTSubject)
            {
                // Name-based comparison, paired with the Name hash below so hashed collections
                // stay consistent.
                if (((ITTSubject)obj).Name.Equals(Name))
                {
                    return true;
                }
            }
            return false;
        }

        public override int GetHashCode()
        {
            return Name.GetHashCode();
        }
    }
}
