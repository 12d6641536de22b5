/*
 * Exception that pairs a message with the VIN string it concerns, exposed read-only through
 * VinCode.
 */
using System;

namespace Telrotia.ObvaTix.VinCodeDecoder.Exceptions
{
    public class VinCodeVerificationException : Exception
    {
        readonly string vinCode;

        public VinCodeVerificationException(string vinCode, string message) : base(message)
        {
            this.vinCode = vinCode;
        }

        public string VinCode
        {
            get { return vinCode; }
        }
    }
}
