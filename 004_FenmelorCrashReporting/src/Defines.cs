using System;

namespace Fenmelor.CrashReporting
{
  internal class Defines
  {
    public static string POST_FILE_KEY = "report_archive";
    /// <summary>
    /// The environment variable CRASH_REPORT_SERVER_URL points runs and tests at another server.
    /// </summary>
    public static string SERVER_URL = Environment.GetEnvironmentVariable("CRASH_REPORT_SERVER_URL") ?? "https://crash.reports.example/";
    /// <summary>
    /// Built from SERVER_URL when the type initializes, so changing SERVER_URL later does not
    /// update it.
    /// </summary>
    public static string UPLOAD_URL = SERVER_URL + "upload/v1";
    public static string VALID_CERTIFICATE_CN = "reports.example";

    /// <summary>
    /// Number of daily log files kept before the oldest are deleted.
    /// </summary>
    public static int MAX_NUMBER_OF_LOG_FILES = 31;
  }
}
