/*
 * Keeps the student groups of one XmlUntisDocument. Create appends new XmlStudentGroup entries to
 * the document's studentgroups list, and GetAll and GetByName read that same list, so a group
 * added by Create shows up in later lookups.
 */
using Fenmelor.Model.Administration;

using System;
using System.Collections.Generic;
using System.Linq;

namespace Fenmelor.Model.Xml
{
    /// <summary>
    /// Implementiert einen das IStudentGroupDao-Interface für den Zugriff auf XmlStudentGroup-Objekte.
    /// </summary>
    public class StudentGroupDao : IStudentGroupDao
    {
        #region members

        XmlUntisDocument _doc;
        #endregion
        public StudentGroupDao(XmlUntisDocument doc)
        {
            _doc = doc;
        }

        #region methods from IStudentGroupDao

        public IStudentGroup Create(IStudentGroup newStudentGroup)
        {
            string name = newStudentGroup.Name;
            // Names must be unique: an existing group with an exactly equal name makes Create
            // return null and leave the document unchanged.
            if(GetByName(name) != null) 
            {
                //-- Fehlt im UntisDatenmodel das Member für name
                return null;
            }
            // The group stores no separate name, so the name goes into the id; for the name 7a the
            // id becomes SG_7a.
            var studentGroup = new XmlStudentGroup { id = string.Format("SG_{0}",name) };
            _doc.studentgroups.Add(studentGroup);
            return studentGroup;
        }

        public void Delete(IStudentGroup studentGroup)
        {
            throw new NotImplementedException();
        }

        public IReadOnlyList<IStudentGroup> GetAll()
        {
            return _doc.studentgroups;
        }

        public IStudentGroup GetByName(string name)
        {
            // Compares the name with the id after XmlUtils.StripIdPrefix, case-sensitive and
            // ordinal. It returns null when nothing matches.
            return _doc.studentgroups
                        .Where(sg=>XmlUtils.StripIdPrefix(sg.id).Equals(name))
                        .FirstOrDefault();
        }

        public void Update(IStudentGroup studentGroup)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
