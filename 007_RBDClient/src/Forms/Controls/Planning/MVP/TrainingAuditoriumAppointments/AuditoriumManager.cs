/*
 * Plans seating for a station's exam date. It selects the station's auditoriums by exam form, by
 * whether they already have appointments and by any added filters. It then distributes voice-exam
 * participants to voice auditoriums and, depending on the parameters, distributes preparation
 * places. It can also write the resulting appointments back onto the auditoriums. Finally it
 * records each exam whose allocated places fall short of its participant count. Filters affect
 * only calls made after they are added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain.Queryes.Entities;
using RBD.Client.Domain.Stations;
using RBD.Client.Domain.Stations.Entities;
using RBD.Client.Domain.Stations.StationEntityActions;
using RBD.Client.Services.SeatingServices;
using RBD.Client.Services.SeatingServices.Entity;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Controls.Planning.MVP.TrainingAuditoriumAppointments
{
    public class AuditoriumManager : IDisposable
    {
        /// <summary>
        /// Filters run in the order they were added; each receives the previous filter's output
        /// together with the context's subject codes.
        /// </summary>
        private readonly List<AuditoriumFilter> _filters = new List<AuditoriumFilter>();

        private IStationDateContext _context;

        public AuditoriumManager(IStationDateContext context)
        {
            _context = context;
        }

        public StationEntity Station { get { return _context.Station; } }

        public void AddAuditoriumFilter(AuditoriumFilter filter)
        {
            _filters.Add(filter);
        }

        /// <summary>
        /// Возвращает список аудиторий подходящих под форму экзамена. Помимо фильтра установленного этим классом фильтруется в зависимости от параметра 'canAppointAuditoriums'
        /// Этот параметр указывает на то(если он в true) что можно назначать не распределенные аудитории(без указания кол-ва человек в ней) Если в false то мы берем только те аудитории для которых уже есть явное заполнение (IsAppointmentAny)
        /// </summary>
        public IEnumerable<StationAuditoriumEntity> GetAvailableAuditoriums(ExamForm examForm, bool canAppointAuditoriums)
        {
            // When canAppointAuditoriums is false, only auditoriums with IsAppointmentAny set are
            // kept.
            var result = canAppointAuditoriums
                             ? Station.Auditoriums
                             : Station.Auditoriums.Where(x => x.IsAppointmentAny);

            result = result.Where(x => x.ExamForm.ContainsFlag(examForm));

            foreach (var filter in _filters)
                result = filter(result, _context.SubjectCodes);

            // Materialising here runs the deferred Where chain and every filter once, so callers
            // get a fixed array.
            return result.ToArray();
        }

        /// <summary>
        /// Stays null until AppointAuditoriums runs, and is replaced on each call.
        /// </summary>
        public List<DeficitPlaces> DeficitPlaces { get; private set; }

        /// <summary>
        /// This lazy iterator runs only when the caller enumerates it. Non-preparation places are
        /// matched to each participant count by exam and LimitPotencial. For example, 30
        /// participants against 25 allocated places yields a deficit of 5.
        /// </summary>
        private IEnumerable<DeficitPlaces> GetDeficitPlaces(ICollection<AuditoriumExam> auditoriumExams, bool ignoreLimitPotentialPreparation)
        {
            //  Указывает на нехватку мест
            foreach (var participants in Station.ParticipantCounts)
            {
                var allocated =
                     auditoriumExams.Where(x => !x.IsPreparation)
                        .Where(x => x.ExamGlobalId == participants.ExamGlobalId)
                        .Where(x => x.LimitPotencial == participants.LimitPotencial)
                        .Sum(x => x.PlaceCount);

                if (allocated < participants.ParticipantCount)
                {
                    yield return new DeficitPlaces
                    {
                        ExamGlobalId = participants.ExamGlobalId,
                        LimitPotencial = participants.LimitPotencial,
                        PlaceCount = participants.ParticipantCount - allocated,
                        IsPreparation = false
                    };
                }
            }

            // Preparation places are matched by exam and LimitPotencial in this branch. In the
            // else branch they are matched by exam alone against the sum over all limits, and
            // LimitPotencial stays null. For example, counts of 10 and 4 for one exam against 12
            // allocated places give a deficit of 2.
            if (!ignoreLimitPotentialPreparation)
            {
                foreach (var participants in Station.ParticipantCounts)
                {
                    var allocated =
                      auditoriumExams.Where(x => x.IsPreparation)
                         .Where(x => x.ExamGlobalId == participants.ExamGlobalId)
                         .Where(x => x.LimitPotencial == participants.LimitPotencial)
                         .Sum(x => x.PlaceCount);

                    if (allocated < participants.ParticipantCount)
                    {
                        yield return new DeficitPlaces
                        {
                            ExamGlobalId = participants.ExamGlobalId,
                            LimitPotencial = participants.LimitPotencial,
                            PlaceCount = participants.ParticipantCount - allocated,
                            IsPreparation = true
                        };
                    }
                }
            }
            else
            {
                // Distinct makes each exam produce at most one preparation deficit.
                var examIds = Station.ParticipantCounts.Select(x => x.ExamGlobalId).Distinct().ToArray();

                foreach (var examId in examIds)
                {
                    var allocated = auditoriumExams.Where(x => x.IsPreparation)
                        .Where(x => x.ExamGlobalId == examId)
                        .Sum(x => x.PlaceCount);

                    var asked = Station.ParticipantCounts.Where(x => x.ExamGlobalId == examId)
                        .Sum(x => x.ParticipantCount);

                    if (allocated < asked)
                        yield return new DeficitPlaces
                                         {
                                             ExamGlobalId = examId,
                                             PlaceCount = asked - allocated,
                                             IsPreparation = true
                                         };
                }
            }
        }

        /// <summary>
        /// Throws ApplicationException when no participant count has VoiceExam set. The appointer
        /// gets DistributePeople, then FillVoicePlaces, and only then is each auditorium's seated
        /// count read back.
        /// </summary>
        private VoiceWorkPlacesAppointer GetAppointVoiceWorkPlaces(bool canAppointAuditoriums)
        {
            var voiceAuditoriums = GetAvailableAuditoriums(ExamForm.Voice, canAppointAuditoriums).ToArray();
            var voicePlacesAppointer = new VoiceWorkPlacesAppointer(voiceAuditoriums);

            // OfType keeps only entries that implement IExamCapacity.
            var voiceParticipantsNeedsDistribute = Station.ParticipantCounts
                .Where(x => x.VoiceExam).OfType<IExamCapacity>().ToArray();

            if (!voiceParticipantsNeedsDistribute.Any())
                throw new ApplicationException("Нет распределенных участников");

            voicePlacesAppointer.DistributePeople(voiceParticipantsNeedsDistribute);

            //END ЗАПОЛНЕНИЕ КОЛ-ВА УЧАСТНИКОВ ДЛЯ ГОЛОСОВЫХ ЭКЗАМЕНОВ

            voicePlacesAppointer.FillVoicePlaces(voiceParticipantsNeedsDistribute);

            foreach (var voiceAuditoriuma in voiceAuditoriums)
            {
                // This writes onto the station's auditorium entities, so it changes shared station
                // state.
                voiceAuditoriuma.SeatedParticipantCount =
                    voicePlacesAppointer.GetParticipantQwontInAuditorium(voiceAuditoriuma.AuditoriumId);
            }

            return voicePlacesAppointer;
        }

        /// <summary>
        /// Voice appointment always runs first, because GetUsePlaces from its appointer feeds the
        /// preparation distribution. DeficitPlaces is set as a side effect of this call.
        /// </summary>
        public List<AuditoryAppointDto> AppointAuditoriums(IVoiceSeatParameters parameters)
        {
            //BEGIN ЗАПОЛНЕНИЕ КОЛ-ВА УЧАСТНИКОВ ДЛЯ ГОЛОСОВЫХ ЭКЗАМЕНОВ
            var auditoriumExams = new List<AuditoriumExam>();

            var voicePlacesAppointer = GetAppointVoiceWorkPlaces(parameters.UseNotAppointedAuditory);

            auditoriumExams.AddRange(voicePlacesAppointer.GetAuditoriumExams());
            //END ЗАПОЛНЕНИЕ КОЛ-ВА УЧАСТНИКОВ ДЛЯ ГОЛОСОВЫХ ЭКЗАМЕНОВ

            var preparationAuditoriums = GetAvailableAuditoriums(ExamForm.Preparation, parameters.UseNotAppointedAuditory).ToArray();

            // Preparation runs when unappointed auditoriums are not used, or when both
            // UseNotAppointedAuditory and UseNotAppointedAuditoryPreparation are true. With the
            // first true and the second false, only voice exams are appointed, and every
            // participant count then shows a preparation deficit unless
            // IgnoreLimitPotentialPreparation groups the counts by exam.
            if (!parameters.UseNotAppointedAuditory || parameters.UseNotAppointedAuditoryPreparation)
            {
                var preparationAppointer = new PreparationAuditoriumAppointer(preparationAuditoriums);

                var usePlaces = voicePlacesAppointer.GetUsePlaces();

                var preparationAuditoriumExams =
                    preparationAppointer.DistributePeople(usePlaces, parameters.IgnoreLimitPotentialPreparation);

                auditoriumExams.AddRange(preparationAuditoriumExams);
            }

            if (parameters.UseNotAppointedAuditory)
            {
                //Это должно происходить после распределения мест для подготовки иначе может возникнуть ситуация 
                //Когда есть 15 мест под отдых из которых нигде не использованно не одного. Так что тут мы еще не до конечной аудитории.
                FillAuditoriumAppointments(auditoriumExams);
            }

            // Deficits are computed from the in-memory list, so they are reported whether or not
            // FillAuditoriumAppointments wrote anything.
            DeficitPlaces = GetDeficitPlaces(auditoriumExams, parameters.IgnoreLimitPotentialPreparation).ToList();

            // The returned DTOs come from the station, so they reflect the seated counts and any
            // appointments written above.
            return Station.Collect(new AuditoryAppointStationCollect()).ToList();
        }

        private void FillAuditoriumAppointments(IEnumerable<AuditoriumExam> auditoriumExams)
        {
            foreach (var auditoriumExam in auditoriumExams)
            {
                // First throws InvalidOperationException if the auditorium id is not among the
                // station's auditoriums.
                var auditorium = Station.Auditoriums.First(x => x.AuditoriumId == auditoriumExam.AuditoriumId);

                // The check is on exam id only. If a voice and a preparation entry share an exam
                // and an auditorium, only the first one in list order is appointed.
                if (!auditorium.AppointmentExamGlobalIds.Contains(auditoriumExam.ExamGlobalId))
                {
                    auditorium.Appoint(auditoriumExam.ExamGlobalId, auditoriumExam.IsPreparation, auditoriumExam.PlaceCount, true, 0);
                }
            }
        }


        public void Dispose()
        {
            // After disposal, Station and every method that uses it will throw
            // NullReferenceException.
            _context = null;
        }
    }

    /// <summary>
    /// Describes one shortfall, where PlaceCount is the positive number of missing places.
    /// LimitPotencial is null when preparation shortfalls are grouped by exam only.
    /// </summary>
    public class DeficitPlaces
    {
        public bool IsPreparation { get; set; }
        public LimitPotencial? LimitPotencial { get; set; }
        public int ExamGlobalId { get; set; }
        public int PlaceCount { get; set; }
    }
}
