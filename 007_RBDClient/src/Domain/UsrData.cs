/*
 * ActiveRecord entity for the usr_Data table. It stores a binary blob with its data type. Create
 * fills a new record with the data, the type and the key code's region, then writes it with
 * CreateAndFlush. This inserts and flushes the session at once, and returns the saved record.
 */
namespace RBD.Client.Domain
{
    using Castle.ActiveRecord;
    using Base;

    /// <summary>
    /// Данные, загруженные из БДДУ
    /// </summary>
    [ActiveRecord("usr_Data", Lazy = true)]
    public class UsrData : BaseGuidKey<UsrData>
    {
        /// <summary>
        /// Уникальный идентификатор
        /// </summary>
        [PrimaryKey(PrimaryKeyType.GuidComb, Column = "ID", UnsavedValue = "00000000-0000-0000-0000-000000000000", Generator = PrimaryKeyType.Assigned)]
        public override System.Guid Id { get; set; }


        [Property(NotNull = true)]
        public virtual UsrDataType UsrDataType { get; set; }


        [Property(ColumnType = "BinaryBlob", NotNull = true)]
        public virtual byte[] Data { get; set; }


        public static RBD.Client.Domain.UsrData Create(byte[] data, UsrDataType type)
        {
            var csv = new RBD.Client.Domain.UsrData
            {
                Data = data,
                UsrDataType = type,
                Region = RBD.Client.Domain.UsrData.KeyCode.RegionCode
            };

            csv.CreateAndFlush();
            return csv;
        }
    }
}
