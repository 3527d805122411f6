/*
 * Names the release stages from development through alpha, beta and candidate to release.
 */
using System;

namespace Fenmelor.Services.Environment
{
    public enum ReleaseType{Development, Alpha, Beta, ReleaseCandidate, Release}
}
