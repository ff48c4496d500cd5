/*
 * Makes a deep copy by serializing the object into memory with BinaryFormatter and reading it
 * back.
 */
namespace RBD.Client.Extensions
{
    using System;
    using System.IO;
    using System.Runtime.Serialization.Formatters.Binary;

    public static class ObjectCopierExtensions
    {
        public static T Clone<T>(T source)
        {
            // The check applies to T itself and runs before the null check, so a null of a
            // non-serializable type still throws.
            if (!typeof(T).IsSerializable)
            {
                throw new ArgumentException("The type must be serializable.", "source");
            }

            // Don't serialize a null object, simply return the default for that object
            if (Object.ReferenceEquals(source, null))
            {
                return default(T);
            }

            var formatter = new BinaryFormatter();
            using (Stream stream = new MemoryStream())
            {
                formatter.Serialize(stream, source);
                // The stream must be rewound to the start, or Deserialize would read from the end.
                stream.Seek(0, SeekOrigin.Begin);
                return (T)formatter.Deserialize(stream);
            }
        }
    }
}
