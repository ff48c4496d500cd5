/*
 * Maps exam participant certificates stored in fbs_ExamCertificates to an ActiveRecord entity,
 * with static queries that read and delete them by participant. Each certificate row points to a
 * participant through ParticipantID, and its subject marks live in fbs_ExamCertificateMarks,
 * linked by CertificateId. DeletePrevCertData clears a participant set in batches, deleting marks
 * before their certificates. FindCertEntites reads certificate rows for one participant, then
 * loads all their subjects in a second query and joins them in memory into a subject string per
 * certificate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;
using NHibernate.Criterion;
using NHibernate.Transform;
using RBD.Client.Common.Entity;
using RBD.Client.Domain.Base;
using RBD.Common.Enums;

namespace RBD.Client.Domain
{
    using Iesi.Collections.Generic;
    /// <summary>
    /// Сертификат/свидетельство участника ЕГЭ
    /// </summary>
    [Serializable]
    [ActiveRecord("fbs_ExamCertificates", Lazy = true)]
    public class FbsExamCertificates : BaseGuidKey<FbsExamCertificates>
    {
        /// <summary>
        /// Backing field for RegistrationNumber; it keeps the raw stored value, and the getter
        /// masks the placeholder text.
        /// </summary>
        private string _registrationNumber;
        /// <summary>
        /// Конструктор
        /// </summary>
        public FbsExamCertificates()
        {
            // New instances start with an empty mark set, so callers can add marks without a null
            // check.
            ExamCertificateMarks = new HashedSet<FbsExamCertificateMarks>();
        }

        #region Сущность
        private Guid _id;
        /// <summary>
        /// Id
        /// </summary>
        [PrimaryKey(PrimaryKeyType.GuidComb, Column = "CertificateId", Generator = PrimaryKeyType.Assigned)]
        public override Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// The association is mapped with Insert and Update off on the same column as
        /// ParticipantID, so only the ParticipantID property writes that column; changing this
        /// object alone does not change the stored link.
        /// </summary>
        private RbdParticipants _participant;
        /// <summary>
        /// Участник
        /// </summary>
        [BelongsTo("ParticipantID", NotNull = true, Update = false, Insert = false)]
        public virtual RbdParticipants Participant
        {
            get { return _participant; }
            set { _participant = value; }
        }
        
        /// <summary>
        /// This is the value actually persisted to ParticipantID, and FindByParticipant queries it.
        /// </summary>
        private Guid _participantId;
        /// <summary>
        /// Id регистрируемого участника
        /// </summary>
        [Property("ParticipantID", NotNull = true)]
        public virtual Guid ParticipantID
        {
            get { return _participantId; }
            set { _participantId = value; }
        }

        /// <summary>
        /// Номер свидетельства
        /// </summary>
        [Property(Column = "RegistrationNumber")]
        public virtual string RegistrationNumber
        {
            // The stored placeholder matches after lowercasing and trimming, so " Не найдено "
            // reads back as an empty string; any other value, including null, is returned
            // unchanged.
            get
            {
                // такой номер не может существовать, значит мы имеем дело с недоработкой ПО
                return _registrationNumber != null && _registrationNumber.ToLower().Trim() == "не найдено"
                    ? ""
                    : _registrationNumber;
            }
            set { _registrationNumber = value; }
        }

        private string _typographicNumber;
        /// <summary>
        /// Типографический номер бланка
        /// </summary>
        [Property(Column = "TypographicNumber")]
        public virtual string TypographicNumber
        {
            get { return _typographicNumber; }
            set { _typographicNumber = value; }
        }
        
        private int _year;
        /// <summary>
        /// Учебный год
        /// </summary>
        [Property(Column = "CYear")]
        public virtual int Year
        {
            get { return _year; }
            set { _year = value; }
        }
        
        private string _status;
        /// <summary>
        /// Тип сертификата/свидетельства
        /// </summary>
        [Property(Column = "Status")]
        public virtual string Status
        {
            get { return _status; }
            set { _status = value; }
        }

        /// <summary>
        /// Inverse is set, so this collection does not write the CertificateId key; that column is
        /// written from the mark side.
        /// </summary>
        private ISet<FbsExamCertificateMarks> _certificateMarks;
        /// <summary>
        /// Оценки сертификата по предметам
        /// </summary>
        [HasMany(Table = "fbs_ExamCertificates", ColumnKey = "CertificateId", Lazy = true, Inverse = true)]
        public virtual ISet<FbsExamCertificateMarks> ExamCertificateMarks
        {
            get { return _certificateMarks; }
            set { _certificateMarks = value; }
        }

        private DateTime _importDate;
        /// <summary>
        /// Дата импорта
        /// </summary>
        [Property(Column = "ImportDate", NotNull = true)]
        public virtual DateTime ImportDate
        {
            get { return _importDate; }
            set { _importDate = value; }
        }
        #endregion

        /// <summary>
        /// Удаление данных по сертификатам/свидетельствам участников
        /// </summary>
        public static void DeletePrevCertData(List<Guid> participants)
        {
            // An empty list returns before any query runs; a null list throws here.
            if (participants.Count == 0) return;

            // выборка предыдущих данных по сертификатам и очистка связанных с ними сертификатов по предметам
            int groupParticipantMaxIdCount =
                ConfigService.ConnectionType == ConnectionType.Local
                    ? 100
                    : 500;
            
            // Ids go into IN lists of at most 100 ids for a local connection or 500 otherwise. For
            // 1250 ids at 500, Math.Ceiling(2.5) gives 3 passes covering ids 0–499, 500–999 and
            // 1000–1249.
            int i = 0;
            while (i < Math.Ceiling((double)participants.Count / groupParticipantMaxIdCount))
            {
                // The count is a full batch while the batch end stays below the total, else the
                // remainder: for 1250 ids and i = 2, 1000 + 500 is not below 1250, so the count is
                // 1250 − 1000 = 250.
                List<Guid> pIdsForRemoving = participants.GetRange(
                    groupParticipantMaxIdCount * i,
                    (i * groupParticipantMaxIdCount + groupParticipantMaxIdCount) < participants.Count
                        ? groupParticipantMaxIdCount
                        : participants.Count - i * groupParticipantMaxIdCount);
            
                // очистка связанных с ними сертификатов по предметам
                SimpleQuery<object> exQuery = new SimpleQuery<object>(typeof (FbsExamCertificates), QueryLanguage.Sql,
                @"
					delete FROM fbs_ExamCertificateMarks  WHERE CertificateId IN (SELECT CertificateId FROM fbs_ExamCertificates WHERE ParticipantID in( :pid) )
				");
                // Marks go first because their subquery finds certificates by participant; if the
                // certificates were deleted first, this query would no longer reach their marks.
                exQuery.SetParameterList("pid", pIdsForRemoving);
                exQuery.Execute();

                // очистка предыдущих данных по сертификатам
                SimpleQuery<object> exQuery2 = new SimpleQuery<object>(typeof (FbsExamCertificates), QueryLanguage.Sql,
                @"
					DELETE FROM fbs_ExamCertificates WHERE ParticipantID in (:pid)
				");
                exQuery2.SetParameterList("pid", pIdsForRemoving);
                exQuery2.Execute();

                // Each pass runs both deletes before moving to the next batch, so a failure
                // mid-way leaves earlier batches already removed.
                i++;
            }
        }

        /// <summary>
        /// Получение списка статусов свидетельства
        /// </summary>
        /// <returns></returns>
        public static List<INameEntity<string>> GetStatuses()
        {
            var query = new SimpleQuery<INameEntity<string>>(typeof(FbsExamCertificates), QueryLanguage.Sql,
			@"
				SELECT e.Status AS ID, e.Status AS Name  FROM fbs_ExamCertificates e GROUP BY e.Status
			");
            // GROUP BY gives one row per distinct status, with the status string used as both ID
            // and Name; a null status, if present, forms a group of its own.
            query.SetResultTransformer(Transformers.AliasToBean(typeof(NameEntity<string>)));
            return query.Execute().ToList();
        }

        /// <summary>
        /// Получение участников, у которых уже есть загруженные сертификаты
        /// </summary>
        public static Guid[] GetParticipants()
        {
            SimpleQuery<Guid> query = new SimpleQuery<Guid>(typeof (FbsExamCertificates), QueryLanguage.Sql,
            @"
				SELECT distinct ParticipantID FROM fbs_ExamCertificates");
            // Returns each participant id once, however many certificates it has.
            return query.Execute();
        }

        /// <summary>
        /// Есть ли у участника сертификат/свидетельство?
        /// </summary>
        public static bool IsParticipantSertificated(Guid participantId)
        {
            // This filters through the Participant association's Id, while FindByParticipant
            // filters on the ParticipantID column property.
            return Exists(new ICriterion[]{Restrictions.Eq("Participant.Id", participantId)});
        }

        /// <summary>
        /// Поиск сертификатов по участнику
        /// </summary>
        /// <param name="participantId"></param>
        /// <returns></returns>
        public static FbsExamCertificates[] FindByParticipant(Guid participantId)
        {
            var hql = "select m from FbsExamCertificates m where m.ParticipantID = :ParticipantID";
            SimpleQuery<FbsExamCertificates> query = new SimpleQuery<FbsExamCertificates>(typeof(FbsExamCertificates), hql);
            query.SetParameter("ParticipantID", participantId);
            return query.Execute();
        }
        
        /// <summary>
        /// Получение данных для отображения в документах регистрации
        /// </summary>
        public static ParticipantCertEntity[] FindCertEntites(Guid pid)
        {
            // CertType is the SQL literal 1 on every row, and the column aliases must match
            // ParticipantCertEntity property names for the AliasToBean transformer.
            var query = new SimpleQuery<ParticipantCertEntity>(typeof(FbsExamCertificates), QueryLanguage.Sql,
            @"
				SELECT 
                    1 as CertType,
                    cm.CertificateId as Id,
					cm.RegistrationNumber as LicenseNumber,
					cm.TypographicNumber as ProbableNumber,
					cm.Status,
					cm.ImportDate
				FROM fbs_ExamCertificates cm 
				WHERE cm.ParticipantID = :pid
			");
            query.SetParameter("pid", pid);
            query.SetResultTransformer(Transformers.AliasToBean(typeof(ParticipantCertEntity)));
            ParticipantCertEntity[] certs = query.Execute();
            // With no stored certificates, one blank entity of type ExamCertificate is returned,
            // so callers always get at least one row to show.
            if (!certs.Any())
            {
                certs = new ParticipantCertEntity[]{new ParticipantCertEntity(){CertType = ParticipantCertType.ExamCertificate}};
            }

            // One query loads subject names and codes for all of the participant's certificates,
            // and they are matched to certificates by CertificateId below.
            var query2 = new SimpleQuery<NameEntity<Guid>>(typeof(FbsExamCertificates), QueryLanguage.Sql,
            @"
				SELECT
					cm.CertificateId AS ID,
					s.SubjectName AS Name,
					s.SubjectCode AS Data
				FROM fbs_ExamCertificateMarks marks
				JOIN fbs_ExamCertificates cm ON marks.CertificateId = cm.CertificateId
				JOIN dat_Subjects s ON marks.Subject = s.SubjectCode
				WHERE cm.ParticipantID = :pid
			");
            query2.SetParameter("pid", pid);
            query2.SetResultTransformer(Transformers.AliasToBean(typeof(NameEntity<Guid>)));
            var marks = query2.Execute();

            foreach (var cert in certs)
            {
                // Subjects for this certificate are joined as "code-name, " pieces, and Trim
                // removes the trailing separator: codes 2 and 1 named Math and Physics give
                // "2-Math, 1-Physics". A certificate with no matching marks gets an empty string.
                cert.SubjectString = marks.ToList().Where(x => x.ID == cert.Id)
                    .Aggregate(string.Empty,
                               (total, next) => string.Format("{0}{1}-{2}, ", total, next.Data, next.Name))
                    .Trim(new[] {' ', ','});
            }

            // Each returned entity carries the certificate fields from the first query and the
            // SubjectString built above.
            return certs;
        }
    }
}
