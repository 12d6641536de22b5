/*
 * Checks the lookup tables reached through TypesFactory.Instance: known codes are found, unknown
 * ones give null, and empty or null keys throw. It then covers how a type code filters its models
 * by maker code and year and reports its production years. Finally, ModelDescription is checked
 * for its text form and its year and maker-code checks.
 */
using System;
using System.Linq;
using Telrotia.ObvaTix.VinCodeDecoder.Types;
using Xunit;

namespace Telrotia.ObvaTix.Tests
{
  public class TypesTests
  {
    /// <summary>
    /// Each test reads the same shared instance.
    /// </summary>
    readonly TypesFactory factory = TypesFactory.Instance;

    [Fact]
    public void LookupTablesFindKnownCodesAndGiveNullForUnknownOnes()
    {
      Assert.Equal("Mexico", factory.CountryOfOriginFactory.GetCountry('3').Country);
      Assert.Null(factory.CountryOfOriginFactory.GetCountry('Z'));

      // A two-character key such as "1G" is also found.
      Assert.Equal("General Motors", factory.WorldManufactureIndexFactory.GetWorldManufactureIndex("1G").Description);
      Assert.Null(factory.WorldManufactureIndexFactory.GetWorldManufactureIndex("JAZ"));
      // An unknown key gives null, while an empty key throws.
      Assert.Throws<ArgumentNullException>(() => factory.WorldManufactureIndexFactory.GetWorldManufactureIndex(string.Empty));

      Assert.Equal("Győr - Hungary", factory.AssemblyPartFactory.GetAssemblyPart("1").ToString());
      Assert.Null(factory.AssemblyPartFactory.GetAssemblyPart("X"));
      Assert.Throws<ArgumentNullException>(() => factory.AssemblyPartFactory.GetAssemblyPart(null));

      Assert.Equal("8J", factory.TypeCodeFactory.GetTypeCode("8J").Code);
      // Lookup is case-sensitive, so "8j" is not found.
      Assert.Null(factory.TypeCodeFactory.GetTypeCode("8j"));
    }

    [Fact]
    public void ValidModelsKeepsExclusiveModelsOnlyForTheirMakerCode()
    {
      var typeCode = factory.TypeCodeFactory.GetTypeCode("8K");

      // Under WUA only the model restricted to that code is kept; under WAU the other five remain,
      // six in all.
      Assert.Equal(new[] { "RS4 Avant" }, typeCode.ValidModels("WUA", null).Select(f => f.Model));
      Assert.Equal(new[] { "A4", "A4 Avant", "A4 Allroad Avant", "S4", "S4 Avant" },
        typeCode.ValidModels("WAU", null).Select(f => f.Model));
      // Passing a model year of 2007 leaves only A4.
      Assert.Equal(new[] { "A4" }, typeCode.ValidModels("WAU", 2007).Select(f => f.Model));
    }

    [Fact]
    public void TypeCodeNamesAndYearRange()
    {
      var inProduction = factory.TypeCodeFactory.GetTypeCode("8K");
      Assert.Equal("A4, S4, RS4", inProduction.SimpleName());
      Assert.Equal(2007, inProduction.GetYearFrom("WAU"));
      // A null end year means the type code is still in production.
      Assert.Null(inProduction.GetYearTo("WAU"));

      var ended = factory.TypeCodeFactory.GetTypeCode("8J");
      Assert.Equal(2006, ended.GetYearFrom("TRU"));
      Assert.Equal(2014, ended.GetYearTo("TRU"));
    }

    [Fact]
    public void ModelDescriptionTextAndYearValidity()
    {
      var ended = new ModelDescription("A4 Avant", "B8", "MLB", 2008, 2015);
      Assert.Equal("A4 Avant, B8, MLB, 2008 - 2015", ended.ToString());
      // A null year is accepted by every model.
      Assert.True(ended.IsValidByModelYear(null));
      // The range is inclusive at both ends, so 2015 passes while 2016 and 2007 fail.
      Assert.True(ended.IsValidByModelYear(2015));
      Assert.False(ended.IsValidByModelYear(2016));
      Assert.False(ended.IsValidByModelYear(2007));

      var inProduction = new ModelDescription("RS4 Avant", "B8", string.Empty, "WUA", 2012);
      // The empty platform is left out of the text, and an open end shows only the start year.
      Assert.Equal("RS4 Avant, B8, 2012", inProduction.ToString());
      Assert.True(inProduction.IsValidByModelYear(2030));
      // A model bound to a maker code accepts only that code.
      Assert.True(inProduction.IsValidByWmiCode("WUA"));
      Assert.False(inProduction.IsValidByWmiCode("WAU"));
    }
  }
}
