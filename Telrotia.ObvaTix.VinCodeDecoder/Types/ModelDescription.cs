/*
 * Describes a model variant: name, platform, chassis and the span of production years. An optional
 * exclusive WMI can tie the variant to a single manufacturer code. The two predicates let a caller
 * filter candidates by model year and by WMI. ToString builds a comma-separated label that leaves
 * out empty parts.
 */
using System;
using System.Linq;
using System.Text;

namespace Telrotia.ObvaTix.VinCodeDecoder.Types
{
  public class ModelDescription
  {
    #region Constructors and finalizers

    /// <summary>
    /// Chains to the main constructor with an empty exclusive WMI. IsValidByWmiCode then returns
    /// false for every code.
    /// </summary>
    public ModelDescription(string model, string platform, string chassis, int yearFrom, int? yearTo = null)
      : this(model, platform, chassis, string.Empty, yearFrom, yearTo) { }

    public ModelDescription(string model, string platform, string chassis, string exclusiveWmi, int yearFrom, int? yearTo = null)
    {
      this.Model = model;
      this.Platform = platform;
      this.Chassis = chassis;
      this.ExclusiveWmi = exclusiveWmi;
      this.YearFrom = yearFrom;
      this.YearTo = yearTo;

     }

    #endregion Constructors and finalizers

    #region Properties

    public string Model { get; private set; }

    public string Platform { get; private set; }

    public string Chassis { get; private set; }

    public string ExclusiveWmi { get; private set; }

    public int YearFrom { get; private set; }

    public int? YearTo { get; private set; }
    #endregion Properties

    #region Methods

    /// <summary>
    /// Platform and chassis are skipped when null or empty, and the end year is added only when
    /// set. For example, model "X", empty platform, chassis "C", 2005 to null gives "X, C, 2005".
    /// With an end year of 2008 it gives "X, C, 2005 - 2008".
    /// </summary>
    public override string ToString()
    {
      var builder = new StringBuilder();
      builder.Append(this.Model);

      if (!string.IsNullOrEmpty(this.Platform))
      {
        builder.AppendFormat(", {0}", this.Platform);
      }

      if (!string.IsNullOrEmpty(this.Chassis))
      {
        builder.AppendFormat(", {0}", this.Chassis);
      }

      builder.AppendFormat(", {0}", this.YearFrom);

      if (this.YearTo != null)
      {
        builder.AppendFormat(" - {0}", this.YearTo);
      }

      return builder.ToString();
    }

    public bool IsValidByModelYear(int? modelYear)
    {
      // A null year means the year is unknown, so the model passes. For a 2005–2008 range, 2007
      // passes and 2009 fails. When YearTo is null there is no upper bound, so any year from 2005
      // on passes.
      return modelYear == null || (this.YearFrom <= modelYear && (this.YearTo == null || modelYear <= this.YearTo));
    }

    public bool IsValidByWmiCode(string wmiCode)
    {
      // An empty ExclusiveWmi matches nothing, not everything. Otherwise the comparison is an
      // exact, case-sensitive match, e.g. "WAU" matches only "WAU".
      return !string.IsNullOrEmpty(this.ExclusiveWmi) && this.ExclusiveWmi.Equals(wmiCode);
    }
    #endregion Methods
  }
}
