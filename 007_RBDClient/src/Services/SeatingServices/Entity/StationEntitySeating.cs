/*
 * Holds one station's seating result: its auditoriums, flagged participants and workers, and
 * appointment counters. The completeness properties are computed from the Auditory list on every
 * read, so they reflect whatever RemoveUnusedAuditory leaves in it.
 */
namespace RBD.Client.Services.SeatingServices.Entity
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using RBD.Client.Domain;
    using RBD.Client.Domain.Participants;
    using RBD.Client.Domain.SeatingQueries;
    using RBD.Client.Domain.StationWorkers;

    public class StationEntitySeating
    {
        /// <summary>
        /// Starts every list empty so that the aggregate getters can enumerate them without null
        /// checks.
        /// </summary>
        public StationEntitySeating()
        {
            this.Auditory = new List<AuditoryEntitySeating>();
            this.ParticipantsWithoutGiaAllowed = new List<ParticipantExamStationEntity>();
            this.ParticipantsWithNegativeDecisions = new List<ParticipantExamStationEntity>();
            this.WorkersSpecializationWarnings = new List<WorkerPositionEntity>();
            this.WorkerInHolidays = new List<WorkerOnExamEntity>();
        }

        public Guid StationId { get; set; }

        public IList<AuditoryEntitySeating> Auditory { get; set; }

        public IList<ParticipantExamStationEntity> ParticipantsWithoutGiaAllowed { get; set; }

        public IList<ParticipantExamStationEntity> ParticipantsWithNegativeDecisions { get; set; }

        public List<WorkerPositionEntity> WorkersSpecializationWarnings { get; set; }

        public bool WarningPlaceUsesMoreThanFifteen
        {
            get
            {
                // An empty Auditory list gives false.
                return this.Auditory.Any(x => x.WarningPlaceUsesMoreThanFifteen);
            }
        }

        /// <summary>
        /// Works in two passes. First, in auditoriums where AlreadySeat is 0, appointments whose
        /// ParticipantsSeat is 0 are removed; auditoriums with seated participants keep all their
        /// appointments. Then an auditorium is dropped if it has no appointments left and needs no
        /// organizers. For example, an empty auditorium with appointments seating 0 and 3 keeps
        /// only the second. The result is assigned as a new list.
        /// </summary>
        public void RemoveUnusedAuditory()
        {
            foreach (var item in this.Auditory.Where(x => x.AlreadySeat == 0))
            {
                item.AuditoryAppoint = new HashSet<AuditoryAppointSeating>(item.AuditoryAppoint.Where(x => x.ParticipantsSeat != 0));
            }

            this.Auditory = this.Auditory.Where(x => x.AuditoryAppoint.Count > 0 || x.OrganizatorInAuditoriumNeeded > 0).ToList();
        }

        public SeatingCompleteStatus Complete { get; set; }

        public bool WorkerNotComplete
        {
            get
            {
                // Gives false only when five conditions all hold: no auditorium is short of
                // organizers, GEK workers are appointed, a manager is appointed, no auditorium
                // lacks laborants, and the interlocutor shortfall totals 0.
                return !(!this.OrganizatorsNotComplete && this.WorkerGekAppointedCount != 0 && this.IsWorkerManagerAppointed && this.NotEnoughLaborants <= 0)
                       ||
                       this.NotEnoughInterlocutor > 0;
            }
        }

        public bool OrganizatorsNotComplete
        {
            get
            {
                return this.Auditory.Any(x => x.OrganizatorInAuditoriumNotEnough > 0);
            }
        }

        public int NotEnoughLaborants
        {
            get
            {
                // Counts the auditoriums that have a shortfall, not the missing laborants
                // themselves, whereas NotEnoughInterlocutor sums the shortfalls.
                return this.Auditory.Count(x => x.LaborantsNotEnough > 0);
            }
        }

        public int NotEnoughInterlocutor
        {
            get
            {
                return this.Auditory.Sum(x => x.InterlocutorsNotEnough);
            }
        }

        public bool IsAppoint { get; set; }

        public int WorkerGekAppointedCount { get; set; }

        public bool IsWorkerManagerAppointed { get; set; }

        /// <summary>
        /// Назначенное количество СТП по химии в ППЭ
        /// </summary>
        public int ChemicalExpertAppointed { get; set; }

        /// <summary>
        /// Работники находящиеся в отпуске и назначеные на ЭД
        /// </summary>
        public List<WorkerOnExamEntity> WorkerInHolidays { get; set; }

        public bool IsRequiredTechnology { get; set; }

        public bool IsPrintOrScanTechnology { get; set; }
    }
}
