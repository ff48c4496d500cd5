/*
 * Converts arrays of search templates to and from BinaryFormatter bytes, and decides whether an
 * unpacked update package must be applied. Deserialize limits the types it will build through
 * TemplateBinder, while Serialize writes without a binder. IsUpdateNeeded runs the query in
 * sql/checkversion inside the unpacked folder when that file exists, and otherwise compares
 * version numbers. Both checks go through CastleActiveRecord, so ActiveRecord must be initialized
 * first.
 */
using System;
using System.Linq;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization;

namespace RBD.Client.Updater
{
    public class Helper
    {
        public static SearchTemplateContainer[] Deserialize(byte[] template)
        {
            SearchTemplateContainer[] result = null;
            using (var stream = new MemoryStream(template)) {
                var formatter = new BinaryFormatter();
                formatter.Binder = new TemplateBinder();
                // The cast throws InvalidCastException if the stream holds anything other than a
                // SearchTemplateContainer array.
                result = (SearchTemplateContainer[])formatter.Deserialize(stream);
            }

            return result;
        }

        public static byte[] Serialize(SearchTemplateContainer[] template)
        {
            using (var stream = new MemoryStream()) {
                var formatter = new BinaryFormatter();
                formatter.Serialize(stream, template);
                return stream.ToArray();
            }
        }

        public static bool IsUpdateNeeded(string unzippedDirectoryPath, int patchedVersion)
        {
            var dirInfo = new DirectoryInfo(Path.Combine(unzippedDirectoryPath, "sql"));
            var info = new FileInfo(Path.Combine(dirInfo.FullName, "checkversion"));
            bool resultIfExists;

            if (info.Exists) {
                using (StreamReader sr = info.OpenText()) {
                    string checkcommand = sr.ReadToEnd();

                    // The whole file text is run as one query, and an update counts as needed only
                    // when that query returns no rows.
                    resultIfExists = CastleActiveRecord.IsUpdateNeeded(checkcommand);
                }
            }
            else {
                return CastleActiveRecord.IsUpdateNeeded(patchedVersion);
            }

            return resultIfExists;
        }

        /// <summary>
        /// Допускает при десериализации только типы из сборки шаблонов и mscorlib
        /// </summary>
        private sealed class TemplateBinder : SerializationBinder
        {
            /// <summary>
            /// Compares short assembly names only, so any version or key of the two allowed
            /// assemblies passes. The type is then loaded with Type.GetType, which throws if it
            /// cannot be found.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                string name = new System.Reflection.AssemblyName(assemblyName).Name;
                if (name != typeof(SearchTemplateContainer).Assembly.GetName().Name &&
                    name != typeof(object).Assembly.GetName().Name) {
                    throw new SerializationException("Недопустимый тип: " + typeName);
                }
                return Type.GetType(string.Format("{0}, {1}", typeName, assemblyName), true);
            }
        }
    }
}
