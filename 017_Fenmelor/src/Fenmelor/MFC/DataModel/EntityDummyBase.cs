/*
 * Placeholder IEntity whose Id reports -1 and whose Context is simply stored and returned.
 */
using Fenmelor.DataModel;

namespace Fenmelor.MFC.DataModel
{
  public class EntityDummyBase : IEntity
  {
    protected IObjectContext m_pContext = null;

    public virtual int Id { get { return -1; } }

    public virtual IObjectContext Context { get { return m_pContext; } set { m_pContext = value; } }
  }
}
