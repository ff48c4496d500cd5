/*
 * Represents an order for delivery packs for one exam and technology, mapped to
 * scp_RegionQueryGroups. CreateStuffOrder saves a new group first. AddDetail then adds one issue
 * at a time, each written as up to three rows sharing one Guid: a region query, an optional
 * station query and an exam query that holds the quantities. RemoveRegionQuery deletes those rows
 * children first, and Delete removes every issue of the group before the group itself.
 */
using System;
using System.Linq;
using Castle.ActiveRecord;
using RBD.Client.Domain.Base;
using RBD.Client.Domain.Dictionaries;
using TORNETOR.Client.Dto;
using RBD.Common.Interfaces;

namespace RBD.Client.Domain.StuffOrder
{
    /// <summary>
    /// Заявка на доставочных пакетов
    /// </summary>
    [ActiveRecord("scp_RegionQueryGroups")]
    public class ScpRegionQueryGroup : BaseGuidKey<ScpRegionQueryGroup>, IAuditInformation
    {
        /// <summary>
        /// Written into ZoneCode of every exam query that AddDetail creates.
        /// </summary>
        private const int ZoneCode = -1;
        /// <summary>
        /// With Update = false on the mapping, the creation date is written on insert and left out
        /// of later updates.
        /// </summary>
        private DateTime _createDate;
        /// <summary>
        /// Дата создания
        /// </summary>
        [Property(NotNull = true, Update = false)]
        public virtual DateTime CreateDate
        {
            get { return _createDate; }
            set { _createDate = value; }
        }

        private DateTime _updateDate;
        /// <summary>
        /// Дата последнего обновления
        /// </summary>
        [Property]
        public virtual DateTime UpdateDate
        {
            get { return _updateDate; }
            set { _updateDate = value; }
        }

        /// <summary>
        /// Assigned key: CreateStuffOrder sets a new Guid before Create.
        /// </summary>
        private Guid _id;
        /// <summary>
        /// Идентификатор группы расформирвоки
        /// </summary>
        [PrimaryKey(PrimaryKeyType.GuidComb, Column = "RegionQueryGroupID", UnsavedValue = "00000000-0000-0000-0000-000000000000", Generator = PrimaryKeyType.Assigned)]
        public override Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        private DatExams _exam;
        /// <summary>
        /// Экзамен
        /// </summary>
        [BelongsTo("ExamGlobalID", NotNull = true)]
        public virtual DatExams Exam
        {
            get { return _exam; }
            set { _exam = value; }
        }

        private OrderTypeCode _orderTypeCode;
        /// <summary>
        /// Тип заказа
        /// </summary>
        [Property("OrderTypeCode", NotNull = true)]
        public virtual OrderTypeCode OrderTypeCode
        {
            get { return _orderTypeCode; }
            set { _orderTypeCode = value; }
        }

        private OrderStatusCode _orderStatusCode;
        /// <summary>
        /// Состояние заявки
        /// </summary>
        [Property("OrderStatusCode", NotNull = true)]
        public virtual OrderStatusCode OrderStatusCode
        {
            get { return _orderStatusCode; }
            set { _orderStatusCode = value; }
        }

        private RbdcExamTechnologies _technologyCode;
        /// <summary>
        /// Технология
        /// </summary>
        [BelongsTo("TechnologyCode", NotNull = true)]
        public virtual RbdcExamTechnologies TechnologyCode
        {
            get { return _technologyCode; }
            set { _technologyCode = value; }
        }

        private RegionQueryTypeCode _regionQueryType;
        /// <summary>
        /// Тип выдачи доставочных пакетов
        /// </summary>
        [Property("RegionQueryType", NotNull = true)]
        public virtual RegionQueryTypeCode RegionQueryTypeCode
        {
            get { return _regionQueryType; }
            set { _regionQueryType = value; }
        }

        private String _comment;
        /// <summary>
        /// Комментарий
        /// </summary>
        [Property("Comment")]
        public virtual string Comment
        {
            get { return _comment; }
            set { _comment = value; }
        }

        /// <summary>
        /// Создать группу расформировки
        /// </summary>
        /// <param name="examGlobalId">Идентификатор экзамена</param>
        /// <param name="orderStatusCode">Статус заказа</param>
        /// <param name="orderTypeCode">Тип заказа</param>
        /// <param name="regionQueryTypeCode">Тип выдачи пакетов</param>
        /// <param name="technologyCode">Код технологии</param>
        /// <returns>Группа расформировки пакетов</returns>
        public static ScpRegionQueryGroup CreateStuffOrder(int examGlobalId, OrderStatusCode orderStatusCode,
            OrderTypeCode orderTypeCode, RegionQueryTypeCode regionQueryTypeCode, int technologyCode)
        {
            // Exam and technology are loaded by id before saving. Later AddDetail calls read
            // WaveCode, ExamDate, SubjectCode and TestTypeCode from Exam, and copy the technology
            // into each region query.
            var stuffOrder = new ScpRegionQueryGroup
            {
                Exam = DatExams.Find(examGlobalId),
                Id = Guid.NewGuid(),
                OrderStatusCode = orderStatusCode,
                OrderTypeCode = orderTypeCode,
                RegionQueryTypeCode = regionQueryTypeCode,
                TechnologyCode = RbdcExamTechnologies.Find(technologyCode)
            };

            // The group is inserted at once so that the detail rows created by AddDetail can
            // reference its id.
            stuffOrder.Create();

            return stuffOrder;
        }

        /// <summary>
        /// Добавить выдачу для региона
        /// </summary>
        /// <param name="quantity1">Первая часть бланков</param>
        /// <param name="quantity2">Вторая часть бланков</param>
        /// <param name="packVolume1">Объем пакета первой части</param>
        /// <param name="packVolume2">Объем пакета второй части</param>
        /// <param name="regionAdressId">Адрес доставки пакетов</param>
        public virtual void AddDetail(int quantity1, int quantity2, int packVolume1, int packVolume2,
            Guid? regionAdressId, int recomQuery, int manualQuery)
        {
            // Passing null as the third argument selects the RbdStations overload, so the issue is
            // saved with no station query.
            AddDetail(quantity1, quantity2, null, packVolume1, packVolume2, regionAdressId, recomQuery, manualQuery);
        }

        public virtual void AddDetail(Guid? stationId, int quantity1, int quantity2, int packVolume1, int packVolume2,
            Guid? regionAdressId, int recomQuery, int manualQuery)
        {
            // With a station id, the station is loaded and passed on. Without one, the call goes
            // to the address-only overload, which ends in the same RbdStations overload with a
            // null station.
            if (stationId != null)
            {
                var station = ActiveRecordBase<RbdStations>.Find(stationId);
                AddDetail(quantity1, quantity2, station, packVolume1, packVolume2, regionAdressId, recomQuery,
                    manualQuery);
            }
            else
            {
                AddDetail(quantity1, quantity2, packVolume1, packVolume2, regionAdressId, recomQuery, manualQuery);
            }
        }

        public virtual void AddDetail(int quantity1, int quantity2, RbdStations station, int packVolume1, int packVolume2, Guid? regionAdress, int recomQuery, int manualQuery)
        {
            // One id keys all three rows of this issue, which is how the one-to-one StationQuery
            // mapping matches a region query to its station query.
            var id = Guid.NewGuid();
            // добавляем выдачу для региона
            var regQuery = new ScpRegionQuery
            {
                Id = id,
                RegionQueryGroup = this,
                WaveCode = Exam.WaveCode,
                TechnologyCode = TechnologyCode,
                Packs = quantity1 + quantity2,
                QueryDate = DateTimeService.Now.Date.ToExamDateString(),
                RegionQueryType = RegionQueryTypeCode
            };

            // TryFind leaves the address null when no address has this id, so a missing address
            // does not stop the issue from being saved.
            if (regionAdress != null)
                regQuery.ConsigneeAddress = ActiveRecordBase<RbdCurrentRegionAddress>.TryFind(regionAdress);

            regQuery.RegionQueryGroup = this;
            // The region query is saved before the station and exam queries, which reuse its id
            // and reference it.
            regQuery.Create();


            // The station's code, name and address are copied into the station query, so it keeps
            // the values they had at the time of issue.
            if (station != null)
            {
                var statQuery = new ScpStationQuery
                {
                    Id = id,
                    Station = station,
                    StationAddress = station.StationAddress,
                    StationCode = station.StationCode,
                    StationName = station.StationName
                };
                statQuery.Create();
                regQuery.StationQuery = statQuery;
            }

            // добавляем выдачу для экзамена
            var examQuery = new ScpExamQuery
            {
                RegionQueryGroup = this,
                ExamDate = Exam.ExamDate,
                Quantity1 = quantity1,
                Quantity2 = quantity2,
                Id = id,
                RegionQuery = regQuery,
                SendedQuantity = ((quantity1 * packVolume1) + (quantity2 * packVolume2)),
                SubjectCode = Exam.SubjectCode.SubjectCode,
                TestTypeCode = Exam.TestTypeCode, 
                ZoneCode = ZoneCode,
                RecomQuery = recomQuery,
                ManualQuery = manualQuery
            };
            // SendedQuantity counts blanks, not packs. With quantities 3 and 2 and pack volumes 15
            // and 5, it is 3*15 + 2*5 = 55, while Packs on the region query is 5. ExamDate,
            // subject and test type come from the group's exam.
            examQuery.Create();
        }

        public void RemoveRegionQuery(ScpRegionQuery regionQuery)
        {
            // Takes the first exam query that references this region query, if there is one, so it
            // is removed before the row it points at.
            var examQuery = ScpExamQuery.FindAllByProperty("RegionQuery", regionQuery).FirstOrDefault();
            if (examQuery != null)
            {
                examQuery.Delete();
            }

            // The station query is null for issues added without a station, so it is deleted only
            // when present.
            var stationQuery = regionQuery.StationQuery;
            if (stationQuery != null)
            {
                stationQuery.Delete();
            }
            
            // The region query goes last, after the rows that reference it or share its id.
            regionQuery.Delete();
        }

        public override void Delete()
        {
            // Every issue is removed through RemoveRegionQuery before base.Delete, so child rows
            // go before the group row they reference. A group with no issues is deleted directly.
            var details = ScpRegionQuery.FindAllByGroupId(Id);
            foreach (var detail in details)
            {
                RemoveRegionQuery(detail);
            }

            base.Delete();
        }
    }
}
