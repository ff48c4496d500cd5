/*
 * Maps a station worker's accreditations, each with an issuing government or a free-text issuer, a
 * document number and validity dates, to rbd_StationWorkersAccreditation. Lookups by worker come
 * in an entity form and an id form, and the id form turns an unknown worker into an empty result.
 * ExistsByNumber checks that a document number is unique, ignoring spaces and case.
 * FindDtoAllByStationWorkers reads DTOs straight from SQL for a set of workers.
 */
namespace RBD.Client.Domain
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Castle.ActiveRecord;
    using Castle.ActiveRecord.Queries;
    using TORNETOR.Client.Dto;
    using RBD.Client.Domain.Base;
    using RBD.Client.Extensions;

    [ActiveRecord("rbd_StationWorkersAccreditation", Lazy = true)]
    public class RbdStationWorkersAccreditation : BaseGuidCreateDate<RbdStationWorkersAccreditation>
    {
        #region Properties

        private Guid id;
        private RbdStationWorkers worker;
        private RbdGovernments government;
        /// <summary>
        /// Issuer name, used only when Government is null; see AccreditationName.
        /// </summary>
        private string notGovernmentAccreditation;
        private string documentNumber;
        private int isFamily;
        private DateTime dateFrom;
        /// <summary>
        /// DateTo is an optional nullable column, while DateFrom is required.
        /// </summary>
        private DateTime? dateTo;

        [PrimaryKey(PrimaryKeyType.GuidComb, Column = "SWorkerAccreditationID", UnsavedValue = "00000000-0000-0000-0000-000000000000", Generator = PrimaryKeyType.Assigned)]
        public override Guid Id
        {
            get { return this.id; }
            set { this.id = value; }
        }

        [BelongsTo("StationWorkerID", NotNull = true, Lazy = FetchWhen.OnLoad)]
        public virtual RbdStationWorkers Worker
        {
            get { return this.worker; }
            set { this.worker = value; }
        }

        [BelongsTo("GovernmentID")]
        public virtual RbdGovernments Government
        {
            get { return this.government; }
            set { this.government = value; }
        }

        [Property]
        public virtual string NotGovernmentAccreditation
        {
            get { return this.notGovernmentAccreditation; }
            set { this.notGovernmentAccreditation = value; }
        }

        [Property(NotNull = true)]
        public virtual string DocumentNumber
        {
            get { return this.documentNumber; }
            set { this.documentNumber = value; }
        }

        [Property]
        public virtual int IsFamily
        {
            get { return this.isFamily; }
            set { this.isFamily = value; }
        }

        [Property(NotNull = true)]
        public virtual DateTime DateFrom
        {
            get { return this.dateFrom; }
            set { this.dateFrom = value; }
        }

        [Property]
        public virtual DateTime? DateTo
        {
            get { return this.dateTo; }
            set { this.dateTo = value; }
        }

        /// <summary>
        /// True whenever no government is linked, which makes AccreditationName fall back to the
        /// free-text issuer.
        /// </summary>
        public virtual bool AccreditationAnother
        {
            get { return this.Government == null; }
        }

        public virtual string AccreditationName
        {
            // When a government is linked, its name is used even if NotGovernmentAccreditation is
            // also filled.
            get { return AccreditationAnother ? this.NotGovernmentAccreditation : this.Government.GovernmentName; }
        } 

        #endregion

        public static RbdStationWorkersAccreditation[] FindByWorker(RbdStationWorkers worker)
        {
            return FindAllByProperty("Worker", worker);
        }

        /// <summary>
        /// TryFind yields null for an unknown id; returning an empty array here spares callers a
        /// null check.
        /// </summary>
        public static IEnumerable<RbdStationWorkersAccreditation> FindByWorker(Guid workerId)
        {
            RbdStationWorkers wrk = RbdStationWorkers.TryFind(workerId);
            if (wrk == null)
            {
                return new RbdStationWorkersAccreditation[0];
            }

            return FindByWorker(wrk);
        }

        /// <summary>
        /// Normalises by removing spaces and upper-casing, so "ab 12 3" and "AB123" count as the
        /// same number. The record with the given id is skipped, so re-saving a record does not
        /// clash with itself. number must not be null, because Replace is called on it.
        /// </summary>
        public static bool ExistsByNumber(string number, Guid id)
        {
            number = number.Replace(" ", "").ToUpper();

            // On SQL Server the same normalisation runs inside the query, so only the ids of
            // matching rows come back.
            if (ConfigService.MssqlConnection)
            {
                var simpleQuery = new SimpleQuery<Guid>(typeof(RbdStationWorkersAccreditation), QueryLanguage.Sql,
@"SELECT SWorkerAccreditationID
                    FROM rbd_StationWorkersAccreditation
			    WHERE SWorkerAccreditationID != :id
                    AND UPPER(REPLACE(DocumentNumber, ' ', '')) = :number");
                simpleQuery.SetParameter("id", id);
                simpleQuery.SetParameter("number", number);
                return simpleQuery.Execute().Any();
            }

            // Other connections load every accreditation and compare in memory, which reads the
            // whole table on each call.
            var existedAccreditations = FindAll().Where(x => x.Id != id).Where(x => x.DocumentNumber.Replace(" ", "").ToUpper() == number);
            return existedAccreditations.Any();
        }

        public static List<StationWorkersAccreditationDto> FindDtoAllByStationWorkers(IEnumerable<Guid> workersIds)
        {
            // An empty id set returns an empty list at once, without building a query.
            if (!workersIds.Any())
            {
                return new List<StationWorkersAccreditationDto>();
            }

            // The column aliases name the DTO members to fill, for example IsFamily read into
            // IsFamilyInt; :ids receives the worker ids.
            var query = @"SELECT 
                    SWorkerAccreditationID as DtoId,
                    Region as Region,
                    StationWorkerID as StationWorker,
                    GovernmentID as Government,
                    NotGovernmentAccreditation,
                    DocumentNumber,
                    IsFamily as IsFamilyInt,
                    DateFrom,
                    DateTo,
                    CreateDate, 
                    UpdateDate    
                FROM rbd_StationWorkersAccreditation
                WHERE StationWorkerID IN (:ids)";
            return ActiveRecordExtensions.FindHugeData<StationWorkersAccreditationDto, RbdStationWorkersAccreditation, Guid>(workersIds, query);

        }
    }
}
