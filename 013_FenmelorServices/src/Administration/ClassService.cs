/*
 * Class lookups and creation pass straight through to an injected class DAO on a shared instance
 * that is created lazily. The DAO must be assigned through the write-only ClassDao property before
 * any method is called, because the methods use the field without a null check.
 */
using Fenmelor.Model.Administration;
using System.Collections.Generic;

namespace Fenmelor.Services.Administration
{
    public sealed class ClassService : IClassService
    {
        public static ClassService Instance
        {
            get
            {
                // The instance is built on the first access and reused for every later access.
                if (_instance == null)
                {
                    _instance = new ClassService();
                }
                return _instance;
            }
        }

        private static ClassService _instance;

        private IClassDao _classDao;

        public IClassDao ClassDao
        {
            set { _classDao = value; }
        }

        public IEnumerable<IClass> GetAllClasss()
        {
            return _classDao.GetAll();
        }

        public IClass GetClassByName(string name)
        {
            return _classDao.GetByName(name);
        }

        public IClass CreateClass(IClass clazz)
        {
            return _classDao.Create(clazz);
        }
    }
}
