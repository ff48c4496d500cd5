/*
 * Maps one row of a CSV certificate import onto properties through CsvColumn indexes, then turns
 * that row into a certificate entity with one mark per filled subject column. CreateCertificate
 * builds the FbsExamCertificates header from the row's identity fields and passes it to FillExams.
 * FillExams loads the subject catalogue once per call and pairs each score column and its appeal
 * column with a subject looked up by numeric code. AddSubject decides for each column whether a
 * mark is created, and derives its pass flag and mark text.
 */
#region Using directives

using System;
using System.Linq;
using RBD.Client.Domain;
using LINQtoCSV;
using RBD.Common.Enums;

#endregion

namespace RBD.Client.Common.Entity
{
	/// <summary>
	/// Adds the certificate columns to the base import row. The setters only store values, so any
	/// parsing of cell text comes from the CSV reader and the attributes.
	/// </summary>
	public class ParticipantFbsImportEntity : ParticipantFbsFIOImportEntity
	{
		private string _RegistrationNumber;
		private string _TypographicNumber;
		private int _Region;
		private int _Year;
		private string _Status;
		private string _Russian;
		private string _RussianAppeal;
		private string _Math;
		private string _MathAppeal;
		private string _Physics;
		private string _PhysicsAppeal;
		private string _Chemistry;
		private string _ChemistryAppeal;
		private string _Biology;
		private string _BiologyAppeal;
		private string _History;
		private string _HistoryAppeal;
		private string _Geography;
		private string _GeographyAppeal;
		private string _English;
		private string _EnglishAppeal;
		private string _German;
		private string _GermanAppeal;
		private string _French;
		private string _FrenchAppeal;
		private string _Social;
		private string _SocialAppeal;
		private string _Lierature;
		private string _LieratureAppeal;
		private string _Spanish;
		private string _SpanishAppeal;
		private string _Computer;
		private string _ComputerAppeal;
		private string _CheckUnivercity;

		[CsvColumn(FieldIndex = 1)]
		public string RegistrationNumber
		{
			get { return _RegistrationNumber; }
			set { _RegistrationNumber = value; }
		}
		
		[CsvColumn(FieldIndex = 2)]
		public string TypographicNumber
		{
			get { return _TypographicNumber; }
			set { _TypographicNumber = value; }
		}

		/// <summary>
		/// Column indexes jump from 2 to 8 here. Region and Year are ints, so the CSV reader has to
		/// parse those cells as numbers.
		/// </summary>
		[CsvColumn(FieldIndex = 8)]
		public int Region
		{
			get { return _Region; }
			set { _Region = value; }
		}

		[CsvColumn(FieldIndex = 9)]
		public int Year
		{
			get { return _Year; }
			set { _Year = value; }
		}

		[CsvColumn(FieldIndex = 10)]
		public string Status
		{
			get { return _Status; }
			set { _Status = value; }
		}

		/// <summary>
		/// Each subject has a score column followed by its appeal column, at consecutive indexes
		/// from 11 to 38. The score text may start with '!', which AddSubject reads as a failure.
		/// </summary>
		[CsvColumn(FieldIndex = 11, CanBeNull = true)]
		public string Russian
		{
			get { return _Russian; }
			set { _Russian = value; }
		}

		[CsvColumn(FieldIndex = 12, CanBeNull = true)]
		public string RussianAppeal
		{
			get { return _RussianAppeal; }
			set { _RussianAppeal = value; }
		}

		[CsvColumn(FieldIndex = 13, CanBeNull = true)]
		public string Math
		{
			get { return _Math; }
			set { _Math = value; }
		}

		[CsvColumn(FieldIndex = 14, CanBeNull = true)]
		public string MathAppeal
		{
			get { return _MathAppeal; }
			set { _MathAppeal = value; }
		}

		[CsvColumn(FieldIndex = 15, CanBeNull = true)]
		public string Physics
		{
			get { return _Physics; }
			set { _Physics = value; }
		}

		[CsvColumn(FieldIndex = 16, CanBeNull = true)]
		public string PhysicsAppeal
		{
			get { return _PhysicsAppeal; }
			set { _PhysicsAppeal = value; }
		}

		[CsvColumn(FieldIndex = 17, CanBeNull = true)]
		public string Chemistry
		{
			get { return _Chemistry; }
			set { _Chemistry = value; }
		}

		[CsvColumn(FieldIndex = 18, CanBeNull = true)]
		public string ChemistryAppeal
		{
			get { return _ChemistryAppeal; }
			set { _ChemistryAppeal = value; }
		}

		[CsvColumn(FieldIndex = 19, CanBeNull = true)]
		public string Biology
		{
			get { return _Biology; }
			set { _Biology = value; }
		}

		[CsvColumn(FieldIndex = 20, CanBeNull = true)]
		public string BiologyAppeal
		{
			get { return _BiologyAppeal; }
			set { _BiologyAppeal = value; }
		}

		[CsvColumn(FieldIndex = 21, CanBeNull = true)]
		public string History
		{
			get { return _History; }
			set { _History = value; }
		}

		[CsvColumn(FieldIndex = 22, CanBeNull = true)]
		public string HistoryAppeal
		{
			get { return _HistoryAppeal; }
			set { _HistoryAppeal = value; }
		}

		[CsvColumn(FieldIndex = 23, CanBeNull = true)]
		public string Geography
		{
			get { return _Geography; }
			set { _Geography = value; }
		}

		[CsvColumn(FieldIndex = 24, CanBeNull = true)]
		public string GeographyAppeal
		{
			get { return _GeographyAppeal; }
			set { _GeographyAppeal = value; }
		}

		[CsvColumn(FieldIndex = 25, CanBeNull = true)]
		public string English
		{
			get { return _English; }
			set { _English = value; }
		}

		[CsvColumn(FieldIndex = 26, CanBeNull = true)]
		public string EnglishAppeal
		{
			get { return _EnglishAppeal; }
			set { _EnglishAppeal = value; }
		}

		[CsvColumn(FieldIndex = 27, CanBeNull = true)]
		public string German
		{
			get { return _German; }
			set { _German = value; }
		}

		[CsvColumn(FieldIndex = 28, CanBeNull = true)]
		public string GermanAppeal
		{
			get { return _GermanAppeal; }
			set { _GermanAppeal = value; }
		}

		[CsvColumn(FieldIndex = 29, CanBeNull = true)]
		public string French
		{
			get { return _French; }
			set { _French = value; }
		}

		[CsvColumn(FieldIndex = 30, CanBeNull = true)]
		public string FrenchAppeal
		{
			get { return _FrenchAppeal; }
			set { _FrenchAppeal = value; }
		}

		[CsvColumn(FieldIndex = 31, CanBeNull = true)]
		public string Social
		{
			get { return _Social; }
			set { _Social = value; }
		}

		[CsvColumn(FieldIndex = 32, CanBeNull = true)]
		public string SocialAppeal
		{
			get { return _SocialAppeal; }
			set { _SocialAppeal = value; }
		}

		[CsvColumn(FieldIndex = 33, CanBeNull = true)]
		public string Lierature
		{
			get { return _Lierature; }
			set { _Lierature = value; }
		}

		[CsvColumn(FieldIndex = 34, CanBeNull = true)]
		public string LieratureAppeal
		{
			get { return _LieratureAppeal; }
			set { _LieratureAppeal = value; }
		}

		[CsvColumn(FieldIndex = 35, CanBeNull = true)]
		public string Spanish
		{
			get { return _Spanish; }
			set { _Spanish = value; }
		}

		[CsvColumn(FieldIndex = 36, CanBeNull = true)]
		public string SpanishAppeal
		{
			get { return _SpanishAppeal; }
			set { _SpanishAppeal = value; }
		}

		[CsvColumn(FieldIndex = 37, CanBeNull = true)]
		public string Computer
		{
			get { return _Computer; }
			set { _Computer = value; }
		}

		[CsvColumn(FieldIndex = 38, CanBeNull = true)]
		public string ComputerAppeal
		{
			get { return _ComputerAppeal; }
			set { _ComputerAppeal = value; }
		}

		[CsvColumn(FieldIndex = 39, CanBeNull = true)]
		public string CheckUnivercity
		{
			get { return _CheckUnivercity; }
			set { _CheckUnivercity = value; }
		}

		/// <summary>
		/// Creates a certificate with a fresh Guid and a local-time import date, linked to the
		/// given participant id. Nothing is saved here, and the marks are attached by FillExams
		/// before the certificate is returned.
		/// </summary>
		public FbsExamCertificates CreateCertificate(Guid participant)
		{
			FbsExamCertificates item = new FbsExamCertificates
			                           	{
			                           		Id = Guid.NewGuid(),
			                           		ImportDate = DateTime.Now,
			                           		ParticipantID = participant,
											RegistrationNumber = RegistrationNumber,
											TypographicNumber = TypographicNumber,
											Status = Status,
											Year = Year
			                           	};
			// Runs after the header is built because every mark stores a reference back to item.
			FillExams(item);
			return item;
		}

		private void FillExams(FbsExamCertificates item)
		{
			// Subjects are keyed by SubjectCode. ToDictionary throws if two subjects share a code,
			// and each indexer below throws KeyNotFoundException if its code is absent, which
			// aborts the whole certificate.
			var subjs = DatSubjects.FindAll().ToDictionary(x => x.SubjectCode, y => y);
			AddSubject(item, Russian, RussianAppeal, subjs[1]);
			AddSubject(item, Math, MathAppeal, subjs[2]);
			AddSubject(item, Physics, PhysicsAppeal, subjs[3]);
			AddSubject(item, Chemistry, ChemistryAppeal, subjs[4]);
			// Codes do not follow column order: code 5 goes to Computer further down and
			// Literature uses 18. Any change must follow the subject table's codes, not the CSV
			// layout.
			AddSubject(item, Biology, BiologyAppeal, subjs[6]);
			AddSubject(item, History, HistoryAppeal, subjs[7]);
			AddSubject(item, Geography, GeographyAppeal, subjs[8]);
			AddSubject(item, English, EnglishAppeal, subjs[9]);
			AddSubject(item, German, GermanAppeal, subjs[10]);
			AddSubject(item, French, FrenchAppeal, subjs[11]);
			AddSubject(item, Social, SocialAppeal, subjs[12]);
			AddSubject(item, Lierature, LieratureAppeal, subjs[18]);
			AddSubject(item, Spanish, SpanishAppeal, subjs[13]);
			AddSubject(item, Computer, ComputerAppeal, subjs[5]);
		}

		/// <summary>
		/// Adds nothing when the score cell is null or empty, so blank subjects produce no mark
		/// row. A leading '!' means failure: '!35' gives Pass = Failure and Mark '35', while '72'
		/// gives Pass = Mark and Mark '72'.
		/// </summary>
		private static void AddSubject(FbsExamCertificates item, string subjField, string appealField, DatSubjects subject)
		{
			// Trim removes every '!' at both ends, so a lone '!' yields an empty but non-null
			// Mark. Appeal is true only for the exact text '1'; ' 1' or 'yes' give false.
			if (!string.IsNullOrEmpty(subjField))
				item.ExamCertificateMarks.Add(
					new FbsExamCertificateMarks
					{
						Id = Guid.NewGuid(),
						Appeal = (appealField == "1"),
						ExamCertificate = item,
						Subject = subject,
						Pass = (subjField.StartsWith("!") ? Marks.Failure : Marks.Mark),
						Mark = subjField.Trim('!')
					});
		}
	}
}
