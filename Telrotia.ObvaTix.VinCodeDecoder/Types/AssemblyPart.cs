/*
 * Immutable record of a plant: a lookup code plus the factory's name and country. ToString shows
 * only "name - country", not the code.
 */
namespace Telrotia.ObvaTix.VinCodeDecoder.Types
{
  public class AssemblyPart
  {
    public AssemblyPart(string code, string factoryName, string factoryCountry)
    {
      this.Code = code;
      this.FactoryName = factoryName;
      this.FactoryCountry = factoryCountry;
    }

    #region Properties

    public string Code { get; private set; }

    public string FactoryName { get; private set; }

    public string FactoryCountry { get; private set; }
    #endregion Properties

    #region Methods

    public override string ToString()
    {
      return string.Format("{0} - {1}", this.FactoryName, this.FactoryCountry);
    }
    #endregion Methods
  }
}
