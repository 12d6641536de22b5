namespace Telrotia.ObvaTix.VinCodeDecoder.Types
{
	/// <summary>
	/// First Character of a Vehicle Identification Number (VIN)
	/// </summary>
	public class CountryOfOrigin
	{
		/// <summary>
		/// Code for the Country
		/// </summary>
		readonly char code;

		/// <summary>
		/// Country of origin
		/// </summary>
		readonly string country;

		/// <summary>
		/// Initializes a new instance of the <see cref="CountryOfOrigin"/> class.
		/// </summary>
		/// <param name="code">Country Code</param>
		/// <param name="country">Country Name</param>
		public CountryOfOrigin(char code, string country)
		{
			this.code = code;
			this.country = country;
		}

		/// <summary>
		/// Gets the code.
		/// </summary>
		public char Code
		{
			get { return code; }
		}

		/// <summary>
		/// Gets the country.
		/// </summary>
		public string Country
		{
			get { return country; }
		}

	}
}
