using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ObdaLor.Common.Utils;
using ObdaLor.SpectrumSpatialInterop.Spatial.Common;
using ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs;

namespace ObdaLor.SpectrumSpatialInterop.Json
{
    /// <summary>
    /// Writes an AttributeValue as an object with "type" and "value", turning the stored string
    /// into a typed JSON value.
    /// </summary>
    public class AttributeValueConverter : JsonConverter
    {
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // A value whose runtime class does not match its type string makes the cast below
            // yield null and the write fail.
            var attributeValue = value as AttributeValue;

            writer.WriteStartObject();
            writer.WritePropertyName("type");
            writer.WriteValue(attributeValue.type);
            // The "value" name is always written, so an unknown type string leaves the property
            // with no value.
            writer.WritePropertyName("value");

            switch (attributeValue.type)
            {
                case "StringValue":
                    var stringValue = attributeValue as AttributeStringValue;
                    writer.WriteValue(stringValue.value);
                    break;
                case "DateValue":
                    var dateValue = attributeValue as AttributeDateValue;
                    // Dates, date-times and times are reformatted to ISO 8601 strings before
                    // writing.
                    writer.WriteValue(DateTimeUtilities.DateStringToISO8601Format(dateValue.value));
                    break;
                case "DateTimeValue":
                    var dateTimeValue = attributeValue as AttributeDateTimeValue;
                    writer.WriteValue(DateTimeUtilities.DateTimeStringToISO8601Format(dateTimeValue.value));
                    break;
                case "TimeValue":
                    var timeValue = attributeValue as AttributeTimeValue;
                    writer.WriteValue(DateTimeUtilities.TimeStringToISO8601Format(timeValue.value));
                    break;
                case "DoubleValue":
                    // Numeric kinds are parsed from their stored strings so the JSON holds
                    // numbers, not quoted text.
                    var doubleValue = TypesUtils.GetDouble((attributeValue as AttributeDoubleValue).value);
                    writer.WriteValue(doubleValue);
                    break;
                case "DecimalValue":
                    var decimalValue = TypesUtils.GetDecimal((attributeValue as AttributeDecimalValue).value);
                    writer.WriteValue(decimalValue);
                    break;
                case "IntegerValue":
                    var integerValue = TypesUtils.GetInt((attributeValue as AttributeIntegerValue).value);
                    writer.WriteValue(integerValue);
                    break;
                case "BooleanValue":
                    bool booleanValue;
                    // The parse result is ignored, so text that does not parse is written as
                    // false.
                    TypesUtils.TryParseBool((attributeValue as AttributeBooleanValue).value, out booleanValue);
                    writer.WriteValue(booleanValue);
                    break;
                case "ShortValue":
                    var shortValue = TypesUtils.GetShort((attributeValue as AttributeShortValue).value);
                    writer.WriteValue(shortValue);
                    break;
                case "LongValue":
                    var longValue = TypesUtils.GetLong((attributeValue as AttributeLongValue).value);
                    writer.WriteValue(longValue);
                    break;
            }

            writer.WriteEndObject();
        }

        /// <summary>
        /// Only writing is supported; reading this shape throws.
        /// </summary>
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }

        public override bool CanConvert(Type objectType)
        {
            return (objectType == typeof(AttributeValue));
        }
    }
}
