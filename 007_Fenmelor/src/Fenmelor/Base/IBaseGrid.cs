/*
 * Declares a write-only contract for handing a GridInfo to implementing grids.
 */
using Fenmelor.Grid;

namespace Fenmelor.Base
{
    public interface IBaseGrid
    {
        GridInfo GridInfo
        {
            set;
        }
    }
}
