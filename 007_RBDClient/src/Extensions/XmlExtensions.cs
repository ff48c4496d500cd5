/*
 * Infers an XSD schema from the document's content by re-reading its text through .NET schema
 * inference, then returns the first inferred schema, serialized and parsed, as a new XDocument.
 */
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using System.Xml.Schema;

namespace RBD.Client.Extensions
{
    public static class XmlExtensions
    {
        public static XDocument CreateSchema(this XDocument document)
        {
            var inference = new XmlSchemaInference();
            // UTF-8 encoding keeps every character, so the inferred schema
            // reflects the original text.
            using (var ms = new MemoryStream(Encoding.UTF8.GetBytes(document.ToString())))
            {
                using (var reader = new System.Xml.XmlTextReader(ms))
                {
                    // A null resolver keeps the reader from fetching external resources the text
                    // references.
                    reader.XmlResolver = null;
                    var schemaSet = inference.InferSchema(reader);
                    // Inference yields one schema per namespace, so only the first is returned;
                    // First throws if none exists.
                    var existingSchema = schemaSet.Schemas().OfType<XmlSchema>().First();

                    using (var writer = new StringWriter())
                    {
                        existingSchema.Write(writer);
                        return XDocument.Parse(writer.ToString());
                    }
                }
            }
        }
    }
}
