// Stands in for the Android host: not the Android runtime, only what VinStorage calls.
namespace Java.IO
{
  public class File
  {
    public File(string path)
    {
      this.AbsolutePath = path;
    }

    public string AbsolutePath { get; private set; }
  }
}
