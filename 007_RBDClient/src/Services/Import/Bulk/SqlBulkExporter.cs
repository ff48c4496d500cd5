/*
 * Exports the rows of one DTO type's bulk data for a region into an XML file. It instantiates the
 * DTO to find its bulk table and stops early if that table is missing. Otherwise it builds the SQL
 * text through a visitor, streams the reader's rows through a formatter-driven line creator into
 * an XmlWriter, and reports progress every 10,000 rows. Any exception is logged and rethrown
 * wrapped with the DTO's description and type name.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Components;
using RBD.Client.Forms.Dialogs.Export;
using RBD.Client.Interfaces;
using RBD.Client.Services.Import.Bulk.Common;
using RBD.Client.Services.Import.Bulk.Visitors;
using RBD.Client.Services.Import.Bulk.XmlCreation;
using RBD.Client.Services.Import.Bulk.XmlCreation.XmlFormatters;
using RBD.Common.Enums;
namespace RBD.Client.Services.Import.Bulk
{
    public static class SqlBulkExporter
    {
        public static void ToXmlFile(string filePath, int region, Type dtoType)
        {
            try
            {
                // If the type is not a DtoBase, the method returns quietly without creating a file
                // or raising an error.
                var dto = Activator.CreateInstance(dtoType) as DtoBase;
                if (dto == null)
                    return;
                var tableName =
                    Extensions.GetBulkTableName(dto.GetType());
                // A missing table is only reported on the progress bar, and nothing is thrown, so
                // callers cannot tell this case from success.
                if (!DatabaseHelper.IsDataTableExists(Configurator.CurrentConnectionString, tableName))
                {
                    ProgressBar.ProgressBarChangeText<ExportDistributiveControl>
                                        ("DistribProgressBar",
                                         String.Format("Не найдена таблица '{0}'",
                                                       tableName));
                    return;
                }
                var visitor = new BatchSqlQueryCreator();
                var xmlSettings = new XmlWriterSettings() 
                                      {
                                          CheckCharacters = false,
                                          OmitXmlDeclaration = false,
                                          Encoding = Encoding.UTF8,
                                          NewLineHandling = NewLineHandling.Entitize,
                                          NewLineOnAttributes = true
                                      };
                // filePath is a format string whose {0} placeholder receives the bulk file name
                // for the DTO type.
                var writer = XmlWriter.Create(string.Format(filePath, Extensions.GetBulkFileName(dtoType)), xmlSettings);
                try
                {
                    writer.WriteStartElement(Extensions.GetBulkRootTagName(dtoType));
                    writer.WriteAttributeString("xmlns", "xsi", null, "http://www.w3.org/2001/XMLSchema-instance");
                    writer.WriteAttributeString("xmlns", "xsd", null, "http://www.w3.org/2001/XMLSchema");

                    using (var cn = new SqlConnection(Configurator.CurrentConnectionString))
                    {
                        using (
                            var cmd = new SqlCommand()
                                          {
                                              Connection = cn,
                                              CommandTimeout = 0,
                                              CommandType = System.Data.CommandType.Text,
                                              CommandText = string.Format(dto.Visit(visitor), region)
                                          })
                        {
                            cn.Open();



                            using (var reader = cmd.ExecuteReader())
                            {
                                // Starting at -1 makes the first row count as 0, so progress fires
                                // at rows 1, 10001, 20001 and so on. At the 10001st row the label
                                // shows 10,000.
                                int lineInFile = -1;
                                var formatter = XmlFormatterFactory.GetFormatter(dtoType);
                                var xmlCreator = new XmlLineCreator(reader, dtoType, formatter);
                                while (reader.Read())
                                {
                                    var xmlLine = xmlCreator.GetXmlLine();
                                    // WriteRaw bypasses escaping, so this strips the C0 control
                                    // characters that XML 1.0 forbids. Tab, LF and CR are kept.
                                    writer.WriteRaw(Regex.Replace(xmlLine, @"[\u0000-\u0008\u000B\u000C\u000E-\u001F]", string.Empty));
                                    lineInFile++;
                                    if (lineInFile%10000 == 0)
                                    {

                                        ProgressBar.ProgressBarChangeText<ExportDistributiveControl>
                                                ("DistribProgressBar",
                                                 String.Format("Экспорт '{0}': {1:N0} зап.",
                                                               dto.DtoName,
                                                               ((lineInFile/10)*10)));
                                    }
                                }
                            }
                        }
                    }

                    // The root element is closed only after every row has been read.
                    writer.WriteEndElement();
                }
                finally
                {
                    // The writer is closed on every exit from the block, including failures, which
                    // flushes whatever was already written.
                    writer.Close();
                }
            }
            catch (Exception ex)
            {
                // The original exception is kept as the inner exception, both in the log and in
                // the exception that is rethrown.
                var message = string.Format("Ошибка при обработке объекта '{0}' ({1}):\n{2}", dtoType.GetDescription(), dtoType.Name, ex.Message);
                Logger.GetLogger().Error(message, ex);
                throw new ApplicationException(message, ex);
            }
        }
        /// <summary>
        /// The service is resolved from the container again on each access, with no caching.
        /// </summary>
        private static IProgressBarService ProgressBar
        {
            get { return WinsdorContainer.GetContainer.Resolve<IProgressBarService>(); }
        }
    }
}
