/*
 * Declares access to the main, compare and per-epoch history data sources, client version info and
 * two mode flags.
 */
using Fenmelor.Model.Administration;
using System;

namespace Fenmelor.Services.Environment
{
    public interface IEnvironmentService
    {
        IDataSourceToken GetMainDataSource();
        IDataSourceToken GetCompareDataSource();
        IDataSourceToken GetHistoryDataSource(HistoryEpoch epoch);
        ClientVersionInfo GetClientVersionInfo();
        bool IsSubstitutionMode();
        bool IsMinutMode();
    }
}
