/*
 * Turns column i of an IDataRecord into a string for the XML being built.
 */
using System.Data;

namespace RBD.Client.Services.Import.Bulk.XmlCreation.XmlFormatters
{
	public interface IXmlFormatter
	{
		string FormatValue( IDataRecord record, int i );
	}
}
