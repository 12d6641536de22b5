/*
 * Holds a fixed list of country codes built in the constructor. A lookup returns the first entry
 * whose code matches the given character, or null when none does.
 */
using System.Collections.Generic;

namespace Telrotia.ObvaTix.VinCodeDecoder.Types
{
	public class CountryOfOriginFactory
	{
		readonly List<CountryOfOrigin> countries = new List<CountryOfOrigin>();

		/// <summary>
		/// Initializes a new instance of the <see cref="CountryOfOriginFactory"/> class.
		/// </summary>
		public CountryOfOriginFactory()
		{
			countries.Add(new CountryOfOrigin('W', "Germany"));
			countries.Add(new CountryOfOrigin('3', "Mexico"));
			countries.Add(new CountryOfOrigin('9', "Brazil"));
			countries.Add(new CountryOfOrigin('1', "USA"));
			countries.Add(new CountryOfOrigin('A', "Afrika"));
		}

		public CountryOfOrigin GetCountry(char code)
		{
			// Find scans the list in order and compares characters exactly, so 'w' matches
			// nothing.
			return countries.Find(f => f.Code == code);
		}
	}
}
