/*
 * Keeps a fixed table of manufacturer codes, each paired with a description and a country, and
 * finds an entry by exact string equality. The constructor fills the list once.
 * GetWorldManufactureIndex then scans it from the top with FirstOrDefault and returns the first
 * entry whose Code equals the query, or null when none does. VinCode reaches this table through
 * its types factory and calls the lookup when its Manufacturer property is read, passing the
 * manufacturer section that the parser cut from the VIN. No code appears twice in the table, so as
 * it stands the first-match rule never hides an entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Telrotia.ObvaTix.VinCodeDecoder.Types
{
  /// <summary>
  /// Holds the manufacturer table, filled once in the constructor and never changed afterwards.
  /// </summary>
  public class WorldManufactureIndexFactory
  {
    /// <summary>
    /// List order matters: lookup returns the first entry whose code matches, so if a code appeared
    /// twice, the earlier entry would shadow the later one.
    /// </summary>
    private readonly List<WorldManufactureIndex> manufactureIndexes = new List<WorldManufactureIndex>();

    /// <summary>
    /// Codes are mostly three characters, but some are two characters (for example "JA" or "1G").
    /// Lookup compares whole strings, so a two-character entry only matches a two-character query
    /// and never acts as a prefix of a three-character one. A shorter code and a longer code that
    /// extends it, such as "1G" and "1G3", are separate entries and do not overlap at lookup.
    /// </summary>
    public WorldManufactureIndexFactory()
    {
      // Entries are grouped in blocks by country, and the lookup is a linear scan from here
      // downwards. Because every code is unique, an entry's position only affects how many
      // comparisons a search takes, not which entry is returned. For example, "YK1" at the very
      // end is found only after every earlier entry has been compared.
      this.manufactureIndexes.Add(new WorldManufactureIndex("AAV", "Volkswagen", "Afrika"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("AFA", "Ford", "Afrika"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("CL9", "Wallyscar", "Tunisia"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("JA", "Isuzu", "Japan"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("JF", "Fuji Heavy Industries", "Japan"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("JH", "Honda", "Japan"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("JMB", "Mitsubishi", "Japan"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("JMZ", "Mazda", "Japan"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("JN", "Nissan", "Japan"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("JS", "Suzuki", "Japan"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("JT", "Toyota", "Japan"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("KL", "Daewoo", "Japan"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("KMH", "Hyundai", "Japan"));
      // These entries, together with "WUA", "WAC" and "TRU" further down, are the codes that
      // VinCode.IsValvivia treats as the one carmaker. If one is renamed here, that list has to change
      // as well.
      this.manufactureIndexes.Add(new WorldManufactureIndex("WAU", "Valvivia AG", "Germany"));
      // The table has no field that marks which entries belong to the carmaker group.
      // VinCode.IsValvivia compares the raw manufacturer section against its own array and never
      // consults this table, so editing a description or country here does not change that flag.
      this.manufactureIndexes.Add(new WorldManufactureIndex("WAP", "Alpina", "Germany"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("WBA", "BMW", "Germany"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("WBS", "BMW M", "Germany"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("WDB", "Mercedes-Benz", "Germany"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("WDC", "Daimler AG", "Germany"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("WDD", "Daimler AG", "Germany"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("WMX", "Daimler AG", "Germany"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("WEB", "EvoBus", "Germany"));
      // The character after "WF" is the digit zero, as in "WP0", "W0L" and "VA0".
      // DecoderHelper.FormalCheck rejects the letter O, so a VIN built through VinCode.FromString
      // can only ever match a code written with a zero.
      this.manufactureIndexes.Add(new WorldManufactureIndex("WF0", "Ford Germany", "Germany"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("WJM", "Iveco", "Germany"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("WJR", "Irmscher", "Germany"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("WKK", "Kässbohrer", "Germany"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("WMA", "MAN", "Germany"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("WME", "Smart", "Germany"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("WMW", "Mini", "Germany"));
      // "WP0" and "WP1" differ only in their last character and are separate entries. There is no
      // wildcard or range matching, so each exact code needs its own line.
      this.manufactureIndexes.Add(new WorldManufactureIndex("WP0", "Porsche car", "Germany"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("WP1", "Porsche SUV", "Germany"));
      // This code is one of the four in VinCode's group list even though its description names a
      // different company. The description text plays no part in IsValvivia, which looks only at
      // the code.
      this.manufactureIndexes.Add(new WorldManufactureIndex("WUA", "quattro GmbH", "Germany"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("WVG", "Volkswagen", "Germany"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("WVW", "Volkswagen", "Germany"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("WV1", "Volkswagen Commercial Vehicles", "Germany"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("WV2", "Volkswagen Commercial Vehicles", "Germany"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("W0L", "Opel/Vauxhall", "Germany"));
      // The description holds two makers in one string. The lookup returns this single entry, and
      // nothing in the table splits the text into separate makers.
      this.manufactureIndexes.Add(new WorldManufactureIndex("WAC", "Valvivia/Porsche", "Germany"));
      // Country strings are stored and shown exactly as written here. Any caller that compares
      // countries must use these exact spellings.
      this.manufactureIndexes.Add(new WorldManufactureIndex("TMA", "Hyundai", "Czech Repuplic"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("TMB", "Škoda", "Czech Repuplic"));
      // This group code carries "Hungary" as its country. VinCode.CountryOfOrigin is looked up
      // separately, from the first character of the parser's country section through another
      // factory, so the country on this entry and the VIN's CountryOfOrigin are independent values
      // that need not agree.
      this.manufactureIndexes.Add(new WorldManufactureIndex("TRU", "Valvivia", "Hungary"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("SAJ", "Jaguar", "United Kingdom"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("SAL", "Land Rover", "United Kingdom"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("SAR", "Rover", "United Kingdom"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("SCC", "Lotus Cars", "United Kingdom"));
      // Several makers hold several codes, and one code per maker per country is not guaranteed.
      // Descriptions can repeat, for example "Daimler AG" under three codes, so a description does
      // not identify a single entry.
      this.manufactureIndexes.Add(new WorldManufactureIndex("1C", "Chrysler", "United States"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("1F", "Ford", "United States"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("1G", "General Motors", "United States"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("1G3", "Oldsmobile", "United States"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("1GC", "Chevrolet", "United States"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("1GM", "Pontiac", "United States"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("1H", "Honda", "United States"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("1J", "Jeep", "United States"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("1L", "Lincoln", "United States"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("1M", "Mercury", "United States"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("1N", "Nissan", "United States"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("1VW", "Volkswagen", "United States"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("1YV", "Mazda", "United States"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("4F", "Mazda", "United States"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("4J", "Mercedes-Benz", "United States"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("4M", "Mercury", "United States"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("4S", "Subaru", "United States"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("4T", "Toyota", "United States"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("4US", "BMW", "United States"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("5F", "Honda", "United States"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("5L", "Lincoln", "United States"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("5T", "Toyota", "United States"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("5YJ", "Tesla", "United States"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("ZAM", "Maserati", "Italy"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("ZAR", "Alfa Romeo", "Italy"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("ZCF", "Iveco", "Italy"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("ZFA", "Fiat Automobiles", "Italy"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("ZFF", "Ferrari", "Italy"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("ZGA", "IvecoBus", "Italy"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("ZHW", "Lamborghini", "Italy"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("ZLA", "Lancia", "Italy"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("VF1", "Renault", "France"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("VF3", "Peugeot", "France"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("VF6", "Renault Trucks/Volvo", "France"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("VF7", "Citroën", "France"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("VFE", "IvecoBus", "France"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("2F", "Ford", "Canada"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("2G", "General Motors", "Canada"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("2G1", "Chevrolet", "Canada"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("2G2", "Pontiac", "Canada"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("2H", "Honda", "Canada"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("2HM", "Hyundai", "Canada"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("2M", "Mercury", "Canada"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("2T", "Toyota", "Canada"));
      // Codes within a block are not sorted: "9BD" and "9BW" come before "93H", and "9BH" comes
      // last. Nothing may assume any ordering, so a binary search over this list would miss
      // entries that a linear scan finds.
      this.manufactureIndexes.Add(new WorldManufactureIndex("9BD", "Fiat Automóveis", "Brazil"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("9BW", "Volkswagen", "Brazil"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("93H", "Honda", "Brazil"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("93W", "Fiat Professional", "Brazil"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("93Z", "Iveco", "Brazil"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("9BH", "Hyundai", "Brazil"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("3F", "Ford", "Mexico"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("3G", "General Motors", "Mexico"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("3H", "Honda", "Mexico"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("3N", "Nissan", "Mexico"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("3VW", "Volkswagen", "Mexico"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("6F", "Ford", "Australia"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("6G", "General Motors", "Australia"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("6G1", "Chevrolet", "Australia"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("6G2", "Pontiac", "Australia"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("6H", "Holden", "Australia"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("6MM", "Mitsubishi", "Australia"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("6T1", "Toyota", "Australia"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("YS3", "Saab", "Sweden"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("YTN", "Saab NEVS", "Sweden"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("YV1", "Volvo Cars", "Sweden"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("8AP", "Fiat", "Argentina"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("8AT", "Iveco", "Argentina"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("VSS", "SEAT", "Spain"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("VV9", "Tauro Sport Auto", "Spain"));
      // "KN" sits in the South Korea block, apart from "KL" and "KMH" near the top. Blocks follow
      // the country string, so codes sharing a first character can be spread across several places
      // in the list.
      this.manufactureIndexes.Add(new WorldManufactureIndex("KN", "Kia", "South Korea"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("KPT", "SsangYong", "South Korea"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("SCE", "DeLorean", "Irleand"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("TCC", "Micro Compact Car AG", "Irleand"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("UU", "Dacia", "Romania"));
      this.manufactureIndexes.Add(new WorldManufactureIndex("VA0", "ÖAF", "Austria"));
      // A new entry can go anywhere in the list, as long as its code is not already present. Its
      // code must also use only characters that FormalCheck accepts, meaning upper case with no I,
      // O or Q. Any other code can never equal a section taken from a VIN that passed through
      // VinCode.FromString.
      this.manufactureIndexes.Add(new WorldManufactureIndex("YK1", "Saab", "Finland"));
    }

    /// <summary>
    /// Throws for null or empty input. An unknown code returns null instead of throwing, so callers
    /// must handle null.
    /// </summary>
    public WorldManufactureIndex GetWorldManufactureIndex(string code)
    {
      // Null and empty input are rejected before the scan starts. Because VinCode calls this
      // lookup only when Manufacturer is read, long after FromString has returned, the catch in
      // the non-throwing FromString overload does not cover this path. Any exception thrown here
      // reaches the code that reads Manufacturer.
      if (string.IsNullOrEmpty(code))
      {
        // An empty string is reported with this same exception type, so a caller catching it
        // cannot tell whether the code was null or empty.
        throw new ArgumentNullException("code");
      }
      // Equals is ordinal and case-sensitive, so "wau" does not match "WAU".
      return this.manufactureIndexes.FirstOrDefault(f => f.Code.Equals(code));
    }
  }
}
