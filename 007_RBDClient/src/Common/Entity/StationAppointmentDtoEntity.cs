using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain.Stations;
using RBD.Common.Interfaces;
using RBD.Common.Enums;

namespace RBD.Client.Common.Entity
{
    public class StationAppointmentDtoEntity : IChooseExtension
    {
        private int? _absoluteWorkerNeeded;

        public StationAppointmentDtoEntity()
        {
            // All three collections start empty instead of null, so the counting properties and
            // callers can enumerate them right away.
            WorkerNeeded = new List<AuditoryExamWorkerNeed>();
            WorkerDeficit = new List<WorkerRoleCode>();
            ExamIds = new StationExamTechnologyItem[0];
        }

        public Guid StationID { get; set; }

        public Guid GovernmentID { get; set; }

        public Guid? StationSchoolBase { get; set; }

        public int StationCode { get; set; }

        public String StationName { get; set; }

        /// <summary>
        /// Количество участников.
        /// </summary>
        public int ParticipantCount { get; set; }

        /// <summary>
        /// Количество аудиторий для письменного тестирования.
        /// </summary>
        public int AuditoryCount { get; set; }

        /// <summary>
        /// Количество аудиторий для устного экзамена.
        /// </summary>
        public int VoiceAuditoryCount { get; set; }

        /// <summary>
        /// Количество аудиторий для подготовки.
        /// </summary>
        public int PreparationAuditoryCount { get; set; }

        /// <summary>
        /// Вместимость подготовок.
        /// </summary>
        public int PreparationAuditoryVolume { get; set; }

        /// <summary>
        /// Аудиторий для устных экзаменов / Аудиторий для подготовок.
        /// </summary>
        public String VoiceAndPreparationAuditoryCount
        {
            get
            {
                // Gives "voice / preparation", for example 2 / 3 when VoiceAuditoryCount is 2 and
                // PreparationAuditoryCount is 3.
                return String.Format("{0} / {1}", VoiceAuditoryCount, PreparationAuditoryCount);
            }
        }

        /// <summary>
        /// Аудиторий для устных экзаменов / Аудиторий для подготовок / Аудиторий для письменных экзаменов.
        /// </summary>
        public String VoiceAndPreparationAndWrittenAuditoryCount
        {
            get
            {
                return String.Format("{0} / {1} / {2}", VoiceAuditoryCount, PreparationAuditoryCount, AuditoryCount);
            }
        }

        /// <summary>
        /// Количество назначенных организаторов.
        /// </summary>
        public int WorkerCount { get; set; }

        /// <summary>
        /// Количество организаторов.
        /// </summary>
        public int WorkerCountIgnoreRoles { get; set; }

        /// <summary>
        /// Потребность в организаторах по предметам/аудиториям.
        /// </summary>
        public List<AuditoryExamWorkerNeed> WorkerNeeded { get; set; }


        /// <summary>
        /// Количество недостающих организаторов на ППЭ 
        /// с рассчетом, что по каждой аудитории учитывается только одно отсутствие организатора (из-за совместных аудиторий).
        /// </summary>
        public int AbsoluteWorkerNeeded
        {
            get
            {
                // An explicitly assigned value takes priority. Otherwise the total is recomputed
                // from WorkerNeeded on every read and is not cached.
                if (!_absoluteWorkerNeeded.HasValue)
                {
                    var result = 0;
                    // A shared room can appear once per exam, so only its largest shortfall is
                    // counted. Room A with 2 and 1, plus room B with 3, gives 2 + 3 = 5, not 6.
                    foreach (var auditory in WorkerNeeded.Select(x => x.AuditoryId).Distinct())
                    {
                        var r = WorkerNeeded
                            .Where(x => x.AuditoryId == auditory)
                            .OrderByDescending(x => x.NotEnough)
                            .FirstOrDefault();

                        // The guard is there for safety, but r cannot be null, because every id in
                        // the distinct list comes from WorkerNeeded.
                        if (r != null)
                            result += r.NotEnough;
                    }

                    return result;
                }
                return _absoluteWorkerNeeded.Value;
            }
            set
            {
                _absoluteWorkerNeeded = value;
            }
        }
        
       
        /// <summary>
        /// ППЭ заблокирован.
        /// </summary>
        public bool IsStationLocked
        {            
            // Any positive lock count means the station is locked; zero or a negative value means
            // it is not.
            get { return StationLocked > 0; }
        }

        /// <summary>
        /// Станция заблокирована
        /// </summary>
        public int StationLocked { get; set; }
        public bool Choose { get; set; }

        public int StationExamGiaFormCount { get; set; }

        public int StationExamCount { get; set; }

        public StationExamTechnologyItem[] ExamIds { get; set; }

        /// <summary>
        /// Требуемое количество «Руководителей ППЭ»
        /// </summary>
        public int? WorkerCountVoiceNeed { get; set; }

        /// <summary>
        /// Only this class can replace the list, but callers can still add to or remove from the
        /// list itself.
        /// </summary>
        public List<WorkerRoleCode> WorkerDeficit { get; private set; }
    }
}
