/*
 * Defines the four named categories a client build can belong to.
 */
using System;

namespace Fenmelor.Services.Environment
{
    public enum ClientBuildType
    {
        /// <summary>
        /// Release has value zero, so it is the default when unassigned.
        /// </summary>
        Release,
        Development,
        Beta,
        ReleaseCandidate
    }
}
