/*
 * Exception that records the VIN string, property name and zero-based character range that were
 * being parsed when parsing failed, alongside the message and an optional inner exception.
 */
using System;

namespace Telrotia.ObvaTix.VinCodeDecoder.Exceptions
{
    public class VinCodeParsingException : Exception
    {
        /// <summary>
        /// Chains to the full constructor with a null inner exception.
        /// </summary>
        public VinCodeParsingException(string vinCode, string propertyName, uint index, uint length, string message)
            : this(vinCode, propertyName, index, length, message, null)
        {
        }


        public VinCodeParsingException(string vinCode, string propertyName, uint index, uint length, string message, Exception innerException)
            : base(message, innerException)
        {
            VinCode = vinCode;
            PropertyName = propertyName;
            Index = index;
            Length = length;
        }

        public string VinCode { get; private set; }

        public string PropertyName { get; private set; }

        public uint Index { get; private set; }

        public uint Length { get; private set; }
    }
}
