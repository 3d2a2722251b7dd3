/*
 * Converts an object to an XML string and parses an XML string back into a typed list, both with
 * XmlSerializer.
 */
using System.IO;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace Garnovex.Mobile
{
    public static class XmlHelpers
    {
        public static string SerializeObject<T>(object obj)
        {
            TextWriter writer = new StringWriter();
            // The serializer is built from the runtime type of obj.
            XmlSerializer xmlizer = new XmlSerializer(obj.GetType());
            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            // The empty prefix and namespace pair keeps the xsi and xsd declarations out of the
            // output.
            ns.Add("", "");
            xmlizer.Serialize(writer, obj, ns);
            return writer.ToString();
        }

        public static List<T> DeserializeObject<T>(string xml)
        {
            // The XML must have a list root as XmlSerializer writes it, for example
            // ArrayOfMenuInfo for List<MenuInfo>.
            var serializer = new XmlSerializer(typeof(List<T>));

            var read = new StringReader(xml);
            return (List<T>)serializer.Deserialize(read);
        }
    }

}
