// Stands in for the Android host: not the Android runtime, only what VinStorage calls.
using System;
using System.IO;

namespace Android.Content
{
  public enum FileCreationMode
  {
    Private = 0
  }

  public class Context
  {
    /// <summary>
    /// The app's own data folder: the ANDROID_APP_DATA environment variable, or the current
    /// directory where it is unset.
    /// </summary>
    private const string DataFolderVariable = "ANDROID_APP_DATA";

    /// <summary>
    /// Creates, where missing, and returns the folder app_name under the app's data folder.
    /// </summary>
    public Java.IO.File GetDir(string name, FileCreationMode mode)
    {
      var dataFolder = Environment.GetEnvironmentVariable(DataFolderVariable);
      if (string.IsNullOrEmpty(dataFolder))
      {
        dataFolder = Directory.GetCurrentDirectory();
      }

      return new Java.IO.File(Directory.CreateDirectory(Path.Combine(dataFolder, "app_" + name)).FullName);
    }
  }
}
