/*
 * Checks decoding from end to end through VinCode, then the formal checks in DecoderHelper and the
 * position-by-position split done by VinCodeISO3779. It also covers how VinCodeParserBase reports
 * a declared position that runs past the code, and the length rule of VinCodePositionAttribute.
 * Two small nested parsers declare such out-of-range positions.
 */
using System;
using System.Linq;
using Telrotia.ObvaTix.VinCodeDecoder;
using Telrotia.ObvaTix.VinCodeDecoder.Exceptions;
using Telrotia.ObvaTix.VinCodeDecoder.Helpers;
using Telrotia.ObvaTix.VinCodeDecoder.Parsers;
using Xunit;

namespace Telrotia.ObvaTix.Tests
{
  public class DecoderTests
  {
    [Fact]
    public void FromStringDecodesEveryPart()
    {
      var vin = VinCode.FromString("WAUZZZ8K9BA123456");

      Assert.Equal("WAUZZZ8K9BA123456", vin.Vin);
      Assert.Equal("WAUZZZ8K9BA123456", vin.ToString());
      Assert.Equal("Valvivia AG - Germany", vin.Manufacturer.ToString());
      Assert.Equal("Germany", vin.CountryOfOrigin.Country);
      Assert.Equal("8K", vin.Model.Code);
      // Six models in all: five under WAU and one under WUA, matching TypesTests.
      Assert.Equal(6, vin.Model.Models.Count);
      Assert.Equal("Ingolstadt", vin.Factory.FactoryName);
      Assert.True(vin.IsValvivia);
      // Year character B gives 1981 and 2011, and type code 8K starts in 2007, so only 2011
      // remains.
      Assert.Equal(new[] { 2011 }, vin.ValidModelYears);
      // RawData is keyed by the parser's property names.
      Assert.Equal("123456", vin.RawData["SerialNumber"]);
    }

    [Fact]
    public void ValidModelYearsKeepOnlyTheTypeCodesProductionYears()
    {
      // 8J was built 2006-2014: of 1980 and 2010 only 2010 stays.
      Assert.Equal(new[] { 2010 }, VinCode.FromString("TRUZZZ8J2A1234567").ValidModelYears);
      // An unknown type code keeps both years of the year character.
      Assert.Equal(new[] { 1980, 2010 }, VinCode.FromString("WAUZZZ992A1234567").ValidModelYears);
    }

    [Fact]
    public void IsValviviaIsFalseForAnotherMakersCode()
    {
      Assert.False(VinCode.FromString("WBAZZZ8K9BA123456").IsValvivia);
    }

    [Fact]
    public void FromStringWithMessageGivesNullAndTheErrorForABadVin()
    {
      string message;
      Assert.Null(VinCode.FromString("WAUZZZ8K9BA12345", out message));
      // The message reports the actual length, here 16.
      Assert.Equal("VinCode has unexpected length 16, expected 17", message);

      Assert.NotNull(VinCode.FromString("WAUZZZ8K9BA123456", out message));
      Assert.Null(message);
    }

    [Fact]
    public void FormalCheckRefusesEmptyWrongLengthAndDisallowedCharacters()
    {
      Assert.Throws<ArgumentNullException>(() => DecoderHelper.FormalCheck(null));
      Assert.Throws<ArgumentNullException>(() => DecoderHelper.FormalCheck(string.Empty));
      // Eighteen characters fail the length check, and the exception carries the rejected code.
      var length = Assert.Throws<VinCodeVerificationException>(() => DecoderHelper.FormalCheck("WAUZZZ8K9BA1234567"));
      Assert.Equal("WAUZZZ8K9BA1234567", length.VinCode);
      var character = Assert.Throws<VinCodeVerificationException>(() => DecoderHelper.FormalCheck("WAUZZZ8K9BA1234I6"));
      Assert.Equal("VinCode contains not allowed character 'I'", character.Message);
    }

    [Fact]
    public void Iso3779ParserFillsEachPositionAndBothModelYears()
    {
      var parser = new VinCodeISO3779("WAUZZZ8K9BA123456");

      Assert.Equal("WAU", parser.WorldManufactureIndex);
      // Characters 1 to 3 form the maker index, 4 to 9 the descriptor section and 10 to 17 the
      // identifier section. The model is characters 7 and 8, the check digit is 9, the year is 10
      // and the plant is 11.
      Assert.Equal("ZZZ8K9", parser.VehicleDescriptorSection);
      Assert.Equal("BA123456", parser.VehicleIdentifierSection);
      Assert.Equal("W", parser.CountryOfOrigin);
      Assert.Equal("8K", parser.Model);
      Assert.Equal("9", parser.CheckDigit);
      Assert.Equal("B", parser.ModelYear);
      Assert.Equal("A", parser.AssemblyPart);
      // One year character maps to two years thirty apart.
      Assert.Equal(new[] { 1981, 2011 }, parser.ModelYears);
      Assert.Equal(14, parser.RawRepresentation.Count);
      Assert.Equal("8K", parser.RawRepresentation["Model"]);
      // An unrecognised year character such as Z leaves ModelYears null.
      Assert.Null(new VinCodeISO3779("WAUZZZ8K9ZA123456").ModelYears);
    }

    /// <summary>
    /// Test-only parser whose single position starts at 17, past the end of a 17-character code.
    /// </summary>
    class StartPastTheEnd : VinCodeParserBase
    {
      public StartPastTheEnd(string vinCode) : base(vinCode) { }

      [VinCodePosition(17, 1)]
      public string Beyond { get; private set; }
    }

    /// <summary>
    /// Test-only parser whose position starts inside the code but needs 15 + 6 = 21 characters of a
    /// 17-character code.
    /// </summary>
    class EndPastTheEnd : VinCodeParserBase
    {
      public EndPastTheEnd(string vinCode) : base(vinCode) { }

      [VinCodePosition(15, 6)]
      public string Overrun { get; private set; }
    }

    [Fact]
    public void ParserWhosePositionRunsPastTheVinThrows()
    {
      var start = Assert.Throws<VinCodeParsingException>(() => new StartPastTheEnd("WAUZZZ8K9BA123456"));
      Assert.Equal("Beyond", start.PropertyName);
      // The failing position is reported as an unsigned index.
      Assert.Equal(17u, start.Index);

      var end = Assert.Throws<VinCodeParsingException>(() => new EndPastTheEnd("WAUZZZ8K9BA123456"));
      Assert.Equal("Overrun", end.PropertyName);
      // The overrun surfaces as an ArgumentOutOfRangeException wrapped as the inner exception.
      Assert.IsType<ArgumentOutOfRangeException>(end.InnerException);

      // An empty code is refused before any position is read.
      Assert.Throws<ArgumentNullException>(() => new VinCodeISO3779(string.Empty));
    }

    [Fact]
    public void PositionAttributeRefusesZeroLength()
    {
      Assert.Throws<ArgumentOutOfRangeException>(() => new VinCodePositionAttribute(3, 0));
    }
  }
}
