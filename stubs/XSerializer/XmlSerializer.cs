// A small replacement for the XSerializer library (not served on NuGet), not that library:
// it hands on to System.Xml.Serialization.XmlSerializer.
using System.IO;

namespace XSerializer
{
    public class XmlSerializer<T>
    {
        private readonly System.Xml.Serialization.XmlSerializer _serializer = new System.Xml.Serialization.XmlSerializer(typeof(T));

        public void Serialize(Stream stream, T instance)
        {
            _serializer.Serialize(stream, instance);
        }
    }
}
