/*
 * Exposes the reduction reasons in the native list Module1.pReduktionsGrundDat through
 * IReductionReasonDao. Each call is passed straight to one ReductionReasonElementDao.
 */
using Fenmelor.Model.Administration;
using System.Collections.Generic;

namespace Fenmelor.MFC.DataModel
{
    public class ReductionReasonWrapperDao : IReductionReasonDao
    {
        private readonly ReductionReasonElementDao m_elementDao;

        public unsafe ReductionReasonWrapperDao()
        {
            // The one-argument element constructor sets no filter and DatenArt 0, so every reason
            // returned here carries DatenArt 0.
            m_elementDao = new ReductionReasonElementDao(Module1.pReduktionsGrundDat);
        }

        public virtual IEnumerable<IReductionReason> GetAll()
        {
            return m_elementDao.GetAll();
        }

        public virtual IReductionReason GetByName(string name)
        {
			return m_elementDao.GetByName(name);
        }

        public virtual IReductionReason Create(string name)
		{
			return m_elementDao.Create(name);
        }

        public virtual void Update(IReductionReason reason)
		{
			m_elementDao.Update(reason);
        }

        public virtual void Delete(IReductionReason reason)
		{
			m_elementDao.Delete(reason);
        }
    }
}
