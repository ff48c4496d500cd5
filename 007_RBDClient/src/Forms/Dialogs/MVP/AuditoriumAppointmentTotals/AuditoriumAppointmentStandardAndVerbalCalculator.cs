/*
 * Builds summary rows for a station, six per subject, in a fixed order. For each subject it yields
 * two participant sums: one for LimitPotencial.None and one for LimitPotencial.Special. It then
 * yields the places booked for that subject in the station's auditorium bunches, split the same
 * way. Last come the two shortfalls, each clamped at zero. The method is a lazy iterator, so the
 * station is read and the DatSubjects and DatExams lookups run only when the result is enumerated.
 */
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain;
using RBD.Client.Domain.Queryes.Entities;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Dialogs.MVP.AuditoriumAppointmentTotals
{
	/// <summary>
	/// Помошник для подсчета итогов
	/// </summary>
	public class AuditoriumAppointmentStandardAndVerbalCalculator
	{
		/// <summary>
		/// Подсчитать итоги по предметам
		/// </summary>
		public static IEnumerable<AuditoryTotals> Calculate(StationEntity station, IEnumerable<int> subjects)
		{
			// Subjects are handled in the order given, so n subject codes yield 6n rows, grouped
			// per subject.
			foreach (var subject in subjects)
			{
				// A participant count belongs to a subject when its exam's SubjectCode.SubjectCode
				// equals the requested code.
				var subjectName = DatSubjects.Find(subject).SubjectName;

				// распределить (обычный режим)
				var distributedNormal = station.ParticipantCounts
					.Where(x => x.LimitPotencial == LimitPotencial.None)
					.Where(x => DatExams.Find(x.ExamGlobalId).SubjectCode.SubjectCode == subject)
					.Sum(x => x.ParticipantCount);
				yield return new AuditoryTotals
				             	{
				             		Subject = subjectName,
				             		Type = AuditoryTotalsType.Distributed,
				             		Value = distributedNormal
				             	};

				// распределить (ОВЗ)
				var distributedLim = station.ParticipantCounts
					.Where(x => x.LimitPotencial == LimitPotencial.Special)
					.Where(x => DatExams.Find(x.ExamGlobalId).SubjectCode.SubjectCode == subject)
					.Sum(x => x.ParticipantCount);
				yield return new AuditoryTotals
				             	{
				             		Subject = subjectName,
				             		Type = AuditoryTotalsType.DistributedLimit,
				             		Value = distributedLim
				             	};

				// размещено
				var volumeNormal = 0;
				var volumeLim = 0;
				foreach (var auditroiumBunch in station.AuditroiumBunches)
				{
					// Only the first appointment in the bunch whose written exam matches the
					// subject is counted; any later matching appointment in the same bunch is not
					// added.
					var appoint = auditroiumBunch.Appointments
						.FirstOrDefault(x => DatExams.Find(x.WrittenExamGlobalId).SubjectCode.SubjectCode == subject);
					if (appoint == null)
						continue;

					if (auditroiumBunch.LimitPotencial ==
					    LimitPotencial.None)
						volumeNormal += appoint.PlaceCount;

					if (auditroiumBunch.LimitPotencial ==
					    LimitPotencial.Special)
						volumeLim += appoint.PlaceCount;
				}
				yield return new AuditoryTotals
				             	{
				             		Subject = subjectName,
				             		Type = AuditoryTotalsType.Volume,
				             		Value = volumeNormal
				             	};
				yield return new AuditoryTotals
				             	{
				             		Subject = subjectName,
				             		Type = AuditoryTotalsType.VolumeLimit,
				             		Value = volumeLim
				             	};

				// не хватает
				yield return new AuditoryTotals
				             	{
				             		Subject = subjectName,
				             		Type = AuditoryTotalsType.Needed,
				             		Value = System.Math.Max(distributedNormal - volumeNormal, 0)
				             	};
				yield return new AuditoryTotals
				             	{
				             		Subject = subjectName,
				             		Type = AuditoryTotalsType.NeededLimit,
				             		Value = System.Math.Max(distributedLim - volumeLim, 0)
				             	};
			}
		}
	}
}
