using System;
using System.Xml;
using Newtonsoft.Json;

namespace PrileRia.Model.EntityTB
{
    /// <summary>
    /// XmlDocument 以 OuterXml 字符串的形式保存到工程文件中
    /// </summary>
    public class XmlDocumentConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return typeof(XmlDocument).IsAssignableFrom(objectType);
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            writer.WriteValue(((XmlDocument)value).OuterXml);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
                return null;
            XmlDocument doc = new XmlDocument();
            doc.PreserveWhitespace = true;
            string xml = (string)reader.Value;
            if (!string.IsNullOrEmpty(xml))
                doc.LoadXml(xml);
            return doc;
        }
    }
}
