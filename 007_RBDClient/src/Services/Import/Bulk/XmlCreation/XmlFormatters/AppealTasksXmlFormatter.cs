using System.Data;

namespace RBD.Client.Services.Import.Bulk.XmlCreation.XmlFormatters
{
    /// <summary>
    /// Класс форматирования XML выгрузки задач апелляции
    /// </summary>
    public class AppealTasksXmlFormatter : StandardXmlFormatter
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
                case "OldValue":
                case "NewValue":
                {
                    // Old and new values may be free-text answers, so they are wrapped in CDATA
                    // like the answer fields.
                    return ToCdata(record[i]);
                }
            }
            // Every other field keeps the standard formatting from the base class.
            return base.FormatValue(record, i);
        }
    }
}
