/*
 * Turns objects into bytes or files with BinaryFormatter, reads them back from bytes, files or
 * base64 text, and writes typed arrays as XML text for stored procedures. Every binary call uses a
 * formatter with NonSerializableSurrogateSelector. A file must be read in the same binary or XML
 * mode it was written in.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Xml.Serialization;
using RBD.Client.Interfaces;
using TORNETOR.Client.Common.SerializerSurrogate;

namespace RBD.Client.Components
{
    /// <summary>
    /// Двоичная сериализация (BinaryFormatter; несериализуемые типы идут через
    /// NonSerializableSurrogateSelector) и XML-сериализация массивов для хранимых процедур.
    /// </summary>
    public class ClientSerializer : ISerializer
    {
        /// <summary>
        /// A new formatter is built for each call, with the same surrogate selector and the All
        /// streaming context for writing and reading.
        /// </summary>
        private static BinaryFormatter CreateFormatter()
        {
            return new BinaryFormatter
            {
                SurrogateSelector = new NonSerializableSurrogateSelector(),
                Context = new StreamingContext(StreamingContextStates.All)
            };
        }

        public byte[] Serialize(object obj)
        {
            using (var stream = new MemoryStream())
            {
                CreateFormatter().Serialize(stream, obj);
                return stream.ToArray();
            }
        }

        public string Serialize<T>(T[] items)
        {
            // The text includes the XML declaration, which names UTF-16 because the target is a
            // StringWriter.
            var serializer = new XmlSerializer(typeof(T[]));
            using (var writer = new StringWriter())
            {
                serializer.Serialize(writer, items);
                return writer.ToString();
            }
        }

        public void Serialize(string fileName, object obj, bool binary = true)
        {
            // File.Create replaces any existing file. In XML mode the runtime type of obj picks
            // the serializer, so obj must not be null.
            using (var stream = File.Create(fileName))
            {
                if (binary)
                {
                    CreateFormatter().Serialize(stream, obj);
                }
                else
                {
                    new XmlSerializer(obj.GetType()).Serialize(stream, obj);
                }
            }
        }

        public T Deserialize<T>(byte[] data)
        {
            using (var stream = new MemoryStream(data))
            {
                return (T)CreateFormatter().Deserialize(stream);
            }
        }

        public T Deserialize<T>(string fileName, bool binary = true)
        {
            using (var stream = File.OpenRead(fileName))
            {
                if (binary)
                {
                    return (T)CreateFormatter().Deserialize(stream);
                }
                // XML reading uses typeof(T), which must match the type the file was written as.
                return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
            }
        }

        public T DeserializeFromText<T>(string base64Text)
        {
            // The text must be base64 of bytes produced by Serialize(object); text that is not
            // valid base64 throws FormatException.
            return Deserialize<T>(Convert.FromBase64String(base64Text));
        }
    }
}
