/*
 * Seventeen-character VIN layout built on the reflection parser. Each string property tagged with
 * a VinCodePositionAttribute is filled by the base constructor with the substring at that
 * zero-based start and length. The three section properties overlap the single-character
 * properties, so the same characters are read into several properties. The model-year character is
 * not stored as a year but resolved on each read through a lookup table giving two candidate
 * years.
 */
using System.Collections.Generic;

namespace Telrotia.ObvaTix.VinCodeDecoder.Parsers
{
    /// <summary>
    ///   17 Position VIN Code 
    /// </summary>
    public class VinCodeISO3779 : VinCodeParserBase
    {
        /// <summary>
        /// Created by its field initializer before the base constructor runs, but filled only in
        /// this constructor's body, after the base has already parsed every positioned property.
        /// </summary>
        readonly Dictionary<string, int[]> modelYearLookup = new Dictionary<string, int[]>();

        /// <summary>
        /// By the time this body runs, the base has validated and parsed the string, so the
        /// positioned properties are already set.
        /// </summary>
        public VinCodeISO3779(string vinCode) : base(vinCode)
        {
            modelYearLookup.Add("A", new[] { 1980, 2010 });
            modelYearLookup.Add("B", new[] { 1981, 2011 });
            modelYearLookup.Add("C", new[] { 1982, 2012 });
            modelYearLookup.Add("D", new[] { 1983, 2013 });
            modelYearLookup.Add("E", new[] { 1984, 2014 });
            modelYearLookup.Add("F", new[] { 1985, 2015 });
            modelYearLookup.Add("G", new[] { 1986, 2016 });
            modelYearLookup.Add("H", new[] { 1987, 2017 });
            modelYearLookup.Add("J", new[] { 1988, 2018 });
            modelYearLookup.Add("K", new[] { 1989, 2019 });
            modelYearLookup.Add("L", new[] { 1990, 2020 });
            modelYearLookup.Add("M", new[] { 1991, 2021 });
            modelYearLookup.Add("N", new[] { 1992, 2022 });
            modelYearLookup.Add("P", new[] { 1993, 2023 });
            modelYearLookup.Add("R", new[] { 1994, 2024 });
            modelYearLookup.Add("S", new[] { 1995, 2025 });
            modelYearLookup.Add("T", new[] { 1996, 2026 });
            modelYearLookup.Add("V", new[] { 1997, 2027 });
            modelYearLookup.Add("W", new[] { 1998, 2028 });
            modelYearLookup.Add("X", new[] { 1999, 2029 });
            modelYearLookup.Add("Y", new[] { 2000, 2030 });
            modelYearLookup.Add("1", new[] { 2001, 2031 });
            modelYearLookup.Add("2", new[] { 2002, 2032 });
            modelYearLookup.Add("3", new[] { 2003, 2033 });
            modelYearLookup.Add("4", new[] { 2004, 2034 });
            modelYearLookup.Add("5", new[] { 2005, 2035 });
            modelYearLookup.Add("6", new[] { 2006, 2036 });
            modelYearLookup.Add("7", new[] { 2007, 2037 });
            modelYearLookup.Add("8", new[] { 2008, 2038 });
            modelYearLookup.Add("9", new[] { 2009, 2039 });
        }

        /// <summary>
        /// TryGetValue leaves result null for a missing key, so a character absent from the table
        /// ("I", "O", "Q", "U", "Z" or "0") returns null. Matching is case-sensitive, so "l" also
        /// returns null.
        /// </summary>
        int[] ParseModelYear(string modelYear)
        {
            int[] result;
            modelYearLookup.TryGetValue(modelYear, out result);
            return result;
        }

        /// <summary>
        /// WMI reads indices 0–2, the descriptor section reads 3–8 and the identifier section reads
        /// 9–16, which together cover all 17 characters.
        /// </summary>
        [VinCodePosition(0, 3)]
        public string WorldManufactureIndex { get; private set; }

        [VinCodePosition(3, 6)]
        public string VehicleDescriptorSection { get; private set; }

        [VinCodePosition(9, 8)]
        public string VehicleIdentifierSection { get; private set; }

        /// <summary>
        /// The trailing comments count positions from 1, while the attribute indices count from 0.
        /// </summary>
        [VinCodePosition(0, 1)]
        public string CountryOfOrigin { get; private set; }         // Position 1

        [VinCodePosition(1, 1)]
        public string Manufacturer { get; private set; }            // Position 2

        [VinCodePosition(2, 1)]
        public string VehicleType { get; private set; }             // Position 3

        [VinCodePosition(3, 1)]
        public string Series { get; private set; }                  // Position 4

        [VinCodePosition(4, 1)]
        public string Engine { get; private set; }                  // Position 5

        [VinCodePosition(5, 1)]
        public string RestraintSystem { get; private set; }         // Position 6

        /// <summary>
        /// Reads two characters, at indices 6 and 7.
        /// </summary>
        [VinCodePosition(6, 2)]
        public string Model { get; private set; }                   // Position 7 + 8           

        [VinCodePosition(8, 1)]
        public string CheckDigit { get; private set; }              // Position 9

        [VinCodePosition(9, 1)]
        public string ModelYear { get; private set; }               // Position 10

        /// <summary>
        /// This property has no position attribute, so the base parser skips it. Each read looks up
        /// the year again, for example "L" gives [1990, 2020], and the caller must choose between
        /// the two years.
        /// </summary>
        public int[] ModelYears {
            get { return ParseModelYear(ModelYear); }
        }

        [VinCodePosition(10, 1)]
        public string AssemblyPart { get; private set; }            // Position 11

        /// <summary>
        /// For a 17-character string this range ends exactly at the last character. For a
        /// 12-character string, the range check passes (6 ≤ 12 and 11 &lt; 12), then Substring(11,
        /// 6) throws, and Parse wraps that in a VinCodeParsingException.
        /// </summary>
        [VinCodePosition(11, 6)]
        public string SerialNumber { get; private set; }
    }
}
