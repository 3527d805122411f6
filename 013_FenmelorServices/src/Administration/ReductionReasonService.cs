/*
 * Reduction reasons are listed, looked up by name and created through a shared, lazily created
 * instance. It forwards each call to an injected DAO, which must be set through the write-only
 * property before any call.
 */
using Fenmelor.Model.Administration;
using System.Collections.Generic;

namespace Fenmelor.Services.Administration
{
    public sealed class ReductionReasonService : IReductionReasonService
    {
        public static ReductionReasonService Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new ReductionReasonService();
                }
                return _instance;
            }
        }

        private static ReductionReasonService _instance;

        private IReductionReasonDao _ReductionReasonDao;

        public IReductionReasonDao ReductionReasonDao
        {
            set { _ReductionReasonDao = value; }
        }

        public IEnumerable<IReductionReason> GetAllReductionReasons()
        {
            return _ReductionReasonDao.GetAll();
        }

        public IReductionReason GetReductionReasonByName(string name)
        {
            return _ReductionReasonDao.GetByName(name);
        }

        /// <summary>
        /// Unlike the other create methods here, this one passes only the name, and building the
        /// entity is left to the DAO.
        /// </summary>
        public IReductionReason CreateReductionReason(string name)
        {
            return _ReductionReasonDao.Create(name);
        }
    }
}
