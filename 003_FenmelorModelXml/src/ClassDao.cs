/*
 * Read access to the class entries of one XmlUntisDocument. The constructor keeps the document.
 * GetAll hands out the document's classes collection as is, and GetByName searches that same
 * collection, so both see later changes to the document.
 */
using Fenmelor.Model.Administration;

using System;
using System.Collections.Generic;
using System.Linq;

namespace Fenmelor.Model.Xml
{
    public sealed class ClassDao : IClassDao
    {
        #region members

        private XmlUntisDocument _doc;
        #endregion
        public ClassDao(XmlUntisDocument doc)
        {
            _doc = doc;
        }

        #region methods from IClassDao
        
        public IClass Create(IClass aClass)
        {
            throw new NotImplementedException();
        }

        public void Delete(IClass aClass)
        {
            throw new NotImplementedException();
        }

        public IReadOnlyList<IClass> GetAll()
        {
            return _doc.classes;
        }

        /// <summary>
        /// Scans the list in order with a case-sensitive ordinal string comparison. It returns the
        /// first match when several classes share the name, and null when none has it.
        /// </summary>
        public IClass GetByName(string name)
        {
            return _doc.classes
                    .Where(c => c.Name.Equals(name))
                    .FirstOrDefault();
        }

        public void Update(IClass aClass)
        {
            throw new NotImplementedException();
        }


        #endregion
    }
}
