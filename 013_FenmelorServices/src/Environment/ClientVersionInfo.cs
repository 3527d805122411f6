using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Fenmelor.Services.Environment
{
    /// <summary>
    /// Repräsentiert die Versionsinformationen einer Anwendung.
    /// </summary>
    public class ClientVersionInfo
    {

        /// <summary>
        /// Die aktuellen Release-Typ-Abbildungen für die Versionsinformationen.
        /// </summary>
        public static IReadOnlyDictionary<ReleaseType, string> ReleaseTypeTokens
        {
            get
            {
                return _rlTypeToken;
            }
        }

        /// <summary>
        /// Die Hauptversionsnummer
        /// </summary> 
        public int MajorVersion { get; set; }

        /// <summary>
        /// Die Unterversionsnummer
        /// </summary>
        public int MinorVersion { get; set; }

        /// <summary>
        /// Die Auslieferungsnummer.
        /// </summary>
        public int HotfixVersion { get; set; }

        /// <summary>
        /// Der Release-Typ dieser Version.
        /// </summary>
        public ReleaseType ReleaseType { get; set; }

        /// <summary>
        /// Die Versionsnummer des Release-Typs.
        /// </summary>
        public int ReleaseTypeNumber { get; set; }

        /// <summary>
        /// Der Build-Typ dieser Version.
        /// </summary>
        public BuildType BuildType { get; set; }

        /// <summary>
        /// Die Zeit der Erstellung.
        /// </summary>
        public DateTime BuildTimeUtc { get; set; }

        /// <summary>
        /// Die Zielplattforminformation zur Build.
        /// </summary>
        public CpuArchitecture Architecture { get; set; }

        /// <summary>
        /// Erstellt einen Versionsstring, mit den aktuellen Eigenschaften.
        /// </summary>
        public string GetVersionString()
        {
            StringBuilder sb = new StringBuilder();
            // Example: 5, 2, 1 with Beta and ReleaseTypeNumber 3 gives "5.2.1-Beta3"; with number
            // 0 it gives "5.2.1-Beta".
            sb.Append(string.Format("{0}.{1}.{2}", MajorVersion, MinorVersion, HotfixVersion));

            // A release type missing from the table is treated like Release and gets no suffix.
            string rlToken = ClientVersionInfo._rlTypeToken.ContainsKey(ReleaseType) ? ClientVersionInfo._rlTypeToken[ReleaseType] : "";

            // Release maps to the empty token, so a release build shows only "5.2.1" and its
            // ReleaseTypeNumber is dropped.
            if (rlToken.Length > 0)
            {
                sb.Append("-");
                sb.Append(rlToken);
                if (ReleaseTypeNumber > 0)
                {
                    sb.Append(ReleaseTypeNumber);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Gibt die aktuelle Version der Applikation als String zurück
        /// </summary>
        public override string ToString()
        {
            return GetVersionString();
        }

        /// <summary>
        /// Suffix token per release type. An empty token suppresses the whole "-token" part,
        /// including the number.
        /// </summary>
        private static readonly Dictionary<ReleaseType, string> _rlTypeToken = new Dictionary<ReleaseType, string>
        {
            {ReleaseType.Development, "Dev"}
            ,{ReleaseType.Alpha, "Alpha"}
            ,{ReleaseType.Beta, "Beta"}
            ,{ReleaseType.ReleaseCandidate, "RC"}
            ,{ReleaseType.Release, ""}
        };
    }
}
