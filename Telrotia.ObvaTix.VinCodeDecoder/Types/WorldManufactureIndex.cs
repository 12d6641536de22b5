namespace Telrotia.ObvaTix.VinCodeDecoder.Types
{
  /// <summary>
  /// Immutable record of one manufacturer code, its maker name and its country.
  /// </summary>
  public class WorldManufactureIndex
  {
    public WorldManufactureIndex(string code, string description, string country)
    {
      this.Code = code;
      this.Description = description;
      this.Country = country;
    }
    public string Code { get; private set; }
    public string Country { get; private set; }
    public string Description { get; private set; }

    public override string ToString()
    {
      // Display form is "Description - Country", e.g. "Valvivia AG - Germany"; the code is left out.
      return string.Format("{0} - {1}", this.Description, this.Country);
    }
  }
}
