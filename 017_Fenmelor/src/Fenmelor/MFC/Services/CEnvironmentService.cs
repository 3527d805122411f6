using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Fenmelor.Model.Administration;
using Fenmelor.Services.Environment;

namespace Fenmelor.MFC.Services
{
	/// <summary>
	/// The program's environment: the data sources open per data kind (DatenArt 0 is the school
	/// data the program works on, 1 the compare data, 2 to 5 the history years one to four back),
	/// the client version and the planning mode of the native core.
	/// </summary>
	public class CEnvironmentService : IEnvironmentService
	{
		public const int MainDatenArt = 0;
		public const int CompareDatenArt = 1;

		private static readonly Dictionary<int, CDataSourceToken> s_dataSources = new Dictionary<int, CDataSourceToken>();

		/// <summary>
		/// The token of the data source open for the data kind, or null when none is open.
		/// </summary>
		public static IDataSourceToken GetDataSourceToken(int datenArt)
		{
			lock (s_dataSources)
			{
				return s_dataSources.TryGetValue(datenArt, out CDataSourceToken token) ? token : null;
			}
		}

		/// <summary>
		/// A token is active while its data source is the one open for its data kind.
		/// </summary>
		internal static bool IsDataSourceActive(CDataSourceToken token)
		{
			lock (s_dataSources)
			{
				return s_dataSources.ContainsValue(token);
			}
		}

		/// <summary>
		/// Opens a data source for the data kind; the token of the one open before becomes inactive.
		/// </summary>
		public static IDataSourceToken OpenDataSource(int datenArt, DataSourceType type, Uri uri)
		{
			var token = new CDataSourceToken(type, uri);
			lock (s_dataSources)
			{
				s_dataSources[datenArt] = token;
			}
			return token;
		}

		public static void CloseDataSource(int datenArt)
		{
			lock (s_dataSources)
			{
				s_dataSources.Remove(datenArt);
			}
		}

		public virtual IDataSourceToken GetMainDataSource()
		{
			return GetDataSourceToken(MainDatenArt);
		}

		public virtual IDataSourceToken GetCompareDataSource()
		{
			return GetDataSourceToken(CompareDatenArt);
		}

		public virtual IDataSourceToken GetHistoryDataSource(HistoryEpoch epoch)
		{
			return GetDataSourceToken(CompareDatenArt - (int)epoch);
		}

		public virtual ClientVersionInfo GetClientVersionInfo()
		{
			Assembly assembly = GetType().Assembly;
			Version version = assembly.GetName().Version;
			return new ClientVersionInfo
			{
				MajorVersion = version.Major,
				MinorVersion = version.Minor,
				HotfixVersion = version.Build,
				ReleaseType = ReleaseType.Release,
#if DEBUG
				BuildType = BuildType.Debug,
#else
				BuildType = BuildType.Release,
#endif
				BuildTimeUtc = File.GetLastWriteTimeUtc(assembly.Location),
				Architecture = Environment.Is64BitProcess ? CpuArchitecture.X64 : CpuArchitecture.X86
			};
		}

		public virtual unsafe bool IsSubstitutionMode()
		{
			return NativeModule.pDaten->m_bVtrModus != 0;
		}

		/// <summary>
		/// The timetable counts in minutes when the native minute grid holds elements.
		/// </summary>
		public virtual unsafe bool IsMinutMode()
		{
			return NativeModule.pMin->nAnzElemente != 0;
		}
	}
}
