using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;

namespace Dortavik.Library.Utils
{
    public static class SerializeUtils
    {
        private static readonly ConcurrentDictionary<Tuple<Type, Type[]>, XmlSerializer> serializers = new ConcurrentDictionary<Tuple<Type, Type[]>, XmlSerializer>();

        public static string XmlSerialize<T>(T obj)
        {
            return XmlSerialize<T>(obj, Type.EmptyTypes);
        }

        /// <summary>
        /// knownTypes lists the subclasses that may stand where T's members are declared.
        /// </summary>
        public static string XmlSerialize<T>(T obj, Type[] knownTypes)
        {
            XmlSerializer serializer = GetSerializer(typeof(T), knownTypes);
            using (StringWriter writer = new StringWriter(CultureInfo.InvariantCulture))
            {
                serializer.Serialize(writer, obj);
                return writer.ToString();
            }
        }

        public static T XmlDeserialize<T>(string xml)
        {
            return XmlDeserialize<T>(xml, Type.EmptyTypes);
        }

        public static T XmlDeserialize<T>(string xml, Type[] knownTypes)
        {
            XmlSerializer serializer = GetSerializer(typeof(T), knownTypes);
            using (StringReader reader = new StringReader(xml))
            {
                return (T)serializer.Deserialize(reader);
            }
        }

        /// <summary>
        /// One serializer per type and known-types array, made on first use: the framework keeps
        /// none that was made with known types, and each new one builds and loads an assembly of
        /// its own. The array counts by reference, as the callers pass one shared array.
        /// </summary>
        private static XmlSerializer GetSerializer(Type type, Type[] knownTypes)
        {
            return serializers.GetOrAdd(Tuple.Create(type, knownTypes), key => new XmlSerializer(key.Item1, key.Item2));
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
