/*
 * Builds ExamInfoEntity rows for the planning controls from every DatExams record not hidden by
 * IsHideInExamDateControl. Both GetExams and GetExamsRebind start from GetFilteredExams, so a
 * subclass that overrides it narrows both. They differ in which voice flag sets IsVerbal and in
 * what switches off verbal exams.
 */
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain;
using RBD.Common.Enums;
using RBD.Common.Interfaces;



namespace RBD.Client.Forms.Controls.Planning
{
	public class ExamInfoEntityDataProvider : IExamInfoEntityDataProvider
	{
		/// <summary>
		/// Virtual so a subclass can narrow the exam set; the hidden-exam filter stays as the first
		/// step.
		/// </summary>
		protected virtual IEnumerable<DatExams> GetFilteredExams()
		{
			return DatExams
				.FindAll()
				.Where(x => !x.IsHideInExamDateControl());
		}

		public IEnumerable<ExamInfoEntity> GetExams()
		{
			var exams = GetFilteredExams()
				.Select(exam => new ExamInfoEntity
				{
					ExamDate = exam.ExamDate.ToDate(),
					ExamGlobalId = exam.ExamGlobalID,
					ExamType = exam.ExamType,
					IsVerbal = exam.SubjectCode.IsVoice,
					SubjectName = exam.SubjectCode.SubjectCodeName,
					TestTypeCode = (TestTypeCode) exam.TestTypeCode,
					Wave = (Waves) exam.WaveCode, SubjectCode = exam.SubjectCode.SubjectCode
				});

			// The setting is read when GetExams is called, but the returned query is deferred and
			// reads exams anew on each enumeration.
			if (ConfigService.EnabledVoicePlanning == false)
				exams = exams.Where(x => x.IsVerbal == false);

		    return exams;
		}

        public IEnumerable<ExamInfoEntity> GetExamsRebind(bool withOutVoice)
        {
            var exams = GetFilteredExams()
                .Select(exam => new ExamInfoEntity
                {
                    ExamDate = exam.ExamDate.ToDate(),
                    ExamGlobalId = exam.ExamGlobalID,
                    ExamType = exam.ExamType,
                    IsVerbal = exam.SubjectCode.IsVoiceQuasi,
                    SubjectName = exam.SubjectCode.SubjectCodeName,
                    TestTypeCode = (TestTypeCode)exam.TestTypeCode,
                    Wave = (Waves)exam.WaveCode,
                    SubjectCode = exam.SubjectCode.SubjectCode
                }).ToList();

            if (withOutVoice)
            {
                exams = exams.Where(x => !x.IsVerbal).ToList();
            }

            return exams;
        }

        protected static IConfigService ConfigService
        {
            // Resolved from the container on each access, not cached.
            get { return WinsdorContainer.GetContainer.Resolve<IConfigService>(); }
        }
	}

	public class ExamInfoEntityDataProviderOnlyFebruaryWavePlanning : ExamInfoEntityDataProvider
	{
		protected override IEnumerable<DatExams> GetFilteredExams()
		{
			// Keeps the base filter, so hidden exams stay excluded, and yields only February-wave
			// exams.
			foreach (var exam in base.GetFilteredExams())
				if (exam.WaveCode == (int) Waves.February)
					yield return exam;
		}
	}

	public static class ExamInfoEntityDataProviderFactory
	{
		
		/// <summary>
		/// Always returns the base provider, never the February-only subclass.
		/// </summary>
		public static IExamInfoEntityDataProvider Create()
		{
			return new ExamInfoEntityDataProvider();
		}
	}
}
