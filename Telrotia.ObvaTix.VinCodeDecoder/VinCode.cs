/*
 * Wraps one VIN that has passed the form check, and decodes it on demand. FromString validates the
 * string and builds a VinCodeISO3779 parser, and every public property reads from that parser.
 * Country, type code, plant and manufacturer are each looked up once through the shared
 * TypesFactory and cached in a field. A lookup that returns null is repeated on the next access.
 * The valid years depend on Model, so reading ValidModelYears may trigger the type-code lookup
 * first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telrotia.ObvaTix.VinCodeDecoder.Helpers;
using Telrotia.ObvaTix.VinCodeDecoder.Types;
using Telrotia.ObvaTix.VinCodeDecoder.Parsers;
using TypeCode = Telrotia.ObvaTix.VinCodeDecoder.Types.TypeCode;

namespace Telrotia.ObvaTix.VinCodeDecoder
{
  public class VinCode
  {
    private readonly VinCodeISO3779 parser;
    private CountryOfOrigin countryOfOrigin;
    private TypeCode typeCode;
    private AssemblyPart assemblyPart;
    private WorldManufactureIndex worldManufactureIndex;
    private int[] validYears;
    private bool? isValvivia;
    /// <summary>
    /// The manufacturer segment is compared against these codes exactly and case-sensitively.
    /// </summary>
    private readonly string[] valviviaWmiCodes = new [] {"WAU", "WUA", "WAC", "TRU"};

    private readonly TypesFactory typesFactory = TypesFactory.Instance;

    /// <summary>
    /// Private, so an instance exists only after FromString's validation has passed.
    /// </summary>
    private VinCode(VinCodeISO3779 parser)
    {
      this.parser = parser;
    }

    private CountryOfOrigin GetCountryOfOrigin()
    {
      if (this.countryOfOrigin == null)
      {
        // Only the first element of the parser's country-of-origin value is used as the lookup
        // key.
        var code = this.parser.CountryOfOrigin[0];
        this.countryOfOrigin = this.typesFactory.CountryOfOriginFactory.GetCountry(code);
      }

      return this.countryOfOrigin;
    }

    private TypeCode GetTypeCode()
    {
      if (this.typeCode == null)
      {
        this.typeCode = this.typesFactory.TypeCodeFactory.GetTypeCode(this.parser.Model);
        
      }

      return this.typeCode;
    }

    private AssemblyPart GetAssemblyPart()
    {
      if(this.assemblyPart == null)
      {
        this.assemblyPart = this.typesFactory.AssemblyPartFactory.GetAssemblyPart(this.parser.AssemblyPart);
      }

      return this.assemblyPart;
    }

    private WorldManufactureIndex GetWorldManufactureIndex()
    {
      if(this.worldManufactureIndex == null)
      {
        this.worldManufactureIndex = this.typesFactory.WorldManufactureIndexFactory.GetWorldManufactureIndex(this.parser.WorldManufactureIndex);
      }

      return this.worldManufactureIndex;
    }

    private int[] GetValidYears()
    {
      // With no decoded type code there is no range to filter by, so every year the parser reports
      // is kept. That non-null result then skips the filtering block below.
      if (this.Model == null)
      {
        this.validYears = this.VinIso.ModelYears;
      }
      // Years outside the model's range for this manufacturer code are dropped. A null yearTo means
      // the model is still in production, so there is no upper limit. Example: a range of
      // 2005–2008 with parser years {1975, 2005} gives {2005}.
      if(this.validYears == null)
      {
        // Both limits are read for the current manufacturer code, so the same type code can yield
        // different ranges under different WMIs.
        var yearFrom = this.Model.GetYearFrom(this.VinIso.WorldManufactureIndex);
        var yearTo = this.Model.GetYearTo(this.VinIso.WorldManufactureIndex);

        this.validYears = this.VinIso.ModelYears.Where(f => f >= yearFrom && (yearTo == null || f <= yearTo)).ToArray();
      }

      return this.validYears;
    }

    private bool GetIsValvivia()
    {
      if(!this.isValvivia.HasValue)
      {
        // Stored in a nullable bool so the list search runs only on the first read. After that the
        // stored value is returned.
        this.isValvivia = this.valviviaWmiCodes.Contains(this.VinIso.WorldManufactureIndex);

      }

      return this.isValvivia.Value;
    }

    public static VinCode FromString(string vinCode)
    {
      // Throws ArgumentNullException for null or empty input, and VinCodeVerificationException for
      // a wrong length or a disallowed character. The parser is built only after these checks
      // pass.
      DecoderHelper.FormalCheck(vinCode);

      var parser = new VinCodeISO3779(vinCode);

      return new VinCode(parser);
    }

    public static VinCode FromString(string vinCode, out string message)
    {
      // On success the message stays null. On any exception, including one from the parser, the
      // method returns null and the exception's message.
      message = null;
      VinCode code = null;

      try
      {
        code = VinCode.FromString(vinCode);
      }
      catch(Exception ex)
      {
        message = ex.Message;
      }

      return code;
    }

    public override string ToString()
    {
      return this.parser.VinCode;
    }

    public string Vin
    {
      get { return this.parser.VinCode; }
    }

    public bool IsValvivia
    {
      get { return GetIsValvivia(); }
    }

    public int[] ValidModelYears
    {
      get { return GetValidYears(); }
    }
    
    public CountryOfOrigin CountryOfOrigin
    {
      get { return GetCountryOfOrigin(); }
    }

    public TypeCode Model
    {
      get
      {
        return GetTypeCode();
      }
    }

    public AssemblyPart Factory
    {
      get { return GetAssemblyPart(); }
    }

    public WorldManufactureIndex Manufacturer
    {
      get { return GetWorldManufactureIndex(); }
    }

    public VinCodeISO3779 VinIso
    {
      get { return this.parser; }
    }

    public Dictionary<string, string> RawData { get { return this.parser.RawRepresentation; } }
  }
}
