/*
 * Exercises the file-backed VinStorage against a fresh temporary folder that ANDROID_APP_DATA
 * points at. The test adds, updates and deletes codes, then checks both GetAll and the
 * databank.xml file written under app_data, read back with XmlSerializer. Finally it truncates the
 * file, resets the cached bank and expects reads and writes to fail without touching the file.
 */
using System;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;
using Telrotia.ObvaTix.Storage;
using Telrotia.ObvaTix.Storage.Android;
using Xunit;

namespace Telrotia.ObvaTix.Tests
{
  public class AndroidStorageTests : IDisposable
  {
    /// <summary>
    /// A random name gives each test instance its own folder.
    /// </summary>
    readonly string dataFolder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

    public AndroidStorageTests()
    {
      // VinStorage fixes its folder at first use, so the setting comes before it is touched.
      Environment.SetEnvironmentVariable("ANDROID_APP_DATA", dataFolder);
    }

    public void Dispose()
    {
      // Directory.Delete throws when the folder is missing, so each test in this class must make
      // VinStorage create it.
      Directory.Delete(dataFolder, true);
    }

    [Fact]
    public void VinStorageKeepsTheCodesInDatabankXml()
    {
      VinStorage.Add("WAUZZZ8K9BA123456");
      VinStorage.Add("TRUZZZ8J2A1234567", "Coupe");
      Assert.True(VinStorage.Update("WAUZZZ8K9BA123456", "Mine"));
      // Update returns false for a code that was never stored.
      Assert.False(VinStorage.Update("WBAZZZ8K9BA123456", "Unknown"));
      Assert.True(VinStorage.Delete("TRUZZZ8J2A1234567"));
      // Deleting a code a second time returns false.
      Assert.False(VinStorage.Delete("TRUZZZ8J2A1234567"));

      var all = VinStorage.GetAll();
      Assert.Equal(new[] { "WAUZZZ8K9BA123456" }, all.Keys);
      Assert.Equal("Mine", all["WAUZZZ8K9BA123456"].Item2);

      using (var stream = File.OpenRead(Path.Combine(dataFolder, "app_data", "databank.xml")))
      {
        var stored = (DataBank)new XmlSerializer(typeof(DataBank)).Deserialize(stream);
        Assert.Single(stored.Entries);
        Assert.Equal("Mine", stored.GetEntry("WAUZZZ8K9BA123456").Name);
        // The date in the file matches the one GetAll reports.
        Assert.Equal(all["WAUZZZ8K9BA123456"].Item1, stored.Entries[0].Date);
      }

      // An empty code is refused with the same exception type as a null one.
      Assert.Throws<ArgumentNullException>(() => VinStorage.Add(string.Empty));

      // A file cut short by an interrupted save: a new process refuses it and leaves it as it is.
      var storagePath = Path.Combine(dataFolder, "app_data", "databank.xml");
      var cutShort = File.ReadAllText(storagePath).Substring(0, 60);
      File.WriteAllText(storagePath, cutShort);
      // Clears the private static dataBank field so the next call reloads from disk. This breaks
      // if that field is renamed.
      typeof(VinStorage).GetField("dataBank", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
      Assert.Throws<IOException>(() => VinStorage.Add("TRUZZZ8J2A1234567"));
      Assert.Throws<IOException>(() => VinStorage.GetAll());
      Assert.Equal(cutShort, File.ReadAllText(storagePath));
    }
  }
}
