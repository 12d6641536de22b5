// Stands in for the Android host: not the Android runtime, only what VinStorage calls.
using Android.Content;

namespace Android.App
{
  public static class Application
  {
    private static readonly Context context = new Context();

    public static Context Context
    {
      get { return context; }
    }
  }
}
