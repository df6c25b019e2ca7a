/*
 * Writes attribute values as JSON objects of the form {"type": ..., "value": ...}, choosing how to
 * format the value from the type string. Date, date-time and time strings are reformatted to ISO
 * 8601. Numeric and boolean kinds are converted through TypesUtils before writing. Reading throws,
 * so the converter only works for serialization.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ObdaLor.Common.Utils;
using ObdaLor.SpectrumSpatialInterop.Spatial.Common;
using ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs;

namespace ObdaLor.SpectrumSpatialInterop.Json
{
    public class AttributeValueConverter : JsonConverter
    {
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            var attributeValue = value as AttributeValue;

            writer.WriteStartObject();
            writer.WritePropertyName("type");
            writer.WriteValue(attributeValue.type);
            writer.WritePropertyName("value");

            // Each case casts to the subclass that matches the type string, so the type text has
            // to agree with the object's runtime class for the cast to yield an object.
            switch (attributeValue.type)
            {
                case "StringValue":
                    var stringValue = attributeValue as AttributeStringValue;
                    writer.WriteValue(stringValue.value);
                    break;
                case "DateValue":
                    var dateValue = attributeValue as AttributeDateValue;
                    // Date, date-time and time text is rewritten into ISO 8601 form by
                    // DateTimeUtilities rather than copied as stored.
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
                    // The numeric kinds pass through TypesUtils conversions, so the JSON receives
                    // the converted value rather than the stored one.
                    writer.WriteValue(TypesUtils.GetDouble((attributeValue as AttributeDoubleValue).value));
                    break;
                case "DecimalValue":
                    writer.WriteValue(TypesUtils.GetDecimal((attributeValue as AttributeDecimalValue).value));
                    break;
                case "IntegerValue":
                    writer.WriteValue(TypesUtils.GetInt((attributeValue as AttributeIntegerValue).value));
                    break;
                case "BooleanValue":
                    // The return value of TryParseBool is ignored, so whatever it leaves in
                    // booleanValue is what gets written.
                    bool booleanValue;
                    TypesUtils.TryParseBool((attributeValue as AttributeBooleanValue).value, out booleanValue);
                    writer.WriteValue(booleanValue);
                    break;
                case "ShortValue":
                    writer.WriteValue(TypesUtils.GetShort((attributeValue as AttributeShortValue).value));
                    break;
                case "LongValue":
                    writer.WriteValue(TypesUtils.GetLong((attributeValue as AttributeLongValue).value));
                    break;
            }

            writer.WriteEndObject();
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // Deserializing through this converter always fails with NotSupportedException.
            throw new NotSupportedException();
        }

        public override bool CanConvert(Type objectType)
        {
            // Matches only the exact AttributeValue type; subclasses such as AttributeStringValue
            // do not match this test.
            return (objectType == typeof(AttributeValue));
        }
    }
}
