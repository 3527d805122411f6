/*
 * Teacher entries of one XmlUntisDocument. GetAll and GetByName read its teachers list, and Delete
 * removes an entry found through GetByName.
 */
using Fenmelor.Model.Administration;

using System;
using System.Collections.Generic;
using System.Linq;

namespace Fenmelor.Model.Xml
{
    public sealed class TeacherDao : ITeacherDao
    {
        #region members

        private XmlUntisDocument _doc;
        #endregion
        public TeacherDao(XmlUntisDocument doc)
        {
            _doc = doc;
        }
        #region methods from ITeacherDao
        public ITeacher Create(ITeacher teacher)
        {
            throw new NotImplementedException();
        }

        public void Delete(ITeacher teacher)
        {
           // Removal goes by name, so the document's own instance is removed even when the
           // argument is a different object. A missing name, or an entry that is not an
           // XmlTeacher, leaves the list unchanged.
           var teach = GetByName(teacher.Name) as XmlTeacher;
           if(teach != null) 
           {
              _doc.teachers.Remove(teach);
           }
        }

        public IReadOnlyList<ITeacher> GetAll()
        {
            return _doc.teachers;
        }

        public ITeacher GetByName(string name)
        {
            return _doc.teachers
                .Where(t => t.Name.Equals(name))
                .FirstOrDefault();
        }

        public void Update(ITeacher teacher)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
