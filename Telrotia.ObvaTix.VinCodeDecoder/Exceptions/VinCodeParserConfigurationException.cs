/*
 * Exception that carries only a message, passed to the base Exception.
 */
using System;

namespace Telrotia.ObvaTix.VinCodeDecoder.Exceptions
{
    public class VinCodeParserConfigurationException : Exception
    {
        public VinCodeParserConfigurationException(string message) : base(message)
        {
        }
    }
}
