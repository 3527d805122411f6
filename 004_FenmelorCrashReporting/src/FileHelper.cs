using Serilog;
using Serilog.Core;
using System;
using System.IO;

namespace Fenmelor.CrashReporting
{
  /// <summary>
  /// Helper class for moving fiels to directory and ensuring that directories ends with directory separator (windows: '\')
  /// </summary>
  public class FileHelper
  {
    private Logger _logger;

    public FileHelper(Logger logger)
    {
      _logger = logger;
    }

    /// <summary>
    /// Move file from given path to given directory
    /// Existing files in target directory will be replaced!
    /// </summary>
    /// <param name="filePath"> Full file path - Directory + filename + filename extension </param>
    /// <param name="directoryPath"> Full destination directory. Inclusive "\" at end. <see cref="EnsurePathEndsWithSeparator"/> </param>
    /// <returns> Path to moved file </returns>
    public string MoveFileToDirectory(string filePath, string directoryPath)
    {
      // Stays empty when the source file does not exist.
      string moveDestination = "";
      if (!File.Exists(filePath))
        return moveDestination;

      try
      {
        moveDestination = directoryPath + Path.GetFileName(filePath);
        // File.Move fails if the destination exists, so the old copy is deleted first.
        if (File.Exists(moveDestination))
          File.Delete(moveDestination);
        File.Move(filePath, moveDestination);
      }
      catch (Exception e)
      {
        _logger.Error("Failed to move dump archive to given directory. {Error}", e.Message);
        // After a failed move the source is deleted, so the caller's directory scan cannot return
        // it again and loop forever. The returned destination is still set, even though nothing
        // was moved there.
        File.Delete(filePath);
      }
    
      return moveDestination;
    }

    /// <summary>
    /// checks if the string ends with end of directory slash (windows) and adds it
    /// </summary>
    /// <param name="path"> string with path to add end of directory slash </param>
    /// <returns></returns>
    public static string EnsurePathEndsWithSeparator(string path)
    {
      // An empty path is left unchanged.
      if (path != string.Empty && !path.EndsWith(@"\"))
        path += @"\";
      return path;
    }
  }
}
