/*
 * Builds a flat, bindable card for a station worker from an RbdStationWorkers object and derives
 * display text from its fields. Create copies plain values, turns referenced objects into their
 * ids or codes, and converts accreditations and holidays through ToEntity. It also runs one
 * database projection to collect the linked stations. Several read-only properties look records up
 * through Find on every read instead of keeping them.
 */
using System;
using System.Linq;
using System.Reflection;
using NHibernate.Criterion;
using NHibernate.Mapping;
using RBD.Client.Common.Entity.StationEntities;
using RBD.Client.Domain;
using RBD.Client.Domain.Base;
using RBD.Common.Enums;
using RBD.Common.Interfaces;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;
using NHibernate;


namespace RBD.Client.Common.Entity
{
    [Obfuscation(Exclude = true, ApplyToMembers = false)]
    public class PPEWorkerCardEntity : BaseGuidKey<PPEWorkerCardEntity>, ICloneable, IChooseExtension
    {
        /// <summary>
        /// Document and Fio are dereferenced without checks, so the worker, its Document and its
        /// Fio must be non-null. Other references fall back to null ids when absent. The two flags
        /// become "1" or "0", which IsNeedCertificate and IsGveWorker read back.
        /// </summary>
        public static PPEWorkerCardEntity Create(RbdStationWorkers worker)
        {
            var entity = new PPEWorkerCardEntity
            {
                BirthYear = worker.BirthYear,
                DocumentNumber = worker.Document.DocumentNumber,
                DocumentSeries = worker.Document.DocumentSeries,
                DocumentType = worker.Document.DocumentType != null ? worker.Document.DocumentType.DocumentTypeCode : (int?)null,
                GovernmentCode = worker.GovernmentCode,
                GovernmentId = worker.Government != null ? worker.Government.Id : (Guid?)null,
                GovernmentName = worker.GovernmentName,
                Id = worker.Id,
                StationWorkerCode = worker.StationWorkerCode,
                SecondName = worker.Fio.SecondName,
                Name = worker.Fio.Name,
                Surname = worker.Fio.Surname,
                SchoolID = worker.School != null ? worker.School.Id : (Guid?)null,
                SchoolPosition = worker.SchoolPosition,
                NotSchoolJob = worker.NotSchoolJob,
                Sex = worker.Sex,
                WorkerPositionID = worker.WorkerPosition != null ? worker.WorkerPosition.SWorkerPositionID : (int?)null,
                SWorkerCategory = worker.WorkerCategory.ToString(),
                EducationTypeID = worker.EducationType != null ? worker.EducationType.EduTypeID : (int?)null,
                WorkerOnStation = GetWorkerOnStation(worker.Id),
                PrecedingYear = worker.PrecedingYear,
                Seniority = worker.Seniority,
                Accreditations = worker.GetAccreditations.Select(x => x.ToEntity()).ToArray(),
                Holidays = worker.GetHolidays.Select(x => x.ToEntity()).ToArray(),
                NeedCertificate = worker.IsNeedCertificate ? "1" : "0",
                GveWorker = worker.IsGveWorker ? "1" : "0",
                Mails = worker.Mails,
                Phones = worker.Phones,
                WorkerRoleId = worker.WorkerRoleId,
                Snils = worker.Snils,
            };
            return entity;
        }

        /// <summary>
        /// Returns the Station.Id of each RbdStationWorkerOnStation row linking this worker id with
        /// WorkerType.Экзаменатор. Rows of other worker types are left out, and an id with no rows
        /// yields an empty array.
        /// </summary>
        private static Guid[] GetWorkerOnStation(Guid id)
        {
            var detachedCriteria = DetachedCriteria.For<RbdStationWorkerOnStation>()
                .Add(Restrictions.Eq("WorkerType", WorkerType.Экзаменатор))
                .Add(Restrictions.Eq("StationWorker.Id", id));
            var query = new ProjectionQuery<RbdStationWorkerOnStation, Guid>(detachedCriteria, Projections.ProjectionList().Add(Projections.Property("Station.Id")));
            return query.Execute().ToArray();
        }

        private Guid _Id;
        public override Guid Id { get { return _Id; } set { _Id = value; } }
        /// <summary>
        /// Write-only alias that sets the same backing field as Id, so a source supplying
        /// StationWorkerID fills Id.
        /// </summary>
        public Guid StationWorkerID { set { _Id = value; } }

        public int? StationWorkerCode { get; set; }
        public int BirthYear { get; set; }
        public string DocumentNumber { get; set; }
        public string DocumentSeries { get; set; }
        public int? DocumentType { get; set; }
        /// <summary>
        /// A null series still leaves the separating space: a null series with number 123456 gives
        /// " 123456".
        /// </summary>
        public string PassportSeriaNumber { get { return DocumentSeries + " " + DocumentNumber; } }
        public string Surname { get; set; }
        public string Name { get; set; }
        public string SecondName { get; set; }
        /// <summary>
        /// Null parts format as empty text, so a missing SecondName leaves a trailing space.
        /// </summary>
        public string FIO { get { return string.Format("{0} {1} {2}", Surname, Name, SecondName); } }
        /// <summary>
        /// Looks the school up on each read. Without a SchoolID it falls back to the free-text
        /// NotSchoolJob.
        /// </summary>
        public string WorkPlace { get { return SchoolID.HasValue ? RbdSchools.Find(SchoolID).ShortName : NotSchoolJob; } }
        /// <summary>
        /// Calls RbdSchools.Find twice per read and produces text such as "105 - ShortName".
        /// </summary>
        public string WorkPlaceCodeName { get { return SchoolID.HasValue ? string.Format("{0} - {1}", RbdSchools.Find(SchoolID).SchoolCode, RbdSchools.Find(SchoolID).ShortName) : NotSchoolJob; } }
        /// <summary>
        /// Returns an empty string when no position id is set.
        /// </summary>
        public string WorkerPosition { get { return WorkerPositionID.HasValue ? RbdcSWorkerPositions.Find(WorkerPositionID).NameField : ""; } }
        public int GovernmentCode { get; set; }
        public string NotSchoolJob { get; set; }
        public string SchoolPosition { get; set; }
        public int? WorkerPositionID { get; set; }
        public int? WorkerRoleId { get; set; }
        public string SWorkerCategory { get; set; }
        public int? EducationTypeID { get; set; }
        public Gender? Sex { get; set; }
        /// <summary>
        /// Write-only integer input for Sex. Null is ignored and leaves Sex unchanged; any other
        /// number is cast to Gender without a range check.
        /// </summary>
        public int? SexProperty { set { if (value.HasValue) Sex = (Gender)value.Value; } }
        public Guid? GovernmentId { get; set; }
        public string GovernmentName { get; set; }
        public int[] StationWorkersSubjects { get; set; }
        public Guid? SchoolID { get; set; }
        public System.Collections.Generic.Dictionary<Guid, string> School { get; set; }
        public Guid[] WorkerOnStation { get; set; }
        /// <summary>
        /// Makes a shallow copy, so the clone and the original share the arrays and the School
        /// dictionary.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }
        public bool Choose { get; set; }
        public int? Seniority { get; set; }
        public int? PrecedingYear { get; set; }
        public WorkerAccreditationEntity[] Accreditations { get; set; }
        public WorkerHolidaysEntity[] Holidays { get; set; }
        public string CertificateSubject { get; set; }
        public string TokenSerial { get; set; }
        public string NeedCertificate { get; set; }
        public bool IsNeedCertificate { get { return NeedCertificate == "1"; } }
        public string CertificateStatusName { get; set; }
        public string GveWorker { get; set; }
        public bool IsGveWorker { get { return GveWorker == "1"; } }
        public string Mails { get; set; }
        public string Phones { get; set; }
        public string Snils { get; set; }

        /// <summary>
        /// A single shared instance whose mutable properties are seen by every user of it.
        /// </summary>
        public static readonly PPEWorkerCardEntityNull NullObject = new PPEWorkerCardEntityNull();
    }
}
