/*
 * Report queries over stations, VALNOREN workers and issued certificate tokens, kept alongside the
 * ActiveRecord-mapped RbdTokens entity. Each query class supplies SQL text, and each one with
 * filters fills numbered placeholders in BeforeGetQuery from its [Parameter] properties. Each
 * query yields rows of the type given to ReportBaseQuery. StaionTokenOge is the row shape for both
 * token queries, and RbdTokens is read on its own by certificate id.
 */
using System;
using System.Linq;
using Castle.ActiveRecord;
using NHibernate.Criterion;
using NHibernate.Transform;
using RBD.Client.Domain.Base;
using RBD.Client.Domain.DtoQueries;
using RBD.Client.Domain.QueryObject;
using RBD.Common.Enums;

namespace RBD.Client.Domain.Certificates
{
    /// <summary>
    /// The SQL text comes from the SqlQueries resource, and this class declares no parameters or
    /// placeholders.
    /// </summary>
    public class ValnorenWorkerList : ReportBaseQuery<StationWorkerEntity>
    {
        protected override string Query
        {
            get { return Sql.SqlQueries.ValnorenWorkerListQuery; }
        }
    }

    /// <summary>
    /// Lists certificate tokens issued to VALNOREN staff, that is rows with a non-empty staff name;
    /// GovernmentCode and StationCode are left at zero.
    /// </summary>
    public class ValnorenTokenOgeQuery : ReportBaseQuery<StaionTokenOge>
    {
        protected override string Query
        {
            get
            {
                // LEN of a null name is null, so the test fails for it. SQL Server LEN also
                // ignores trailing spaces, so a name made only of blanks is excluded too.
                return @"select c.RegNumber,
	                        ci.RawDataToken
                        from rbd_CertificatesIssued ci
                        join rbd_Certificates c on c.CertificateID = ci.CertificateID
                        where len(ci.VALNORENWorkerFIO) > 0";
            }
        }
    }

    [ActiveRecord("rbd_Tokens", Lazy = true)]
    public class RbdTokens : BaseGuidKey<RbdTokens>
    {
        /// <summary>
        /// Assigned means the database does not generate the key, so Id must be set before the
        /// first save.
        /// </summary>
        [PrimaryKey(PrimaryKeyType.Assigned, Column = "TokenID",
            UnsavedValue = "00000000-0000-0000-0000-000000000000")]
        public override Guid Id { get; set; }

        [Property("Thumbprint", NotNull = true)]
        public virtual string Thumbprint { get; set; }

        [Property("SerialNumber", NotNull = true)]
        public virtual string SerialNumber { get; set; }

        [Property("RegNumber", NotNull = true)]
        public virtual string RegNumber { get; set; }

        [Property("RawData", NotNull = true, ColumnType = "BinaryBlob")]
        public virtual byte[] RawData { get; set; }

        [BelongsTo("CertificateID", NotNull = true)]
        public virtual TornetorCertificate Certificate { get; set; }

        /// <summary>
        /// Update = false means the column is written on insert and left unchanged by later saves.
        /// </summary>
        [Property(NotNull = true, Update = false)] 
        public virtual DateTime CreateDate { get; set; }


        /// <summary>
        /// Builds criteria on the Id of the Certificate association and returns the first match. No
        /// order is given, so if several tokens share a certificate, any one of them may come back.
        /// </summary>
        public static RbdTokens FindByCertificateId(Guid certificateId)
        {
            DetachedCriteria tpTmpl = DetachedCriteria.For<RbdTokens>("this")
                .Add(Restrictions.Eq("Certificate.Id", certificateId));
            return ActiveRecordBase<RbdTokens>.FindFirst(tpTmpl);
        }
    }

    public class StationList : ReportBaseQuery<StationEntity>
    {
        protected override string Query
        {
            get { return Sql.SqlQueries.StationListQuery; }
        }
    }

    public class StationEntity : Common.Entity.NameEntity
    {
        public int StationCode { get; set; }
        public string StationName { get; set; }
        public int? GovernmentCode { get; set; }
        public string CertificateSubject { get; set; }
        public string TokenSerial { get; set; }
    }
    
    public class StaionTokenOgeQuery : ReportBaseQuery<StaionTokenOge>
    {
        protected override string Query
        {
            get
            {
                // The always-true 17 = 17 lets each optional fragment start with "and" whichever
                // of them are filled. The inner joins drop issued certificates whose station,
                // government or certificate row is missing.
                return @"select g.GovernmentCode,
	                        s.StationCode,
	                        c.RegNumber,
	                        ci.RawDataToken
                        from rbd_CertificatesIssued ci
                        join rbd_Stations s on s.StationID = ci.StationID
                        join rbd_Governments g on g.GovernmentID = s.GovernmentID
                        join rbd_Certificates c on c.CertificateID = ci.CertificateID
                        where 17 = 17 {0} {1} {2}";
            }
        }

        /// <summary>
        /// The indexes match {0} to {2} above. A filter is added only when its value is present,
        /// and the filters combine with AND. Example: GovernmentId set, AreaId null and StationIds
        /// = {a, b} adds the government and station fragments and leaves the area fragment out.
        /// </summary>
        protected override void BeforeGetQuery()
        {
            SetStrParam(0, GovernmentId.HasValue, "and s.GovernmentID = :GovernmentId");
            SetStrParam(1, AreaId.HasValue, "and s.AreaID = :AreaId");
            SetStrParam(2, StationIds != null && StationIds.Any(), "and s.StationID in (:StationIds)");
        }

        [Parameter]
        public Guid? GovernmentId { get; set; }

        [Parameter]
        public Guid? AreaId { get; set; }

        /// <summary>
        /// A null or empty array leaves the station filter off rather than matching nothing.
        /// </summary>
        [Parameter]
        public Guid[] StationIds { get; set; }
    }

    public class StaionTokenOge
    {
        public int GovernmentCode { get; set; }
        public int StationCode { get; set; }
        public string RegNumber { get; set; }
        public byte[] RawDataToken { get; set; }
    }
}
