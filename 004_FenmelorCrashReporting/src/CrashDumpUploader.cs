/*
 * Command-line entry point that drains a directory of zipped crash archives and uploads each one
 * with its matching signature. Main first checks that exactly three existing directories were
 * given (archives, handled archives, logs) and sets up a daily rolling file log. It then
 * repeatedly takes the first archive found, reads it and moves it to the handled directory. When a
 * .sig file with the same base name sits in the archive directory, it deletes that file and
 * uploads both through ArchiveUploader. The exit code comes from the argument check, from a caught
 * exception, or from the last upload's response.
 */
using Serilog;
using Serilog.Core;
using System;
using System.IO;

namespace Fenmelor.CrashReporting
{
  internal class CrashDumpUploader
  {
    /// <summary>
    /// These values become the process exit code; UnknownError is pinned to 10, apart from the
    /// argument-check codes 0 to 3.
    /// </summary>
    private enum ExitCode
    {
      Success,
      InvalidArguments,
      InvalidFilePath,
      InvalidDirectoryPath,
      UnknownError = 10
    }

    private static int Main(string[] args)
    {
      ExitCode exitCode = HandleProgramArguments(args);
      if (exitCode != ExitCode.Success)
        return (int)exitCode;

      //set path for directories
      string archiveDirectory   = FileHelper.EnsurePathEndsWithSeparator(args[0]);
      // Separators are appended because later paths are built by plain string concatenation: the
      // log file name, the signature path and the move destination.
      string dumpDirectory      = FileHelper.EnsurePathEndsWithSeparator(args[1]);
      string logDirectoryName   = FileHelper.EnsurePathEndsWithSeparator(args[2]);

      // Holds only the most recent upload response and starts empty, so a run that finds no
      // archives, or none with a signature, ends with UnknownError.
      string result = "";

      Logger logger = new LoggerConfiguration()
        .WriteTo.File(logDirectoryName + "CrashDumpUploader-.log",
                      outputTemplate: "{Timestamp:yyyy-MM-dd HH:mm:ss.fff zzz} [{Level:u3}] {Message}{NewLine}",
                      rollingInterval: RollingInterval.Day,
                      retainedFileCountLimit: Defines.MAX_NUMBER_OF_LOG_FILES)
        .CreateLogger();

      try
      {
        ArchiveUploader uploader     = new ArchiveUploader(logger);
        FileHelper fileHelper        = new FileHelper(logger);
        // The pattern matches any name ending in zip, in the top directory only.
        string[] files = Directory.GetFiles(archiveDirectory, "*zip", SearchOption.TopDirectoryOnly);

        // The loop ends only when a rescan finds no archives; each pass normally removes the
        // current archive, either by moving it or, if the move fails, by FileHelper deleting it.
        while (files.Length != 0)
        {
          //every iteration handles one file, no files left --> end loop
          string file = files[0];

          string filenameWithoutExtension = Path.GetFileNameWithoutExtension(file);
          // The bytes are read before the move, so the upload does not depend on where the file
          // ends up.
          byte[] data = File.ReadAllBytes(file);

          //remove archive from archive directory and move to handled directory
          fileHelper.MoveFileToDirectory(file, dumpDirectory);

          //Signature within same directory as archive file?
          string signatureFile = archiveDirectory + filenameWithoutExtension + ".sig";

          // The signature is looked up by base name in the archive directory, not the handled one,
          // so report.zip pairs with report.sig.
          if (File.Exists(signatureFile))
          {
            //read signatureData
            byte[] signatureData = File.ReadAllBytes(signatureFile);
            //remove signature file
            File.Delete(signatureFile);

            // Blocks on the async upload; a null result from a failed check or exception inside
            // Upload is kept, and the loop goes on to the next archive.
            result = uploader.Upload(Defines.SERVER_URL, filenameWithoutExtension, data, signatureData, Defines.POST_FILE_KEY).Result;
            logger.Information(result);
          }

          //missing signature file
          else
          {
            logger.Error("Missing signature File or wrong path. Used path: {Path}", signatureFile);
          }

          //scan archive directory for further files
          files = Directory.GetFiles(archiveDirectory, "*zip", SearchOption.TopDirectoryOnly);
        }
      }
      catch (Exception e)
      {
        logger.Error("Exception occured during file Upload: {Error}", e.Message);

        // Any exception here, including from reading, moving or deleting a file, stops processing
        // of the remaining archives.
        return (int)ExitCode.UnknownError;
      }

      // Only the last upload decides success; earlier failed uploads do not change the exit code.
      return result == null || result.Length == 0 ? (int)ExitCode.UnknownError : (int)ExitCode.Success;
    }

    private static ExitCode HandleProgramArguments(string[] args)
    {
      // Checks run in order and the first failure is returned, so all three bad directory paths
      // share InvalidDirectoryPath.
      if (args.Length != 3)
      {
        Console.WriteLine("Number of given arguments is invalid! Number of arguments: " + args.Length);
        return ExitCode.InvalidArguments;
      }
      if (!Directory.Exists(args[0]))
      {
        Console.WriteLine("Path to dump archive is invalid! Given path: " + args[0]);
        return ExitCode.InvalidDirectoryPath;
      }
      if (!Directory.Exists(args[1]))
      {
        Console.WriteLine("Path to handled directory is invalid! Given path: " + args[1]);
        return ExitCode.InvalidDirectoryPath;
      }
      if (!Directory.Exists(args[2]))
      {
        Console.WriteLine("Path to log directory is invalid! Given path: " + args[2]);
        return ExitCode.InvalidDirectoryPath;
      }
      return ExitCode.Success;
    }
  }
}
