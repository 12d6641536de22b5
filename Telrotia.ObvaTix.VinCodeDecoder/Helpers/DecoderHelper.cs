/*
 * Validates a VIN string's form before it is decoded. FormalCheck rejects null or empty input, any
 * length other than 17, and any character outside the allowed set. The set holds only uppercase
 * letters without I, O and Q, plus digits, so lowercase input fails. It throws on the first
 * failure it finds.
 */
using System;
using System.Linq;
using Telrotia.ObvaTix.VinCodeDecoder.Exceptions;

namespace Telrotia.ObvaTix.VinCodeDecoder.Helpers
{
  public class DecoderHelper
  {
    private const string allowedChars = "ABCDEFGHJKLMNPRSTUVWXYZ1234567890";
    private const int codeLength = 17;

    private DecoderHelper()
    { }

    public static void FormalCheck(string vinCode)
    {
      if(string.IsNullOrEmpty(vinCode))
      {
        // Empty strings also land here, so an empty VIN gets the null-argument exception rather
        // than the length error.
        throw new ArgumentNullException("vinCode", "VinCode can not be null!");
      }

      if( vinCode.Length != codeLength)
      {
        throw new VinCodeVerificationException(vinCode, string.Format("VinCode has unexpected length {0}, expected {1}", vinCode.Length, codeLength));
      }

      // Runs only after the length check passes, so exactly 17 characters are scanned. The first
      // character not in allowedChars raises the error and names that character.
      foreach(var chr in vinCode)
      {
        if( !allowedChars.Contains(chr))
        {
          throw new VinCodeVerificationException(vinCode, string.Format("VinCode contains not allowed character '{0}'", chr));
        }
      }  

    }

   public int CodeLength
    {
      get { return codeLength; }
    }

   public string AllowedChars
    {
      get { return allowedChars; }
    }
  }
}
