using System.Data;

namespace RBD.Client.Services.Import.Bulk.XmlCreation.XmlFormatters
{
    /// <summary>
    /// Класс форматирования XML выгрузки участников
    /// </summary>
    public class ParticipantsXmlFormatter : StandardXmlFormatter
    {
        /// <summary>
        /// Форматирует значение поля
        /// </summary>
        /// <param name="record"> "Строка" сырых данных </param>
        /// <param name="i"> Номер поля </param>
        /// <returns> Отформатированное значение </returns>
        public override string FormatValue(IDataRecord record, int i)
        {
            var fieldName = record.GetName(i);
            switch (fieldName)
            {
                case "BirthDay":
                {
                    // Birth dates are written as date only, with no time part; a DBNull value
                    // makes GetDateTime throw. With a custom format, the separators are literal.
                    return record.GetDateTime(i).ToString("yyyy-MM-dd");
                }
            }
            // Every other field keeps the standard formatting from the base class.
            return base.FormatValue(record, i);
        }
    }
}
