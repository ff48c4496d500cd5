using System.Data;

namespace RBD.Client.Services.Import.Bulk.XmlCreation.XmlFormatters
{
    /// <summary>
    /// Класс форматирования XML выгрузки ответов
    /// </summary>
    public class AnswersXmlFormatter : StandardXmlFormatter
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
                case "AnswerValue":
                case "ReplaceValue":
                {
                    // Free-text answer values may hold XML markup characters, so they are wrapped
                    // in CDATA instead of the standard formatting.
                    return ToCdata(record[i]);
                }
            }
            // Every other field keeps the standard formatting from the base class.
            return base.FormatValue(record, i);
        }
    }
}
