/*
 * Read access to the subjects of one XmlUntisDocument. GetAll returns the document's subjects
 * collection itself, and GetByName searches whatever GetAll returns.
 */
using Fenmelor.Model.Administration;

using System;
using System.Collections.Generic;
using System.Linq;

namespace Fenmelor.Model.Xml
{
    public sealed class SubjectDao : ISubjectDao
    {
        #region members

        private XmlUntisDocument _doc;
        #endregion
        public SubjectDao(XmlUntisDocument doc)
        {
            _doc = doc;
        }
        #region methods from ISubjectDao
        public ISubject Create(ISubject subject)
        {
            throw new NotImplementedException();
        }

        public void Delete(ISubject subject)
        {
            throw new NotImplementedException();
        }

        public IReadOnlyList<ISubject> GetAll()
        {            
            return _doc.subjects;
        }

        public ISubject GetByName(string name)
        {
            // Goes through GetAll rather than the field, so both methods share one source. The
            // match is case-sensitive and ordinal, the first hit wins, and the result is null if
            // no subject has the name.
            return GetAll()
                    .Where(s => s.Name.Equals(name))
                    .FirstOrDefault();
        }

        public void Update(ISubject subject)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
