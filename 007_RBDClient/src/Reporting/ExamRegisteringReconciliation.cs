/*
 * Builds an exam-registration reconciliation report. ReportItems runs one SQL query over
 * participants, schools, areas, exams and subjects, with optional filters. ToParticipantItems then
 * turns its rows into one item per participant, with a yes/no flag for each subject-and-date
 * column. ToClassItems groups those participants by class and school. The subjects list returned
 * by ToParticipantItems gives the column labels, which line up index by index with every
 * participant's Exams flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Domain;
using Castle.ActiveRecord.Queries;
using NHibernate.Transform;

namespace RBD.Client.Reporting
{
	public static class ExamRegisteringReconciliation
	{
		/// <summary>
		/// A null argument means no filter on that field. Each non-null argument adds a fixed SQL
		/// fragment in the format slot: {0} government, {1} school, {2} area, {3} wave. Its value
		/// is then bound as a named parameter. GROUP BY over every selected column merges rows that
		/// repeat exactly after the joins.
		/// </summary>
		public static ExamRegisteringReconciliationEntity[] ReportItems(Guid? moyo, Guid? ate, Guid? oy, int? wave)
		{
			SimpleQuery<ExamRegisteringReconciliationEntity> query = 
				new SimpleQuery<ExamRegisteringReconciliationEntity>(typeof(RbdParticipants), QueryLanguage.Sql,
				String.Format
				(@"
                SELECT 
	                p.Surname, p.NAME, p.SecondName, p.DocumentSeries, p.DocumentNumber, 
	                p.BirthDay, p.pClass, ex.ExamDate, subj.SubjectName, 
	                s.SchoolID, s.SchoolName, a.AreaID, a.AreaName, s.ChargeFIO
                FROM 
	                rbd_Participants AS p
                JOIN
	                rbd_Schools AS s ON p.SchoolRegistration = s.SchoolID
                JOIN
	                rbd_Areas AS a ON s.AreaFK = a.AreaID
                JOIN
	                rbd_ParticipantsExams AS pe ON	p.ParticipantID = pe.ParticipantID
                JOIN
	                dat_Exams AS ex ON pe.ExamGlobalID = ex.ExamGlobalID
                JOIN 	
	                dat_Subjects AS subj ON ex.SubjectCode = subj.SubjectCode
                WHERE 
	                p.DeleteType = 0 AND s.DeleteType = 0   {0} {1} {2} {3}
                GROUP BY 	
	                p.Surname, p.NAME, p.SecondName, p.DocumentSeries, p.DocumentNumber, 
	                p.BirthDay, p.pClass, ex.ExamDate, subj.SubjectName, 
	                s.SchoolID, s.SchoolName, a.AreaID, a.AreaName, s.ChargeFIO ",
				moyo.HasValue ? " AND s.GovernmentID = :gid " : string.Empty , oy.HasValue ? " AND s.SchoolID = :sid " : string.Empty,
				ate.HasValue ? " AND s.AreaFK = :aid " : string.Empty , wave.HasValue ? "AND ex.WaveCode = :wc " : string.Empty));

			// Each parameter is set under the same HasValue test that added its fragment, so a
			// parameter is bound exactly when its placeholder is in the SQL.
			if (moyo.HasValue) query.SetParameter("gid",moyo.Value);
			if (oy.HasValue) query.SetParameter("sid",oy.Value);
			if (ate.HasValue) query.SetParameter("aid",ate.Value);
			if (wave.HasValue) query.SetParameter("wc",wave.Value);

			// AliasToBean fills entity properties by column name, so the selected column names
			// must match the entity's property names.
			query.SetResultTransformer(Transformers.AliasToBean(typeof(ExamRegisteringReconciliationEntity)));
			return query.Execute();

		}
		
		public static List<ParticipantReconciliationItem> ToParticipantItems (this ExamRegisteringReconciliationEntity[] items, out List<string> subjects)
		{
			// A deferred query of the distinct (SubjectName, ExamDate) pairs. It is re-evaluated
			// for each participant in Exams and uses the same grouping as subjects below, so both
			// keep the same order.
			var subjs = from g in items
                           group g by new 
						   { SubjectName = g.SubjectName, ExamDate = g.ExamDate }
                               into g
                               select g.Key;
			subjects = (from g in items
							 group g by new
									{ SubjectName = g.SubjectName, ExamDate = g.ExamDate }
								into g
								select String.Format("{0} {1}",g.Key.SubjectName, g.Key.ExamDate)).ToList();

			// One group per participant and school. For rows A-Math-d1, A-Bio-d2 and B-Math-d1,
			// subjects is ["Math d1", "Bio d2"], A gets Exams [true, true] and B gets [true,
			// false].
			return (from g in items
					group g by new
					{
						NAME = g.NAME,
						Surname = g.Surname,
						SecondName = g.SecondName,
						BirthDay = g.BirthDay,
						DocumentNumber = g.DocumentNumber,
						DocumentSeries = g.DocumentSeries,
						pClass = g.pClass,
						SchoolID = g.SchoolID,
						SchoolName = g.SchoolName,
						AreaID = g.AreaID,
						AreaName = g.AreaName,
						ChargeFIO = g.ChargeFIO,
						LawAddress = g.LawAddress
					}
						into g
						select new ParticipantReconciliationItem()
						{
							BirthDay = g.Key.BirthDay,
							FIO = String.Format("{0} {1} {2}",g.Key.NAME,g.Key.SecondName,g.Key.Surname),
							Doc = String.Format("{0} № {1}",g.Key.DocumentSeries,g.Key.DocumentNumber),
							Exams = subjs.Select(subj => g.ToList().Exists( x => x.SubjectName == subj.SubjectName && x.ExamDate == subj.ExamDate)).ToList(),
							pClass = g.Key.pClass,
							ChargeFIO = g.Key.ChargeFIO,
							LawAddress = g.Key.LawAddress,
							SchoolID = g.Key.SchoolID,
							SchoolName = g.Key.SchoolName,
							AreaID = g.Key.AreaID,
							AreaName = g.Key.AreaName
						}).ToList();


		}


		/// <summary>
		/// Classes are split by every key field, so one class with two ChargeFIO values gives two
		/// items. Results are sorted by area, school, then class.
		/// </summary>
		public static List<ClassReconciliationItem> ToClassItems (this IEnumerable<ParticipantReconciliationItem> items)
		{
			return (from g in items
					group g by new
					{
						pClass = g.pClass,
						ChargeFIO = g.ChargeFIO,
						LawAddress = g.LawAddress,
						AreaID = g.AreaID,
						AreaName = g.AreaName,
						SchoolID=g.SchoolID,
						SchoolName = g.SchoolName
					}

					  into g
					  orderby g.Key.AreaID, g.Key.SchoolID, g.Key.pClass
					  select new ClassReconciliationItem() 
					  { 
							 AreaName=g.Key.AreaName,
							 SchoolName = g.Key.SchoolName,
							 LawAddress = g.Key.LawAddress, 
							 pClass = g.Key.pClass, 
							 ChargeFIO = g.Key.ChargeFIO, 
							 participants=g.Select(p=>p).ToList()					  
					  }).ToList();


		}


	}
}
