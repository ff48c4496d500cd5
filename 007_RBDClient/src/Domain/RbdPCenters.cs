/*
 * Maps the rbd_PCenters table to an ActiveRecord entity for documentation centers and adds the
 * queries built around it. Deletion is soft: the IsDeleted flag drives the region lookups, the
 * DeleteType property and restore. The two Exists overloads look for a clash of code or name
 * within a region, leaving out the record's own Id. TryRestore runs them before it restores the
 * center's deleted stations and clears the flag. Station counts come from raw SQL that joins
 * rbd_Stations to rbd_Governments, and FindAllByIds fills DTOs for JSON export from
 * FIND_DTO_ALL_QUERY.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;

using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;

using TORNETOR.Client.Dto;

using NHibernate.Criterion;
using NHibernate.Transform;

using RBD.Client.Common.Attributes;
using RBD.Client.Common.Entity;
using RBD.Client.Domain.Base;
using RBD.Common.Enums;
using RBD.Client.Common;

namespace RBD.Client.Domain
{
    /// <summary>
    /// Центры документирования
    /// </summary>
    [Serializable]
    [ActiveRecord("rbd_PCenters", Lazy = true)]
    [Description("ППОИ")]
    public class RbdPCenters : BaseGuidCreateDate<RbdPCenters>, ICloneable, IDeletableItem
    {
        /// <summary>
        /// Идентификатор Центра
        /// </summary>
		[PrimaryKey(PrimaryKeyType.GuidComb, Column = "PCenterID", UnsavedValue = "00000000-0000-0000-0000-000000000000", Generator = PrimaryKeyType.Assigned)]
        public override System.Guid Id { get; set; }

        /// <summary>
        /// Код ППОИ
        /// </summary>
        [Description("Код ППОИ")]
		[Property(NotNull = true)]
		[SizeValidator(1, 3)]
		public virtual Int32 PCenterCode { get; set; }

        /// <summary>
        /// Наименование ППОИ
        /// </summary>
        [Description("Наименование ППОИ")] 
		[Property(NotNull = true)]
        [NullValidator]
		[SizeValidator(1, 255)]
        [NameValidator]
        [NotOnlyDigitValidator]
		public virtual String PCenterName { get; set; }

        /// <summary>
        /// Адрес ППОИ
        /// </summary>
		[Description("Адрес ППОИ")]
		[Property]
        [NullValidator]
		[SizeValidator(1, 255)]
        [NameValidator]
        [NotOnlyDigitValidator]
		public virtual String PCenterAddress { get; set; }

        /// <summary>
        /// Телефоны ответственного лица
        /// </summary>
        [Description("Телефоны ответственного лица")]
		[Property]
        [NullValidator]
		[SizeValidator(1, 80)]
        [NameValidator]
        public virtual String Phones { get; set; }

        /// <summary>
        /// E-mail ответственного лица
        /// </summary>
		[Description("E-mail ответственного лица")]
		[Property]
        [NullValidator]
		[SizeValidator(1, 255)]
        [EmailValidator]
        [NameValidator]
		[NotOnlyDigitValidator]
        public virtual String Mails { get; set; }

        /// <summary>
        /// ФИО ответственного лица
        /// </summary>
		[Property]
		[Description("ФИО ответственного лица")]
        [NullValidator]
		[SizeValidator(1, 150)]
        [CyrillicValidator]
        public virtual String ChargeFIO { get; set; }

        /// <summary>
        /// Флаг удалённых объектов
        /// </summary>
        [Property]
        public virtual Boolean IsDeleted { get; set; }

        /// <summary>
        /// Коллекция пунктов хранения
        /// </summary>
		[HasMany(Table = "rbd_Stations", Lazy = true,
             Cascade = ManyRelationCascadeEnum.AllDeleteOrphan,
             Inverse = true,
             Where = "DeleteType = 0",
             ColumnKey = "PCenterID"
         )]
		public virtual IList<RbdStations> Stations { get; set; }

        /// <summary>
        /// Количество ПП в ПОИ
        /// </summary>
        public virtual int PPECount 
        { 
            get 
            {
                // A station is counted only when neither the station nor its government row is
                // deleted, so a live station whose government is deleted is left out. The query
                // runs again on every read and nothing is cached.
                string query = @"SELECT count(*) FROM rbd_Stations s INNER JOIN rbd_Governments g
                                ON g.GovernmentID = s.GovernmentID
								where s.DeleteType = :Del and g.DeleteType = :Del and s.PCenterID = :PID";
                var ex = new ScalarQuery<Int32>(typeof(RbdPCenters), QueryLanguage.Sql, query);
                ex.SetParameter("PID", this.Id);
                // The one :Del parameter is bound for both of its uses in the WHERE clause.
                ex.SetParameter("Del", RBD.Common.Enums.DeleteType.None);
                return ex.Execute();
            } 
        }

        /// <summary>
        /// Counts the stations of every center in one grouped query instead of one PPECount query
        /// per center. Centers with no counted stations get no row, and rows with a null PCenterID
        /// are skipped.
        /// </summary>
        public static IEnumerable<RBD.Client.Common.Entity.Tuple<Guid, int>> GetAllStationCount()
        {
            string query = @"SELECT s.PCenterID as X1, count(*) as X2 FROM rbd_Stations s 
					INNER JOIN rbd_Governments g  ON g.GovernmentID = s.GovernmentID
					where s.DeleteType = 0 and g.DeleteType = 0 AND s.PCenterID IS NOT null
					GROUP BY s.PCenterID ";
            var query2 = new SimpleQuery<RBD.Client.Common.Entity.Tuple<Guid, int>>(typeof(RbdPCenters), QueryLanguage.Sql, query);
            // AliasToBean fills the tuple by column alias, so the aliases X1 and X2 must keep
            // matching the tuple's property names.
            query2.SetResultTransformer(NHibernate.Transform.Transformers.AliasToBean(typeof(RBD.Client.Common.Entity.Tuple<Guid, int>)));
            return query2.Execute();
        }

        /// <summary>
        /// Количество ПП в ПОИ для отображения в таблице "Пункты"
        /// </summary>
        public virtual int PPECountGrid { get; set; }


        /// <summary>
        /// MemberwiseClone makes a shallow copy, so the clone shares the same Stations list
        /// instance as the original.
        /// </summary>
        public virtual object Clone()
        {
            return this.MemberwiseClone();
        }

        #region Json
        /// <summary>
        /// Поиск удалённых объектов
        /// </summary>
        /// <returns></returns>
        public static DeletedObjectEntity[] FindDeletedObjects(int region)
        {
            // This is HQL over the mapped entity, not SQL. The region number is written straight
            // into the query text, and only rows with IsDeleted set are returned.
            var query = new SimpleQuery<DeletedObjectEntity>(typeof(RbdPCenters),
                @"
                select 
					c.Id as Id, 
					c.PCenterName as ItemName, 
					c.PCenterCode as ItemCode,
					c.PCenterAddress as ItemData,
					c.UpdateDate as UpdateDate
                from RbdPCenters as c
                where c.IsDeleted = 1  and c.Region = " + region
            );
            // Each selected alias must match a DeletedObjectEntity property name for AliasToBean
            // to fill it.
            query.SetResultTransformer(NHibernate.Transform.Transformers.AliasToBean(typeof(DeletedObjectEntity)));
            return query.Execute();
        }
        #endregion Json

        #region Overrides BaseKeyClass
        /// <summary>
        /// Returns only centers that are not deleted and that belong to the given region.
        /// </summary>
        public static RbdPCenters[] FindAll(Int32 regionId)
        {
            return FindAll(Restrictions.Eq("Region", regionId), Restrictions.Eq("IsDeleted", false));
        }

        /// <summary>
        /// Same filter as FindAll(regionId) but across every region.
        /// </summary>
        public static RbdPCenters[] FindAllWithoutDeleted()
        {
            return FindAll(Restrictions.Eq("IsDeleted", false));
        }

        /// <summary>
        /// Нет ли записей в таблице RBD_PCENTERS с равным 
        /// </summary>
        /// <param name="pcenterCode"></param>
        /// <param name="regionId"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public static Boolean Exists(Int32 pcenterCode, Int32 regionId, Guid id)
        {
            // Leaving out the given id means a record that is being edited does not count as its
            // own duplicate. Only non-deleted centers in the same region with an equal code
            // produce true.
            return BaseGuidKey<RbdPCenters>.Exists(
                Restrictions.Not(Restrictions.Eq("Id", id)),
                Restrictions.Eq("IsDeleted", false),
                Restrictions.Eq("PCenterCode", pcenterCode),
                Restrictions.Eq("Region", regionId)
            );
        }

        /// <summary>
        /// Works like the code overload, but compares PCenterName for an exact match.
        /// </summary>
        public static Boolean Exists(String pcentername, Int32 regionId, Guid id)
        {
            return BaseGuidKey<RbdPCenters>.Exists(
                Restrictions.Not(Restrictions.Eq("Id", id)),
                Restrictions.Eq("IsDeleted", false),
                Restrictions.Eq("PCenterName", pcentername),
                Restrictions.Eq("Region", regionId)
            );
        }
        #endregion Overrides BaseKeyClass

        #region для выпадающих списков

        /// <summary>
        /// Поиск всех ППОИ
        /// </summary>
        /// <returns></returns>
        public static List<INameEntity<Guid>> FindNameEntityAll(int regionId)
        {
            // Builds the dropdown items from FindAll(regionId), so deleted centers and centers
            // from other regions never appear in the list.
            return FindAll(regionId).Select(centers => new NameEntity { ID = centers.Id, Name = centers.PCenterName }).Cast<INameEntity<Guid>>().ToList();
        }
        #endregion для выпадающих списков

        #region Функционал восстановления

        /// <summary>
        /// Always reports a single success for this center and does no checks of its own.
        /// </summary>
        public virtual List<RestoredInfo> CanRestore()
        {
            return RestoredInfo.SuccessfulOne(this);
        }

        /// <summary>
        /// The name is checked before the code, and the first clash returns a single failure
        /// without touching any station.
        /// </summary>
        public virtual List<RestoredInfo> TryRestore(DeleteType deleteType)
        {
            if (Exists(PCenterName, Region, Id))
                return RestoredInfo.FailOne(this, RestoreResult.DublicateByName);

            if (Exists(PCenterCode, Region, Id))
                return RestoredInfo.FailOne(this, RestoreResult.DublicateByCode);

            var restoredList = new List<RestoredInfo>();

            // The same deleteType is passed both to the station lookup and to each station's
            // TryRestore.
            var stations = RbdStations.FindAllDeletedByPCenter(Id, deleteType);
            foreach (var station in stations)
            {
                // Each station's results are appended whether they report success or failure, and
                // the center is restored either way. For example, two stations give a list of
                // three entries, stations first and the center last.
                var subResult = station.TryRestore(deleteType);
                restoredList.AddRange(subResult);
            }

            // The center is saved only after its stations have been processed.
            IsDeleted = false;
            Save();
            restoredList.Add(RestoredInfo.Successful(this));
            return restoredList;
        }

        #endregion Функционал восстановления

        #region Методы удаления
        /// <summary>
        /// Maps the boolean in both directions. On set, any value other than None marks the center
        /// deleted, and on read it always comes back as DeletedByUser.
        /// </summary>
        public virtual DeleteType DeleteType
        {
            get
            {
                return IsDeleted ? DeleteType.DeletedByUser : DeleteType.None;
            }
            set
            {
                IsDeleted = value != DeleteType.None;
            }
        }

        /// <summary>
        /// Hides the base Remove. It loads the center by id and deletes it, and the AllDeleteOrphan
        /// cascade on Stations applies to that delete.
        /// </summary>
        public static new void Remove(Guid id, DeleteType deleteType)
        {
            var item = Find(id);
            item.Delete();
        }
        #endregion Методы удаления

        #region Выгрузка Json
        /// <summary>
        /// Список центров по идентификаторам
        /// </summary>
        /// <param name="pcentersIds"></param>
        /// <returns></returns>
        public static List<PCentersDto> FindAllByIds(IEnumerable<Guid> pcentersIds)
        {
            // An empty id set returns at once and never reaches an IN query with no values.
            if (!pcentersIds.Any())
                return new List<PCentersDto>();

            // The IN condition fills the {0} slot in FIND_DTO_ALL_QUERY, and the :ids parameter is
            // left for FindHugeData to fill from pcentersIds.
            return pcentersIds.FindHugeData<PCentersDto, RbdPCenters, Guid>(string.Format(FIND_DTO_ALL_QUERY, "PCenterID IN (:ids)"));
        }

        /// <summary>
        /// Column aliases must match PCentersDto members: PCenterID becomes DtoID, and IsDeleted is
        /// cast to an integer as IsDeletedProperty. {0} is replaced by the caller's WHERE
        /// condition.
        /// </summary>
        private const string FIND_DTO_ALL_QUERY =
@"SELECT 
                   PCenterID as DtoID
                  ,REGION
                  ,PCenterCode
                  ,PCenterName
                  ,PCenterAddress
                  ,ChargeFIO
                  ,Phones
                  ,Mails
                  ,CAST(IsDeleted AS INTEGER) as IsDeletedProperty
                  ,CreateDate
                  ,UpdateDate
              FROM rbd_PCenters
              WHERE {0}";
        #endregion Выгрузка Json

        /// <summary>
        /// Shows only the numeric code, so a center with code 12 displays as "12".
        /// </summary>
        public override string ToString()
        {
            return this.PCenterCode.ToString();
        }

        #region Null

        /// <summary>
        /// Returns an RbdPCentersNull obtained through AsSingleton. That subclass adds nothing to
        /// RbdPCenters except the INull marker.
        /// </summary>
        public static RbdPCentersNull NullObject
        {
            get { return AsSingleton<RbdPCentersNull>(); }
        }
        #endregion Null
    }
}
