using System;

namespace Telrotia.ObvaTix.VinCodeDecoder.Parsers
{
	/// <summary>
	/// Specify the Position and the <see cref="Length"/> that a Property values should be parse from
	/// </summary>
	public class VinCodePositionAttribute : Attribute
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="VinCodePositionAttribute"/> class.
		/// </summary>
		/// <param name="position">Position number.</param>
		/// <param name="length">Length.</param>
		/// <exception cref="ArgumentOutOfRangeException"><see cref="length"/> Must be more then zero!</exception>
		public VinCodePositionAttribute(uint position, uint length)
		{
			// A zero length would yield an empty field, so it is refused when the attribute is
			// built.
			if (length == 0)
				throw new ArgumentOutOfRangeException("length", "Length can not be zero!");

			Position = position;
			Length = length;
		}

		/// <summary>
		/// Gets or sets the position.
		/// </summary>
		/// <value>The position.</value>
		public uint Position { get; private set; }

		/// <summary>
		/// Gets or sets the length.
		/// </summary>
		/// <value>The length.</value>
		public uint Length { get; private set; }

		/// <summary>
		/// Determines whether this instance is valid range the specified vinCode length.
		/// </summary>
		/// <returns><c>true</c> if this instance is valid range the specified vinCode length; otherwise, <c>false</c>.</returns>
		/// <param name="vinCodeLength">Vin code length.</param>
		public bool IsValidRange(int vinCodeLength)
		{
			// Checks each bound alone, not Position + Length; e.g. (11, 6) passes for length 16
			// and only fails later in Parse.
			return Length <= vinCodeLength && Position < vinCodeLength;
		}
	}
}
