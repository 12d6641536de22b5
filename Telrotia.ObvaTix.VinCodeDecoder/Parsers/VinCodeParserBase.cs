/*
 * Parses a string by reflection. The constructor rejects null or empty input, gathers every
 * property of the runtime type that carries a VinCodePositionAttribute, and then copies each
 * attribute's substring into that property and into a dictionary keyed by property name. Check
 * fills the property map that Parse then consumes, so Check must run first. Range and substring
 * failures surface as VinCodeParsingException, naming the property and its range.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using Telrotia.ObvaTix.VinCodeDecoder.Exceptions;

namespace Telrotia.ObvaTix.VinCodeDecoder.Parsers
{
    public class VinCodeParserBase
    {
        /// <summary>
        /// Filled by Check with each positioned property and its attribute, and iterated by Parse.
        /// </summary>
        readonly Dictionary<PropertyInfo, VinCodePositionAttribute> properties = new Dictionary<PropertyInfo, VinCodePositionAttribute>();
        /// <summary>
        /// Maps property name to extracted substring. RawRepresentation returns this same instance,
        /// so callers can change it.
        /// </summary>
        readonly Dictionary<string, string> rawRepresentation = new Dictionary<string, string>();

        public VinCodeParserBase(string vinCode)
        {
            // Runs before VinCode is set, which is why the input is passed in. An empty string
            // also raises ArgumentNullException.
            Check(vinCode);

            VinCode = vinCode;
            Parse();
        }

        private void Check(string vinCode)
        {
            if (string.IsNullOrEmpty(vinCode))
                throw new ArgumentNullException("vinCode", "VinCode can not be null!");

            // GetType returns the most derived type, so attributes declared on subclasses such as
            // VinCodeISO3779 are found.
            var type = GetType();
            var typeProperties = type.GetRuntimeProperties();
            if (typeProperties == null || typeProperties.Count() == 0)
                throw new InvalidOperationException("There are no properties defined in the parser!");

            foreach (var property in typeProperties)
            {
                var attributes = property.GetCustomAttributes();
                if (attributes == null || attributes.Count() == 0)
                    continue;

                // IsValidRange tests start and length separately, not their sum. For a length of
                // 17, Position 16 with Length 2 passes here and then fails in Parse.
                foreach (VinCodePositionAttribute attribute in attributes.OfType<VinCodePositionAttribute>())
                {
                    if (attribute.IsValidRange(vinCode.Length))
                        properties.Add(property, attribute);
                    else
                    {
                        var message = string.Format("Error during parsing property '{0}'", property.Name);

                        throw new VinCodeParsingException(vinCode, property.Name, attribute.Position, attribute.Length, message);
                    }
                }
            }
        }

        private void Parse()
        {
            foreach (var keyValuePair in properties)
            {
                int index = (int)keyValuePair.Value.Position;
                int length = (int)keyValuePair.Value.Length;
                try
                {
                    // Any failure here, whether from Substring, SetValue or a repeated name in
                    // Add, is rethrown with the property and range, keeping the original as the
                    // inner exception.
                    var rawValue = VinCode.Substring(index, length);
                    keyValuePair.Key.SetValue(this, rawValue);
                    rawRepresentation.Add(keyValuePair.Key.Name, rawValue);
                }
                catch (Exception ex)
                {
                    var message = string.Format("Error during parsing property '{0}'", keyValuePair.Key.Name);

                    throw new VinCodeParsingException(VinCode, keyValuePair.Key.Name, (uint)index, (uint)length, message, ex);
                }
            }
        }

        public string VinCode { get; private set; }

        public Dictionary<string, string> RawRepresentation
        {
            get { return rawRepresentation; }
        }
    }
}
