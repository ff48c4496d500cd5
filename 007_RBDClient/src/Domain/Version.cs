/*
 * Maps the rbd_Versions table through ActiveRecord, where each row holds a version number and an
 * update archive. GetCurrentVersion reads the highest stored number with raw SQL. UpdateRegion
 * uses that number to decide whether to write the current region into every row of the table.
 */
using System;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;
using NHibernate.Criterion;
using RBD.Client.Components;
using RBD.Client.Domain.Base;

namespace RBD.Client.Domain
{
    /// <summary>
    /// Класс, который описывает версию приложения
    /// </summary>
    [ActiveRecord("rbd_Versions")]
    [Serializable]
    public class Version : BaseGuidKey<Version>, ICloneable
    {
        /// <summary>
        /// Идентификатор версии
        /// </summary>
        [PrimaryKey(PrimaryKeyType.GuidComb, Column = "ID", Generator = PrimaryKeyType.Assigned)]
        public override Guid Id { get; set; }

        /// <summary>
        /// Номер версии
        /// </summary>
        [Property]
        public int Ver { get; set; }

        /// <summary>
        /// Программа установки (архив обновления)
        /// </summary>
        [Property(Update = false, Insert = false)]
        public byte[] Program { get; set; }

        #region Implementation of ICloneable

        /// <summary>
        /// Создает новый объект, являющийся копией текущего экземпляра.
        /// </summary>
        /// <returns>
        /// Новый объект, являющийся копией этого экземпляра.
        /// </returns>
        public virtual object Clone()
        {
            // MemberwiseClone copies fields shallowly, so the clone holds the same Program array
            // reference as the original.
            return MemberwiseClone();
        }

        #endregion

        /// <summary>
        /// Получить текущую версию приложения
        /// </summary>
        /// <returns></returns>
        public static int GetCurrentVersion()
        {
            try
            {
                // MAX over Ver yields the highest version number stored, not the version from the
                // most recently inserted row.
                const string sql = "SELECT MAX(Ver) FROM rbd_Versions";
                var q = new ScalarQuery<int>(typeof (Version), QueryLanguage.Sql, sql);
                return q.Execute();
            }
            catch (Exception e)
            {
                Logger.GetLogger().Error("Версию приложения получить не удалось", e);
                // Any failure returns int.MaxValue instead of throwing, so a caller comparing
                // against a threshold treats the failure as the newest version; UpdateRegion then
                // goes on to attempt its update.
                return int.MaxValue;
            }
        }

        public static void UpdateRegion()
        {
            int currentVersion = GetCurrentVersion();
            // When the highest version is below 402, the table is left untouched.
            if (currentVersion >= 402)
            {
                var currentRegion = RbdCurrentRegion.FindFirst();
                // If no region record is found, nothing is written.
                if (currentRegion != null)
                {
                    // The statement has no WHERE clause, so every row in rbd_Versions gets the
                    // same REGION value; REGION is not a mapped property on this class and is
                    // written only through this SQL.
                    const string sql = "update rbd_Versions set REGION=?";
                    ActiveRecordMediator.Execute(typeof (Version),
                        (session, instance) => session.CreateSQLQuery(sql).SetParameter(0, currentRegion.Region).ExecuteUpdate(),
                        null);
                }
            }
        }
    }
}
