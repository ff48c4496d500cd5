/*
 * Maps rows of the fbs_ExamCertificateMarks table through ActiveRecord, with each mark tied to a
 * required certificate and an optional subject. Two static queries fetch marks for one participant
 * or for several. Both reach the participant through a join to the certificate and keep only
 * certificates whose Status equals a fixed string.
 */
using System;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;
using RBD.Client.Domain.Base;
using RBD.Common.Enums;

namespace RBD.Client.Domain
{
	[Serializable, ActiveRecord("fbs_ExamCertificateMarks", Lazy = true)]
	public class FbsExamCertificateMarks : BaseGuidKey<FbsExamCertificateMarks>
	{
		private Guid _Id;
		/// <summary>
		/// The key uses the Assigned generator, so Id must be set before saving because nothing
		/// fills it in.
		/// </summary>
		[PrimaryKey(PrimaryKeyType.UuidHex, Column = "MarkId", Generator = PrimaryKeyType.Assigned)]
		public override Guid Id
		{
			get { return _Id; }
			set { _Id = value; }
		}

		private FbsExamCertificates _ExamCertificate;
		/// <summary>
		/// NotNull means a mark cannot be saved without a certificate.
		/// </summary>
		[BelongsTo("CertificateId", NotNull = true)]
		public virtual FbsExamCertificates ExamCertificate
		{
			get { return _ExamCertificate; }
			set { _ExamCertificate = value; }
		}

		private DatSubjects _Subject;
		[BelongsTo("Subject")]
		public virtual DatSubjects Subject
		{
			get { return _Subject; }
			set { _Subject = value; }
		}

		private string _Mark;
		[Property(Column = "Mark", NotNull = true)]
		public virtual string Mark
		{
			get { return _Mark; }
			set { _Mark = value; }
		}

		private bool _Appeal;
		[Property(Column = "Appeal")]
		public virtual bool Appeal
		{
			get { return _Appeal; }
			set { _Appeal = value; }
		}

		/// <summary>
		/// Pass stores a value of the Marks enum and is required.
		/// </summary>
		private Marks _Pass;
		[Property(Column = "Pass", NotNull = true)]
		public virtual Marks Pass
		{
			get { return _Pass; }
			set { _Pass = value; }
		}

		public static FbsExamCertificateMarks[] Marks(Guid participantId)
		{
			const string hql = "select m from FbsExamCertificateMarks as m join m.ExamCertificate e where e.ParticipantID = (:ParticipantID) and e.Status = 'Действительно'";
			// The HQL select picks the returned rows, even though the query is built with
			// FbsExamCertificates as its type.
			SimpleQuery<FbsExamCertificateMarks> query = new SimpleQuery<FbsExamCertificateMarks>(typeof(FbsExamCertificates), hql);
			query.SetParameter("ParticipantID", participantId);
			return query.Execute();
		}

		public static FbsExamCertificateMarks[] Marks(Guid[] participantId)
		{
			const string hql = "select m from FbsExamCertificateMarks as m join m.ExamCertificate e where e.ParticipantID in (:ParticipantID) and e.Status = 'Действительно'";
			SimpleQuery<FbsExamCertificateMarks> query = new SimpleQuery<FbsExamCertificateMarks>(typeof(FbsExamCertificates), hql);
			// SetParameterList binds the whole array to the IN clause, so one query covers every
			// participant.
			query.SetParameterList("ParticipantID", participantId);
			return query.Execute();
		}
	}
}
