using System;
using System.Linq;
using Castle.ActiveRecord;

namespace RBD.Client.BL
{
    /// <summary>
    /// Сохранённый ключ пользователя (текст Base64 сериализованного KeyCode), одна запись.
    /// </summary>
    [ActiveRecord("rbd_UserKey", Lazy = false)]
    public class UserKey : ActiveRecordBase<UserKey>
    {
        [PrimaryKey(PrimaryKeyType.Assigned, Column = "UserKeyID", UnsavedValue = "00000000-0000-0000-0000-000000000000")]
        public virtual Guid Id { get; set; }

        [Property(NotNull = true, ColumnType = "StringClob")]
        public virtual string KeyCode { get; set; }

        /// <summary>
        /// Сохранённый ключ или null
        /// </summary>
        public static UserKey GetKey()
        {
            return FindAll().FirstOrDefault();
        }

        /// <summary>
        /// Сохранить ключ: запись единственная, прежняя заменяется.
        /// </summary>
        public override void Save()
        {
            if (Id == Guid.Empty)
            {
                foreach (var old in FindAll())
                {
                    old.Delete();
                }
                Id = Guid.NewGuid();
                base.Create();
                return;
            }
            base.Save();
        }
    }
}
