/*
 * Runs the CrashDumpUploader against two local instances of a Python crash-report server and
 * checks exit codes, moved files, received uploads and log lines. The fixture starts both servers
 * in a random temp folder, each announcing its URL on its first output line, then installs the
 * folder's CA file with cert-sync under a HOME inside that folder. Every child process goes
 * through Run, which points HOME there and passes the server URL in the environment. xUnit builds
 * the fixture once for the test class, each test asks for fresh directories, and Dispose kills the
 * servers and deletes the folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

namespace Fenmelor.Tests
{
  /// <summary>
  /// Starts the stand-in crash-report server (stubs/CrashReportServer/server.py) twice in a temp
  /// folder: with a certificate for crash.reports.example and with one for another name, both
  /// from the run's CA, which Mono trusts under a HOME made for the run.
  /// </summary>
  public sealed class ReportServerFixture : IDisposable
  {
    /// <summary>
    /// Each fixture gets its own randomly named temp folder; the servers' files, the received
    /// uploads, the run's HOME and every test's directories live under it.
    /// </summary>
    public readonly string Folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
    public readonly string ReportsUrl, OtherNameUrl;
    readonly Process _reports, _otherName;

    public ReportServerFixture()
    {
      // StartServer returns only after reading a server's first line, so both servers have started
      // before cert-sync runs below.
      _reports = StartServer("crash.reports.example", out ReportsUrl);
      _otherName = StartServer("other.example", out OtherNameUrl);
      Directory.CreateDirectory(Path.Combine(Folder, "home"));
      // The --user install writes to the certificate store under the run's HOME; a non-zero exit
      // throws here, which fails every test of the class.
      Assert.Equal(0, Run("cert-sync", "--quiet --user " + Path.Combine(Folder, "ca.crt")));
    }

    Process StartServer(string name, out string url)
    {
      // The script lies three directories above the test output directory.
      string script = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../stubs/CrashReportServer/server.py");
      var server = Process.Start(new ProcessStartInfo("python3", $"\"{script}\" \"{Folder}\" {name}") { UseShellExecute = false, RedirectStandardOutput = true });
      // ReadLine waits for the server's first output line, its URL, and gives null if the server
      // ends before writing one.
      url = server.StandardOutput.ReadLine();
      return server;
    }

    public int Run(string program, string arguments, string serverUrl = "")
    {
      var start = new ProcessStartInfo(program, arguments) { UseShellExecute = false };
      // With HOME moved into the folder, the user store that cert-sync fills and the mono uploader
      // reads belongs to this run only.
      start.EnvironmentVariables["HOME"] = Path.Combine(Folder, "home");
      start.EnvironmentVariables["MONO_IOMAP"] = "all";
      // Set even when empty, as for cert-sync, so a value from the test runner's environment is
      // never inherited.
      start.EnvironmentVariables["CRASH_REPORT_SERVER_URL"] = serverUrl;
      using (var process = Process.Start(start))
      {
        process.WaitForExit();
        return process.ExitCode;
      }
    }

    /// <summary>Runs CrashDumpUploader.exe against the given server with the given directories.</summary>
    public int RunUploader(string serverUrl, params string[] directories) =>
      Run("mono", string.Join(" ", new[] { Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CrashDumpUploader.exe") }.Concat(directories).Select(a => $"\"{a}\"")), serverUrl);

    /// <summary>Makes a fresh archive, handled and log directory.</summary>
    public string[] NewDirectories()
    {
      // A random sub-folder per call keeps tests that share the fixture from seeing each other's
      // files.
      string run = Path.Combine(Folder, Path.GetRandomFileName());
      // The order archive, handled, logs is the order the tests index dirs and pass them to the
      // uploader.
      return new[] { "archive", "handled", "logs" }.Select(d => Directory.CreateDirectory(Path.Combine(run, d)).FullName).ToArray();
    }

    public string Received(string file) => Path.Combine(Folder, "received", file);

    public void Dispose()
    {
      // The servers are killed before the folder they write into is deleted.
      _reports.Kill();
      _otherName.Kill();
      Directory.Delete(Folder, true);
    }
  }

  public class CrashDumpUploaderTests : IClassFixture<ReportServerFixture>
  {
    readonly ReportServerFixture _server;

    public CrashDumpUploaderTests(ReportServerFixture server) => _server = server;

    /// <summary>
    /// The archive text is "archive " plus the name so received content can be compared; the
    /// signature is a fresh GUID in Base64, so two signatures never match by chance and a swapped
    /// pair fails the test.
    /// </summary>
    static void WriteArchive(string directory, string name, bool signed)
    {
      File.WriteAllText(Path.Combine(directory, name + ".zip"), "archive " + name);
      if (signed)
        File.WriteAllText(Path.Combine(directory, name + ".sig"), Convert.ToBase64String(Guid.NewGuid().ToByteArray()));
    }

    /// <summary>
    /// Single throws unless the log directory holds exactly one file.
    /// </summary>
    static string Log(string directory) => File.ReadAllText(Directory.GetFiles(directory).Single());

    [Fact]
    public void UploadsEachSignedArchiveWithItsSignatureAndMovesIt()
    {
      string[] dirs = _server.NewDirectories();
      string[] names = { "dumpA", "dumpB" };
      // ToArray runs the Select at once, so both archives and their signatures exist before the
      // uploader starts.
      string[] signatures = names.Select(name => { WriteArchive(dirs[0], name, true); return File.ReadAllText(Path.Combine(dirs[0], name + ".sig")); }).ToArray();

      Assert.Equal(0, _server.RunUploader(_server.ReportsUrl, dirs));

      // Neither the archives nor their .sig files may remain in the archive directory.
      Assert.Empty(Directory.GetFiles(dirs[0]));
      for (int i = 0; i < names.Length; i++)
      {
        Assert.Equal("archive " + names[i], File.ReadAllText(_server.Received(names[i] + ".zip")));
        Assert.Equal(signatures[i], File.ReadAllText(_server.Received(names[i] + ".sig")));
        Assert.True(File.Exists(Path.Combine(dirs[1], names[i] + ".zip")));
        // The doubled braces give a literal brace, so the expected text is [INF] followed by
        // {"stored": "dumpA" and so on.
        Assert.Contains($"[INF] {{\"stored\": \"{names[i]}\"", Log(dirs[2]));
      }
    }

    [Fact]
    public void ArchiveWithoutSignatureIsLoggedAndNotSent()
    {
      string[] dirs = _server.NewDirectories();
      WriteArchive(dirs[0], "unsigned", false);

      // An unsigned archive gives exit code 10, yet it is still moved to the handled directory.
      Assert.Equal(10, _server.RunUploader(_server.ReportsUrl, dirs));

      Assert.Contains("[ERR] Missing signature File", Log(dirs[2]));
      Assert.True(File.Exists(Path.Combine(dirs[1], "unsigned.zip")));
      Assert.False(File.Exists(_server.Received("unsigned.zip")));
    }

    [Fact]
    public void ServerCertificateWithAnotherNameIsRefused()
    {
      string[] dirs = _server.NewDirectories();
      WriteArchive(dirs[0], "refused", true);

      // This server's certificate comes from the same CA but names another host, so only the name
      // check can reject it.
      Assert.Equal(10, _server.RunUploader(_server.OtherNameUrl, dirs));

      Assert.Contains("[ERR] Server certificate could not be verified!", Log(dirs[2]));
      Assert.False(File.Exists(_server.Received("refused.zip")));
    }

    [Fact]
    public void WrongArgumentCountAndMissingDirectoryExitWithTheirCodes()
    {
      string[] dirs = _server.NewDirectories();

      // Two directories instead of three exit with 1; a missing third directory exits with 3.
      Assert.Equal(1, _server.RunUploader(_server.ReportsUrl, dirs[0], dirs[1]));
      Assert.Equal(3, _server.RunUploader(_server.ReportsUrl, dirs[0], dirs[1], dirs[2] + "-missing"));
    }
  }
}
