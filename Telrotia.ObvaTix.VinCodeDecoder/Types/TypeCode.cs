/*
 * Groups model descriptions under one type code, filters them by model year and WMI, and derives
 * year spans and short names from them.
 */
using System.Collections.Generic;
using System.Linq;

namespace Telrotia.ObvaTix.VinCodeDecoder.Types
{
	/// <summary>
	/// A modified Internal Name for the car.
	/// </summary>
	public class TypeCode
	{
		public TypeCode(string typeCode)
		{
			Code = typeCode;
			Models = new List<ModelDescription>();

		}

		/// <summary>
		/// Keeps the models valid for the year, or all of them when the year is null. If any kept
		/// model names this WMI as its exclusive WMI, returns those valid for the WMI; otherwise
		/// returns only models with no exclusive WMI.
		/// </summary>
		public List<ModelDescription> ValidModels(string wmiCode, int? modelYear)
		{
			var models = Models.Where(f => (!modelYear.HasValue || f.IsValidByModelYear(modelYear))).ToList();
			if (models.Any(f => f.ExclusiveWmi.Equals(wmiCode)))
				return models.Where(f => f.IsValidByWmiCode(wmiCode)).ToList();

			return models.Where(f => string.IsNullOrEmpty(f.ExclusiveWmi)).ToList();
		}


		/// <summary>
		/// Earliest YearFrom across all models. Min throws InvalidOperationException when Models is
		/// empty.
		/// </summary>
		public int GetYearFrom(string wmiCode)
		{
			return Models.Min(f => f.YearFrom);
		}

		public int? GetYearTo(string wmiCode)
		{
			// A model still in production (YearTo null) leaves the type without an end year.
			return Models.Any(f => f.YearTo == null) ? null : Models.Max(f => f.YearTo);
		}

		public string SimpleName()
		{
			// Cuts each model name at its first space, so "Golf GTI" becomes "Golf", then joins
			// the distinct results with ", ".
			return string.Join(", ", Models.Select(f => f.Model.Substring(0, f.Model.IndexOf(" ") <= -1 ? f.Model.Length : f.Model.IndexOf(" "))).Distinct());
		}

		public string Code { get; private set; }

		public List<ModelDescription> Models { get; private set; }
	}
}
