/*
 * Maps three certificate-print tables through Castle ActiveRecord: a main certificate record per
 * participant and wave, its per-subject mark rows, and reprint records that point back to a main
 * record. FindCertEntites reads a participant's main certificates together with their latest
 * reprint data, then adds a text list of the subjects attached to each certificate. The marks and
 * reprint lookups also filter by the region code resolved from the Windsor container. They link to
 * a main record through CertificatePrintMainFK and MainFK.
 */
using Castle.ActiveRecord;
using NHibernate.Criterion;
using NHibernate.Transform;
using RBD.Client.Common.Entity;
using RBD.Client.Domain.Base;
using RBD.Client.Domain.Nested;
using System;
using RBD.Common.Enums;
using Castle.ActiveRecord.Queries;
using System.Linq;

namespace RBD.Client.Domain.Consolidation {
    /// <summary>
    /// Persistent main certificate record; it is the parent that mark rows and reprint rows
    /// reference by its Id.
    /// </summary>
    [ActiveRecord("prnf_CertificatePrintMain")]
    public class PrnfCertificatePrintMain : BaseGuidKey<PrnfCertificatePrintMain> {
        private Guid m_Id;

        /// <summary>
        /// The key generator is Assigned, so callers must set Id before saving; NHibernate will not
        /// generate it.
        /// </summary>
        [PrimaryKey(PrimaryKeyType.Guid, Column = "CertificatePrintMainID", UnsavedValue = "00000000-0000-0000-0000-000000000000", Generator = PrimaryKeyType.Assigned)]
        public override Guid Id { get => m_Id; set => m_Id = value; }

        private Guid m_ParticipantFK;
        [Property]
        public Guid ParticipantFK { get => m_ParticipantFK; set => m_ParticipantFK = value; }

        private int m_AreaCode;
        [Property]
        public int AreaCode { get => m_AreaCode; set => m_AreaCode = value; }

        private int m_SchoolCode;
        [Property]
        public int SchoolCode { get => m_SchoolCode; set => m_SchoolCode = value; }

        private string m_Punkt;
        [Property]
        public string Punkt { get => m_Punkt; set => m_Punkt = value; }

        private int m_Wave;
        [Property]
        public int Wave { get => m_Wave; set => m_Wave = value; }

        private string m_LicenseNumber;
        [Property]
        public string LicenseNumber { get => m_LicenseNumber; set => m_LicenseNumber = value; }

        private string m_PrintTime;
        [Property]
        public string PrintTime { get => m_PrintTime; set => m_PrintTime = value; }
        
        /// <summary>
        /// Fio is mapped as a nested component, so its fields are stored as columns of this same
        /// table.
        /// </summary>
        [Nested]
        public Fio Fio { get; set; }

        private string m_DocumentSeries;
        [Property]
        public string DocumentSeries { get => m_DocumentSeries; set => m_DocumentSeries = value; }

        private string m_DocumentNumber;
        [Property]
        public string DocumentNumber { get => m_DocumentNumber; set => m_DocumentNumber = value; }

        private Gender m_Sex;
        [Property]
        public Gender Sex { get => m_Sex; set => m_Sex = value; }

        private bool m_Graduate;
        [Property]
        public bool Graduate { get => m_Graduate; set => m_Graduate = value; }

        private bool m_Double;
        /// <summary>
        /// The property name differs from its backing field m_Double; with no explicit column, the
        /// mapped column follows the property name, LicenseDouble.
        /// </summary>
        [Property]
        public bool LicenseDouble { get => m_Double; set => m_Double = value; }

        /// <summary>
        /// Fio is created here so a fresh instance never has a null component before its name parts
        /// are filled.
        /// </summary>
        public PrnfCertificatePrintMain() {
            Fio = new Fio();
        }

        /// <summary>
        /// Runs two SQL queries for the participant and joins their results in memory by
        /// certificate Id.
        /// </summary>
        public static ParticipantCertEntity[] FindCertEntites(Guid pid)
        {
            // The left join keeps certificates with no reprint (minor columns null). HAVING keeps
            // only the reprint row whose PrintTime equals the maximum for that certificate, or the
            // null row. The inner join to dat_Waves drops certificates whose Wave has no matching
            // WaveCode.
            var sql = 
            @"
				SELECT 
					cm.CertificatePrintMainID as Id,
					w.WaveName AS WaveName,
					w.WaveCode AS WaveCode,
					cm.LicenseNumber as LicenseNumber,
					minor.ProbableNumber as ProbableNumber,
					minor.ReasonPrint,
					cm.PrintTime as PrintTime
				FROM 
					prnf_CertificatePrintMain cm
				left JOIN prnr_CertificatePrintMinor minor ON cm.CertificatePrintMainID = minor.MainFK
				JOIN dat_Waves w ON cm.Wave = w.WaveCode
				WHERE cm.ParticipantFK = :pid
				GROUP BY 
					minor.PrintTime, w.WaveName,  w.WaveCode, cm.LicenseNumber, minor.ProbableNumber, cm.CertificatePrintMainID, minor.ReasonPrint, cm.PrintTime
				HAVING 	
					minor.PrintTime = (SELECT MAX(reprint.PrintTime) FROM prnr_CertificatePrintMinor reprint WHERE reprint.MainFK = cm.CertificatePrintMainID) or minor.PrintTime is null
			";

            var query = new SimpleQuery<ParticipantCertEntity>(typeof(PrnfCertificatePrintMain), QueryLanguage.Sql, sql);
            query.SetParameter("pid", pid);
            // AliasToBean fills ParticipantCertEntity properties by matching the SQL column
            // aliases, so aliases must match property names.
            query.SetResultTransformer(Transformers.AliasToBean(typeof(ParticipantCertEntity)));
            var certs = query.Execute();

            // Lists every subject mark of every certificate of the participant; ID is the owning
            // certificate's Id, so the rows can be matched to certs below.
            sql =
            @"
				SELECT
					cm.CertificatePrintMainID AS ID,
					s.SubjectName AS Name,
					s.SubjectCode AS Data
				FROM 
					prnf_CertificatePrintMainMarks marks
				JOIN prnf_CertificatePrintMain cm ON marks.CertificatePrintMainFK = cm.CertificatePrintMainID 
				JOIN dat_Subjects  s ON marks.SubjectCode = s.SubjectCode
				WHERE cm.ParticipantFK = :pid
			";

            // The aliases ID, Name and Data feed the matching NameEntity<Guid> properties.
            var query2 = new SimpleQuery<NameEntity<Guid>>(typeof(PrnfCertificatePrintMain), QueryLanguage.Sql, sql);
            query2.SetParameter("pid", pid);
            query2.SetResultTransformer(Transformers.AliasToBean(typeof(NameEntity<Guid>)));
            var cms = query2.Execute();

            foreach (var cert in certs)
            {
                // Builds "code-name" pairs separated by commas in database order. For example,
                // rows (2, Math) and (1, Physics) give "2-Math, 1-Physics, ", and the trim removes
                // the trailing ", ". A certificate with no marks gets an empty string.
                cert.SubjectString = cms.ToList()
                    .Where(x=>x.ID == cert.Id)
                    .Aggregate(string.Empty, (total, next) => $"{total}{next.Data}-{next.Name}, ").Trim(' ', ',');
            }

            return certs;
        }

    }

    /// <summary>
    /// One subject mark row belonging to a main certificate via CertificatePrintMainFK.
    /// </summary>
    [ActiveRecord("prnf_CertificatePrintMainMarks")]
    public class PrnfCertificatePrintMainMarks : ActiveRecordBase<PrnfCertificatePrintMainMarks> {
        private int region;
        /// <summary>
        /// Region is required by the mapping and is used with KeyCode.RegionCode to scope lookups
        /// to the current region.
        /// </summary>
        [Property("REGION", NotNull = true)]
        public virtual int Region
        {
            get => region;
            set => region = value;
        }

        /// <summary>
        /// Resolved from the container on every access, since this is an expression-bodied
        /// property.
        /// </summary>
        protected static TORNETOR.Client.Dto.Interfaces.IKeyCode KeyCode => WinsdorContainer.GetContainer.Resolve<TORNETOR.Client.Dto.Interfaces.IKeyCode>();

        private Guid m_ID;
        /// <summary>
        /// Assigned key: Id must be set by the caller before saving.
        /// </summary>
        [PrimaryKey(PrimaryKeyType.Assigned, Column = "CertificatePrintMainMarkID")]
        public Guid Id { get => m_ID; set => m_ID = value; }

        private Guid m_CertificatePrintMainFK;
        [Property]
        public Guid CertificatePrintMainFK { get => m_CertificatePrintMainFK; set => m_CertificatePrintMainFK = value; }

        private Guid m_HumanTestFK;
        /// <summary>
        /// Ссылка на тестируемого и его задание, участвующие в формировании сертификата
        /// </summary>
        [Property]
        public Guid HumanTestFK { get => m_HumanTestFK; set => m_HumanTestFK = value; }

        private OldLicenseConditionEnum m_OldLicenseConditionEnum;
        /// <summary>
        /// Условие предыдущего свидетельства
        /// </summary>
        [Property]
        public OldLicenseConditionEnum OldLicenseCondition { get => m_OldLicenseConditionEnum; set => m_OldLicenseConditionEnum = value; }

        private DatSubjects m_SubjectCode;
        /// <summary>
        /// BelongsTo maps the SubjectCode column as a reference to a DatSubjects row instead of a
        /// plain number.
        /// </summary>
        [BelongsTo("SubjectCode")]
        public DatSubjects SubjectCode { get => m_SubjectCode; set => m_SubjectCode = value; }

        private int _mark100;
		[Property]
		public int Mark100
		{
            get => _mark100;
            set => _mark100 = value;
		}
		
		private string _reserve1;
		[Property]
		public string Reserve1
		{
            get => _reserve1;
            set => _reserve1 = value;
		}
		
		private string _reserve2;
		[Property]
		public string Reserve2
		{
            get => _reserve2;
            set => _reserve2 = value;
		}

		private string _reserve3;
		[Property]
		public string Reserve3
		{
            get => _reserve3;
            set => _reserve3 = value;
		}

		private string _reserve4;
		[Property]
		public string Reserve4
		{
            get => _reserve4;
            set => _reserve4 = value;
		}

		private string _reserve5;
		[Property]
		public string Reserve5
		{
            get => _reserve5;
            set => _reserve5 = value;
		}

        /// <summary>
        /// Reads through the SubjectCode reference, so it throws if that reference is null.
        /// </summary>
        public string SubjectCodeName => SubjectCode.SubjectCodeName;

        /// <summary>
        /// Returns "Да" only when Reserve1 converts to 5 through the To&lt;int&gt; extension; any
        /// other result gives "Нет".
        /// </summary>
        public string GtMinEdge => Reserve1.To<int>() == 5 ? "Да" : "Нет";


        /// <summary>
        /// Display text for OldLicenseCondition, taken from the enum value's description.
        /// </summary>
        public string PrintStatus => OldLicenseCondition.GetDescription();

        /// <summary>
        /// Returns all mark rows of one main certificate, limited to the current region.
        /// </summary>
        public static PrnfCertificatePrintMainMarks[] GetByMaintCert(Guid certid)
        {
            return FindAll(Restrictions.Eq("CertificatePrintMainFK", certid), Restrictions.Eq("Region", KeyCode.RegionCode));
        }
    }

    /// <summary>
    /// A reprint record of a main certificate; several can exist per MainFK, and the newest by
    /// PrintTime is treated as current.
    /// </summary>
    [ActiveRecord("prnr_CertificatePrintMinor")]
    public class PrnrCertificatePrintMinor : ActiveRecordBase<PrnrCertificatePrintMinor> {
        private int region;
        [Property("REGION",NotNull = true)]
        public int Region {
            get => region;
            set => region = value;
        }

        protected static TORNETOR.Client.Dto.Interfaces.IKeyCode KeyCode => WinsdorContainer.GetContainer.Resolve<TORNETOR.Client.Dto.Interfaces.IKeyCode>();

        private Guid m_Id;
        [PrimaryKey(PrimaryKeyType.Assigned, Column = "CertificatePrintMinorID")]
        public Guid Id { get => m_Id; set => m_Id = value; }

        private Guid m_MainFK;
        [Property]
        public Guid MainFK { get => m_MainFK; set => m_MainFK = value; }

        private Guid m_ParticipantFK;
        [Property]
        public Guid ParticipantFK { get => m_ParticipantFK; set => m_ParticipantFK = value; }

        private string m_PrintTime;
        /// <summary>
        /// PrintTime is a string, so ordering and the SQL MAX over it compare text, not date
        /// values.
        /// </summary>
        [Property]
        public string PrintTime { get => m_PrintTime; set => m_PrintTime = value; }

        private int m_SECAaccordanceFK;
        [Property]
        public int SECAaccordanceFK { get => m_SECAaccordanceFK; set => m_SECAaccordanceFK = value; }

        private int m_ReasonPrint;
        [Property]
        public int ReasonPrint { get => m_ReasonPrint; set => m_ReasonPrint = value; }

        /// <summary>
        /// Computed display text; it is not mapped to a column.
        /// </summary>
        public string ReasonPrintS => ReasonPrintStatusString(ReasonPrint);

        private int m_VariantPrint;
        [Property]
        public int VariantPrint { get => m_VariantPrint; set => m_VariantPrint = value; }

        private string m_ProbableNumber;
        [Property]
        public string ProbableNumber { get => m_ProbableNumber; set => m_ProbableNumber = value; }

        /// <summary>
        /// Turns a stored ReasonPrint code into display text.
        /// </summary>
        public static string ReasonPrintStatusString(int stat)
        {
            // Any negative code means printing was blocked and returns a fixed message, e.g. -1
            // gives "заблокировано при печати".
            if (stat < 0)
                return "заблокировано при печати";
            // Non-negative codes defined in MinorCertReasonPrint return that member's description;
            // undefined codes return an empty string.
            return System.Enum.IsDefined(typeof(MinorCertReasonPrint), stat) ? ((MinorCertReasonPrint)stat).GetDescription() : string.Empty;
        }

        /// <summary>
        /// Finds the latest reprint of a main certificate for the given participant in the current
        /// region.
        /// </summary>
        public static PrnrCertificatePrintMinor FindByMainCert(Guid mainCertId, Guid p)
        {
            // Descending PrintTime order makes FindFirst return the newest matching reprint.
            return FindFirst(Order.Desc("PrintTime"),
                Restrictions.Eq("MainFK", mainCertId), 
                Restrictions.Eq("ParticipantFK", p),
                Restrictions.Eq("Region", KeyCode.RegionCode));
        }
    }
}
