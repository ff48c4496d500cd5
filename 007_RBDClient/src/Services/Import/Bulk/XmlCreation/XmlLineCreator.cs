using System;
using System.Data;
using System.Text;
using RBD.Client.Services.Import.Bulk.XmlCreation.XmlFormatters;

namespace RBD.Client.Services.Import.Bulk.XmlCreation
{
    /// <summary>
    /// One row of a query as one element of the bulk XML file: the element is named after the DTO
    /// type (as XmlSerializer names the items of an array of it) and holds one child per column,
    /// named after the column, its value written by the type's formatter. A NULL column is left
    /// out, so that reading the file back leaves the property empty.
    /// </summary>
    public class XmlLineCreator
    {
        private readonly IDataRecord _record;
        private readonly string _elementName;
        private readonly IXmlFormatter _formatter;

        public XmlLineCreator(IDataRecord record, Type dtoType, IXmlFormatter formatter)
        {
            _record = record;
            _elementName = dtoType.Name;
            _formatter = formatter;
        }

        /// <summary>The element of the row the reader stands on.</summary>
        public string GetXmlLine()
        {
            var line = new StringBuilder();
            line.Append('<').Append(_elementName).Append('>');
            for (var i = 0; i < _record.FieldCount; i++)
            {
                if (_record.IsDBNull(i)) continue;
                var name = _record.GetName(i);
                line.Append('<').Append(name).Append('>')
                    .Append(_formatter.FormatValue(_record, i))
                    .Append("</").Append(name).Append('>');
            }
            line.Append("</").Append(_elementName).Append('>');
            return line.ToString();
        }
    }
}
