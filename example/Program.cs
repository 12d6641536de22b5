/*
 * Decodes each command-line argument with VinCode.FromString, prints the code and its error
 * message when decoding fails, and otherwise gathers the decoded parts into named VinDetailItems
 * groups. It prints each group with its details indented beneath it, then makes the code the
 * current one in VinStorage and adds it there. Once every argument is handled, it lists each
 * stored entry with its code, date and name. Text and Known turn missing values into the word
 * "unknown".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telrotia.ObvaTix.Storage.Android;
using Telrotia.ObvaTix.VieModel;
using Telrotia.ObvaTix.VinCodeDecoder;

namespace Telrotia.ObvaTix.Example
{
  /// <summary>
  /// Decodes each VIN given, shows its parts group by group, stores it and lists what is stored.
  /// </summary>
  public static class Program
  {
    public static void Main(string[] args)
    {
      foreach (var code in args)
      {
        string message;
        // On a bad code this returns null and sets message to the error; on success message is
        // null, as DecoderTests shows.
        var vin = VinCode.FromString(code, out message);
        if (vin == null)
        {
          Console.WriteLine("{0}: {1}", code, message);
          continue;
        }

        var items = new VinDetailItems();
        items.Add(new VinDetailItem("Maker", new List<string> { Text(vin.Manufacturer), "Valvivia: " + vin.IsValvivia }));
        items.Add(new VinDetailItem("Country", new List<string> { Text(vin.CountryOfOrigin == null ? null : vin.CountryOfOrigin.Country) }));
        // A null year makes ValidModels filter by the maker code alone, so every model built under
        // this maker code is listed.
        items.Add(new VinDetailItem("Model", Known(vin.Model == null ? null
          : vin.Model.ValidModels(vin.VinIso.WorldManufactureIndex, null).Select(f => f.ToString()))));
        // The check reads VinIso.ModelYears, which is null when the year character is not
        // recognised, such as 'Z'.
        items.Add(new VinDetailItem("Valid model years", Known(vin.VinIso.ModelYears == null ? null
          : vin.ValidModelYears.Select(f => f.ToString()))));
        items.Add(new VinDetailItem("Plant", new List<string> { Text(vin.Factory) }));
        items.Add(new VinDetailItem("Raw sections", vin.RawData.Select(f => f.Key + ": " + f.Value).ToList()));

        Console.WriteLine(vin);
        for (var item = 0; item < items.Count; item++)
        {
          Console.WriteLine("  {0}", items.Items[item].ItemName);
          for (var detail = 0; detail < items.Items[item].Details.Count; detail++)
          {
            // The loop bounds come from the same group, so GetDetail never gets an index out of
            // its range here.
            Console.WriteLine("    {0}", items.GetDetail(item, detail));
          }
        }

        VinStorage.CurrentCode = vin.Vin;
        VinStorage.Add(vin.Vin);
      }

      Console.WriteLine("Stored:");
      foreach (var entry in VinStorage.GetAll())
      {
        // Item1 of each stored value is the date it was added and Item2 is the name.
        Console.WriteLine("  {0}  {1:yyyy-MM-dd HH:mm}  {2}", entry.Key, entry.Value.Item1, entry.Value.Item2);
      }
    }

    static string Text(object detail)
    {
      return detail == null ? "unknown" : detail.ToString();
    }

    static List<string> Known(IEnumerable<string> details)
    {
      var known = details == null ? new List<string>() : details.ToList();
      // For example, a null or empty sequence becomes a single "unknown", while a list holding
      // "A4" is returned unchanged.
      return known.Count == 0 ? new List<string> { "unknown" } : known;
    }
  }
}
