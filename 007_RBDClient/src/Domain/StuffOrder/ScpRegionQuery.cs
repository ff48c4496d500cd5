/*
 * Maps one delivery-pack issue of a region to the scp_RegionQueries table through Castle
 * ActiveRecord. Each row belongs to an order group and may carry a delivery address and a
 * one-to-one station query. ScpRegionQueryGroup.AddDetail builds it and gives the station query
 * and exam query the same id. RemoveRegionQuery deletes those two before this row.
 * FindAllByGroupId is how a group finds its rows when it is deleted.
 */
using System;
using Castle.ActiveRecord;
using RBD.Client.Domain.Base;
using RBD.Client.Domain.Dictionaries;
using TORNETOR.Client.Dto;
using RBD.Common.Interfaces;

namespace RBD.Client.Domain.StuffOrder
{
    /// <summary>
    /// Выдачи доставочных пакетов региона
    /// </summary>
    [ActiveRecord("scp_RegionQueries")]
    public class ScpRegionQuery : BaseGuidKey<ScpRegionQuery>
    {
        /// <summary>
        /// The Generator setting makes the key assigned, not generated, so Id must be set before
        /// Create. AddDetail uses a fresh Guid that the station and exam queries reuse.
        /// </summary>
        private Guid _id;
        /// <summary>
        /// Идентификатор выдачи
        /// </summary>
        [PrimaryKey(PrimaryKeyType.GuidComb, Column = "RegionQueryID", UnsavedValue = "00000000-0000-0000-0000-000000000000", Generator = PrimaryKeyType.Assigned)]
        public override Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// AddDetail fills this from the current date through ToExamDateString, so it is stored as
        /// text, not as a date.
        /// </summary>
        private String _queryDate;
        /// <summary>
        /// Дата выдачи (формат ddMMyy)
        /// </summary>
        [Property("QueryDate", NotNull = true)]
        public virtual String QueryDate
        {
            get { return _queryDate; }
            set { _queryDate = value; }
        }

        private int _waveCode;
        /// <summary>
        /// Код волны
        /// </summary>
        [Property("WaveCode", NotNull = true)]
        public virtual int WaveCode
        {
            get { return _waveCode; }
            set { _waveCode = value; }
        }

        /// <summary>
        /// AddDetail copies the group's technology here, so it matches
        /// RegionQueryGroup.TechnologyCode.
        /// </summary>
        private RbdcExamTechnologies _technology;
        /// <summary>
        /// Технология
        /// </summary>
        [BelongsTo("TechnologyCode", NotNull = true)]
        public virtual RbdcExamTechnologies TechnologyCode
        {
            get { return _technology; }
            set { _technology = value; }
        }

        /// <summary>
        /// AddDetail stores the sum of the two part quantities; for example, 3 and 2 give 5.
        /// </summary>
        private int _packs;
        /// <summary>
        /// Количество пакетов
        /// </summary>
        [Property("Packs", NotNull = true)]
        public virtual int Packs
        {
            get { return _packs; }
            set { _packs = value; }
        }

        /// <summary>
        /// AddDetail sets neither AddSheetsTwo nor ReturnPacks, so rows it creates hold 0 in both.
        /// </summary>
        private int _addSheetsTwo;
        /// <summary>
        /// Количество дополнительных листов второй части ЕГЭ
        /// </summary>
        [Property("AddSheetsTwo", NotNull = true)]
        public virtual int AddSheetsTwo
        {
            get { return _addSheetsTwo; }
            set { _addSheetsTwo = value; }
        }

        private int _addReturnPacks;
        /// <summary>
        /// Избыток
        /// </summary>
        [Property("ReturnPacks", NotNull = true)]
        public virtual int ReturnPacks
        {
            get { return _addReturnPacks; }
            set { _addReturnPacks = value; }
        }


        private int _blockName;
        /// <summary>
        /// Номер блока
        /// </summary>
        [Property("BlockName", NotNull = false)]
        public virtual int BlockName
        {
            get { return _blockName; }
            set { _blockName = value; }
        }

        /// <summary>
        /// Copied from the group's RegionQueryTypeCode when the row is made by AddDetail.
        /// </summary>
        private RegionQueryTypeCode _regionQueryType;
        /// <summary>
        /// Тип выдачи доставочных пакетов по региону
        /// </summary>
        [Property("RegionQueryType", NotNull = true)]
        public virtual RegionQueryTypeCode RegionQueryType
        {
            get { return _regionQueryType; }
            set { _regionQueryType = value; }
        }

        /// <summary>
        /// AddDetail always sets this to the owning group; FindAllByGroupId and the group's Delete
        /// rely on it.
        /// </summary>
        private ScpRegionQueryGroup _regionQueryGroup;
        /// <summary>
        /// Группа расформирвоки пакетов
        /// </summary>
        [BelongsTo("RegionQueryGroupID", NotNull = false)]
        public virtual ScpRegionQueryGroup RegionQueryGroup
        {
            get { return _regionQueryGroup; }
            set { _regionQueryGroup = value; }
        }

        /// <summary>
        /// Stays null when no address id is given or when TryFind finds no address with that id.
        /// </summary>
        private RbdCurrentRegionAddress _consigneeAddress;
        /// <summary>
        /// Адрес доставки
        /// </summary>
        [BelongsTo("ConsigneeAdressID", NotNull = false)]
        public virtual RbdCurrentRegionAddress ConsigneeAddress
        {
            get { return _consigneeAddress; }
            set { _consigneeAddress = value; }
        }

        /// <summary>
        /// Mapped one-to-one, so the matching ScpStationQuery shares this row's Id. It is null for
        /// issues made without a station.
        /// </summary>
        private ScpStationQuery _stationQuery;
        /// <summary>
        /// ППЗ
        /// </summary>
        [OneToOne]
        public virtual ScpStationQuery StationQuery
        {
            get { return _stationQuery; }
            set { _stationQuery = value; }
        }

        /// <summary>
        /// Найти выдачи по идентификатору группы расформирвоки
        /// </summary>
        /// <param name="regionQueryGroupId"></param>
        /// <returns></returns>
        public static ScpRegionQuery[] FindAllByGroupId(Guid regionQueryGroupId)
        {
            // The property path goes through the group reference, so this returns every region
            // query whose group has the given id.
            return FindAllByProperty("RegionQueryGroup.Id", regionQueryGroupId);
        }
    }
}
