/*
 * Validates participant-to-station exam assignments in the import data source. Check flags records
 * where a participant sits more than one non-attestation exam on the same date. Three other
 * methods return capacity overruns: general exams per station and date, voice exams per station
 * and date, and GVE exams per station, exam and format. Every method reads
 * DataSourceManager.DataSource and WizardSettings. The capacity checks return an empty set when
 * planning is absent or the sender is Valnoren or Rbd, and the voice and GVE checks also skip
 * correction imports.
 */
using System.Collections.Generic;
using System.Linq;
using TORNETOR.Client.Dto;
using RBD.Client.Common.Entity;
using RBD.Client.Domain.Extensions;
using RBD.Client.Domain.Queryes;
using RBD.Client.Extensions.Participants;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource.FormatCheckers.Base;
using RBD.Client.Services.Import.DataSource.Helpers;
using RBD.Common.Enums;

namespace RBD.Client.Services.Import.DataSource.FormatCheckers
{
    public class ParticipantsExamsOnStationFormatChecker : FormatCheckerBase
    {
        public override void Check()
        {
            //Проверка распределения участника на несколько экзаменов в один день
            var duplicates =
                new HashSet<Tuple<System.Guid, string>>();
                // The key is the participant plus the exam date string, taken from ready,
                // non-deleted, non-attestation records; only keys that occur more than once are
                // kept.
                duplicates.UnionWith(DataSourceManager.DataSource.ParticipantsExamsOnStation
                        .Where(c => c.ReadyToImport && !c.IsDeleted && c.Item.ExamDto.ExamType != (int)ExamTypeCode.Attestation)
                        .Select(c => new Tuple<System.Guid, string>() { X1 = c.Item.Participant, X2 = c.Item.ExamDto.ExamDate })
                        .GroupBy(x => x)
                        .Where(g => g.Count() > 1)
                        .Select(g => g.Key)
                        .Distinct());


            foreach (var duplicate in
                                duplicates.Distinct())
            {
                // The first matching record for a participant and date stays valid, and every
                // later one in the data source's order is marked broken. Example: three exams on
                // one date leave the first intact and flag two.
                bool first = false;
                // This filter must match the one used to build the keys, so that the counted
                // records and the flagged records are the same set.
                foreach (var p in DataSourceManager.DataSource.ParticipantsExamsOnStation.Where(c => c.ReadyToImport && !c.IsDeleted &&
                                                                                                      c.Item.Participant == duplicate.X1 &&
                                                                                                      c.Item.ExamDto.ExamDate.Equals(duplicate.X2)
                                                                                                      && c.Item.ExamDto.ExamType != (int)ExamTypeCode.Attestation))
                {
                    if (!first)
                    {
                        first = true;
                        continue;
                    }
                    p.IsBroken = true;
                    p.AddInfo("Участник распределен на несколько экзаменов в один день");
                }
            }
        }

        public HashSet<Tuple<StationsDto, string, int>> CheckParticipantsPlannedMoreThanVolume()
        {
            var msgs = new HashSet<Tuple<StationsDto, string, int>>();
            var participants = new HashSet<ParticipantsExamsOnStationDto>();

            // A sender or a missing plan that skips the check yields an empty result, which the
            // caller sees as no overruns.
            if (!DataSourceManager.DataSource.HasPlanning || WizardSettings.Sender == ImportSenderType.Valnoren || WizardSettings.Sender == ImportSenderType.Rbd)
                return msgs;

            // Records that are deleted but neither new nor ready still count toward occupancy,
            // together with the ready, non-deleted records selected next; voice exams are left to
            // the verbal check.
            var toIgnore = DataSourceManager.DataSource.ParticipantsExamsOnStation
                        .Where(x => !IsVoiceExam(x.Item.ExamDto))
                        .Where(c => c.IsDeleted && !c.IsNew && !c.ReadyToImport);

            var participantsParsed = DataSourceManager.DataSource.ParticipantsExamsOnStation
                                                      .Where(x => !IsVoiceExam(x.Item.ExamDto))
                                                      .Where(c => !c.IsDeleted && c.ReadyToImport);

            participants.UnionWith(toIgnore.Select(c => c.Item));
            participants.UnionWith(participantsParsed.Select(c => c.Item));

            var stationExamDates = new HashSet<Tuple<System.Guid, string>>();
            // Station and date pairs come only from the counted participants, so a station with no
            // participants produces no message.
            stationExamDates.UnionWith(participants.Select(c => new Tuple<System.Guid, string>(c.Station, c.ExamDto.ExamDate)));

            foreach (var stationExamDate in stationExamDates)
            {
                var participantsCount = participants.Count(c => c.Station == stationExamDate.X1 && c.ExamDto.ExamDate.Equals(stationExamDate.X2));

                // Stations absent from the data source are skipped instead of being reported.
                var station = DataSourceManager.DataSource.Stations.FirstOrDefault(c => c.DtoId == stationExamDate.X1);
                if (station == null) continue;
                // X3 holds the overflow. Example: PlacesCountFact 10 and 12 participants on a date
                // gives X3 = 2.
                if (participantsCount > station.Item.PlacesCountFact)
                {
                    msgs.Add(new Tuple<StationsDto, string, int>()
                      {
                          X1 = station.Item,
                          X2 = stationExamDate.X2.ToDateString(),
                          X3 = participantsCount - station.Item.PlacesCountFact
                      });
                }
            }

            return msgs;
        }

        /// <summary>
        /// A null exam or subject counts as non-voice, so such records fall into the general
        /// capacity check.
        /// </summary>
        private bool IsVoiceExam(ExamsDto exam)
        {
            return exam != null && exam.SubjectDto != null && DatSubjectsExtensions.VoiceSubjectCodes.Contains(exam.SubjectDto.SubjectCode);
        }

        public HashSet<Tuple<StationsDto, string, int>> CheckParticipantsPlannedMoreThanVolumeVerbal()
        {
            var msgs = new HashSet<Tuple<StationsDto, string, int>>();
            var participants = new HashSet<ParticipantsExamsOnStationDto>();

            // Unlike the general check, a correction import also returns no messages here.
            if (!DataSourceManager.DataSource.HasPlanning || WizardSettings.Sender == ImportSenderType.Valnoren || WizardSettings.Sender == ImportSenderType.Rbd || DataSourceManager.DataSource.IsCorrectionImport())
                return msgs;

            // Only the deleted-but-kept set excludes cross-municipal records; the ready set below
            // does not filter on that flag.
            var toIgnore = DataSourceManager.DataSource.ParticipantsExamsOnStation
                        .Where(x => !x.IsCrossmunitipal)
                        .Where(x => IsVoiceExam(x.Item.ExamDto))
                        .Where(c => c.IsDeleted && !c.IsNew && !c.ReadyToImport);

            var participantsParsed = DataSourceManager.DataSource.ParticipantsExamsOnStation
                                                      .Where(x => IsVoiceExam(x.Item.ExamDto))
                                                      .Where(c => !c.IsDeleted && c.ReadyToImport);

            participants.UnionWith(toIgnore.Select(c => c.Item));
            participants.UnionWith(participantsParsed.Select(c => c.Item));

            var stationExamDates = new HashSet<Tuple<System.Guid, string>>();
            // Pairs are taken from StationsExams instead of the participants, so every scheduled
            // station and date is checked, including ones with zero participants, which can never
            // exceed capacity.
            stationExamDates.UnionWith(DataSourceManager.DataSource.StationsExams.Select(c => new Tuple<System.Guid, string>(c.Item.Station, c.Item.ExamDto.ExamDate)));

            foreach (var stationExamDate in stationExamDates)
            {
                var participantsCount = participants.Count(c => c.Station == stationExamDate.X1 && c.ExamDto.ExamDate.Equals(stationExamDate.X2));

                var station = DataSourceManager.DataSource.Stations.FirstOrDefault(c => c.DtoId == stationExamDate.X1);
                if (station == null) continue;
                // Capacity is derived from VerbalPlacesCountFact through the policy, and the
                // overflow in X3 is measured against that derived value and not against the raw
                // count.
                var place = PreparationAuditoryVolumePolicy.GetAuditoriumVoiceVolume(station.Item.VerbalPlacesCountFact);
                if (participantsCount > place)
                {
                    msgs.Add(new Tuple<StationsDto, string, int>()
                      {
                          X1 = station.Item,
                          X2 = stationExamDate.X2.ToDateString(),
                          X3 = participantsCount - place
                      });
                }
            }

            return msgs;
        }

        public HashSet<Tuple<StationsDto, ExamsDto, ExamFormatCode, int>> CheckParticipantsPlannedGveFormat()
        {
            var msgs = new HashSet<Tuple<StationsDto, ExamsDto, ExamFormatCode, int>>();
            var participants = new HashSet<ParticipantsExamsOnStationDto>();
            var auditories = new HashSet<StationExamAuditoryDto>();
            if (!DataSourceManager.DataSource.HasPlanning || WizardSettings.Sender == ImportSenderType.Valnoren ||
                WizardSettings.Sender == ImportSenderType.Rbd || DataSourceManager.DataSource.IsCorrectionImport())
                return msgs;

            // Deleted records whose parse errors contain the text "экзамен уже прошел" (the exam
            // has already taken place) are not counted, and cross-municipal records are excluded
            // from this set.
            var toIgnore = DataSourceManager.DataSource.ParticipantsExamsOnStation
                .Where(x => !x.IsCrossmunitipal)
                .Where(x => x.Item.ExamDto.TestTypeCode == (int)TestTypeCode.Gve)
                .Where(c => c.IsDeleted && !c.IsNew && !c.ReadyToImport)
                .Where(x => x.ErrorsParsed.IndexOf("экзамен уже прошел", System.StringComparison.Ordinal) < 0);
            // Foreign participants are left out of the ready set.
            var participantsParsed = DataSourceManager.DataSource.ParticipantsExamsOnStation
                .Where(x => x.Item.ExamDto.TestTypeCode == (int)TestTypeCode.Gve)
                .Where(c => !c.IsDeleted && c.ReadyToImport)
                .Where(x => !x.Item.IsForeignParticipant());

            participants.UnionWith(toIgnore.Select(c => c.Item));
            participants.UnionWith(participantsParsed.Select(c => c.Item));

            // Auditoriums go through the same deleted-but-kept and ready selection, so capacity
            // and occupancy use the same rules.
            var auditoryToIgnore = DataSourceManager.DataSource.StationExamAuditory
                .Where(x => x.Item.ExamDto.TestTypeCode == (int)TestTypeCode.Gve)
                .Where(c => c.IsDeleted && !c.IsNew && !c.ReadyToImport);
            var auditoryParsed = DataSourceManager.DataSource.StationExamAuditory
                .Where(x => x.Item.ExamDto.TestTypeCode == (int)TestTypeCode.Gve)
                .Where(c => !c.IsDeleted && c.ReadyToImport);
            auditories.UnionWith(auditoryToIgnore.Select(c => c.Item));
            auditories.UnionWith(auditoryParsed.Select(c => c.Item));

            // Participants are grouped by station, exam and the exam format on their
            // ParticipantExamDto, so each format is compared only with auditoriums of that format.
            var participantsCounts = participants.GroupBy(x =>
                new { x.Station, x.Exam, x.ParticipantExamDto.ExamFormatCode })
                .Select(x => new
                {
                    x.Key.Station,
                    x.Key.Exam,
                    x.Key.ExamFormatCode,
                    ParticipantCount = x.Count()
                })
                .ToArray();
            foreach (var participantCount in participantsCounts)
            {
                var station = DataSourceManager.DataSource.Stations.FirstOrDefault(c => c.DtoId == participantCount.Station);
                if (station == null)
                    continue;
                // The exam is matched by ExamGlobalID, and groups whose exam or station is not
                // found are dropped silently.
                var exam = DataSourceManager.DataSource.Exams.FirstOrDefault(x => x.Item.ExamGlobalID == participantCount.Exam);
                if (exam == null)
                    continue;
                // With no matching auditorium the sum is 0, so any group with participants is
                // reported in full. Example: 25 participants against auditoriums with 15 and 8
                // places gives X4 = 2.
                var totalPlaces = auditories
                    .Where(x => x.Station == participantCount.Station)
                    .Where(x => x.Exam == participantCount.Exam)
                    .Where(x => x.ExamFormatCode == participantCount.ExamFormatCode)
                    .Sum(x => x.PlacesCount);
                if (participantCount.ParticipantCount > totalPlaces)
                {
                    msgs.Add(new Tuple<StationsDto, ExamsDto, ExamFormatCode, int>()
                    {
                        X1 = station.Item,
                        X2 = exam.Item,
                        X3 = participantCount.ExamFormatCode,
                        X4 = participantCount.ParticipantCount - totalPlaces
                    });
                }
            }

            return msgs;
        }

        /// <summary>
        /// The count covers every record in ParticipantsExamsOnStation, including deleted ones and
        /// ones not ready to import.
        /// </summary>
        public override string Name => string.Format("Расп. участников (Кол-во: {0})", DataSourceManager.DataSource.ParticipantsExamsOnStation.Count);
    }
}
