using System;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;

namespace Dortavik.Library.Utils
{
    public static class SerializeUtils
    {
        public static string XmlSerialize<T>(T obj)
        {
            return XmlSerialize<T>(obj, new Type[0]);
        }

        /// <summary>
        /// knownTypes lists the subclasses that may stand where T's members are declared.
        /// </summary>
        public static string XmlSerialize<T>(T obj, Type[] knownTypes)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T), knownTypes);
            using (StringWriter writer = new StringWriter(CultureInfo.InvariantCulture))
            {
                serializer.Serialize(writer, obj);
                return writer.ToString();
            }
        }

        public static T XmlDeserialize<T>(string xml)
        {
            return XmlDeserialize<T>(xml, new Type[0]);
        }

        public static T XmlDeserialize<T>(string xml, Type[] knownTypes)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T), knownTypes);
            using (StringReader reader = new StringReader(xml))
            {
                return (T)serializer.Deserialize(reader);
            }
        }

        /// <summary>
        /// Deep copy through binary serialization, so the object's type and all its fields must be
        /// serializable.
        /// </summary>
        public static T Clone<T>(T obj, CloneSettings settings)
        {
            BinaryFormatter formatter = new BinaryFormatter(null, new StreamingContext(settings.Context));
            using (MemoryStream stream = new MemoryStream())
            {
                formatter.Serialize(stream, obj);
                stream.Position = 0;
                return (T)formatter.Deserialize(stream);
            }
        }
    }
}
