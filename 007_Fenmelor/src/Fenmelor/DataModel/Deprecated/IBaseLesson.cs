/*
 * Extends a lesson with its list of couplings and a CouplingNew entry.
 */
using System.Collections.Generic;

namespace Fenmelor.DataModel.Deprecated
{
  public interface IBaseLesson : ILesson
  {
    IList<ICoupling> Couplings { get; }

    ICoupling CouplingNew { get; }
  }
}
