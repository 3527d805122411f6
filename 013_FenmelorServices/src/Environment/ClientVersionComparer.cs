namespace Fenmelor.Services.Environment
{
    using System;
    using System.Collections.Generic;

    public class ClientVersionComparer : IComparer<ClientVersionInfo>
    {
        /// <summary>
        /// Orders by major, then minor, then hotfix number. On a tie, when both versions are
        /// production builds, build time decides; otherwise release type decides, then release type
        /// number.
        /// </summary>
        public int Compare(ClientVersionInfo CVIx, ClientVersionInfo CVIy)
        {
            int i = 0;

            i = CVIx.MajorVersion.CompareTo(CVIy.MajorVersion);
            if (i != 0) return i;

            i = CVIx.MinorVersion.CompareTo(CVIy.MinorVersion);
            if (i != 0) return i;

            i = CVIx.HotfixVersion.CompareTo(CVIy.HotfixVersion);
            if (i != 0) return i;

            if (CVIx.ReleaseType == ReleaseType.Release && CVIy.ReleaseType == ReleaseType.Release)
            {
                i = CVIx.BuildTimeUtc.CompareTo(CVIy.BuildTimeUtc);
                if (i != 0) return i;
            }
            else
            {
                i = CVIx.ReleaseType.CompareTo(CVIy.ReleaseType);
                if (i != 0) return i;

                i = CVIx.ReleaseTypeNumber.CompareTo(CVIy.ReleaseTypeNumber);
                if (i != 0) return i;
            }

            // all is the same
            return 0;
        }
    }
}
