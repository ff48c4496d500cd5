/*
 * Summarises automatic seating for one station as a row of counts and derives from them whether
 * seating is successful, obsolete, only reported or absent, plus display text for participants,
 * status and seating date. SeatStatus and the texts are recomputed from the counts on every read,
 * so a loader only has to set the counts and flags. Equality identifies a row by its station and
 * text columns and ignores every count. Two small holder types carry per-station subject data and
 * generic per-subject data.
 */
namespace RBD.Client.Common.Entity {
    using TORNETOR.Client.Dto;
    using TORNETOR.Client.Dto.Interfaces;

    using System;
    using System.Security.AccessControl;

    using static RBD.WinsdorContainer;
    using RBD.Common.Enums;

    public class AutomaticAppointmentEntity : IEquatable<AutomaticAppointmentEntity> {
        private string status = "";

        public bool Choose { get; set; }
        public Guid StationId { get; set; }
        public int StationCode { get; set; }
        public string StationName { get; set; }
        public string Subjects { get; set; }
        public int ParticipantsAppointed { get; set; }
        /// <summary>
        /// Количество просто назначенных участников с ЛЗ
        /// </summary>
        public int LimitedParticipantsAppointed { get; set; }

        public string AuditoriumsAppointed { get; set; }

        public int OrganizersAppointed { get; set; }

        public int? MaxQueueNumber { get; set; }

        public int ParticipantsSeated { get; set; }
        public int ParticipantsWithGiaAllowed { get; set; }

        /// <summary>
        /// Кол-во назначенных участников которые не получили ГИА-допуск (ПР-СНГ)
        /// </summary>
        public int ParticipantNotHaveGiaAllowed => ParticipantsAppointed - ParticipantsWithGiaAllowed;

        public int NotRespectfulParticipantWithoutDecision { get; set; }

        public int NegativeDesionCount { get; set; }

        /// <summary>
        /// Appointed minus seated, so 10 appointed and 8 seated leave 2 unseated.
        /// </summary>
        public int ParticipantsUnseated => ParticipantsAppointed - ParticipantsSeated;

        /// <summary>
        /// The third bracketed number appears only when the resolved key reports IsValnoren.
        /// </summary>
        public string ParticipantsAppointedText => Key.IsValnoren
                                                       ? string.Format("{0} ({1}) ({2})", ParticipantsAppointed,
                                                                       ParticipantNotHaveGiaAllowed,
                                                                       NotRespectfulParticipantWithoutDecision)
                                                       : string.Format("{0} ({1}) ", ParticipantsAppointed,
                                                                       ParticipantNotHaveGiaAllowed);

        public int WorkerAppointCount { get; set; }

        public AutomoticSeatStatus SeatStatus
        {
            // Obsolete is tested first because its second clause can hold together with IsAppoint,
            // and in that case the row shows as obsolete. Report applies only when neither seating
            // test holds.
            get
            {
                if (IsObsoleteAppoint)
                    return AutomoticSeatStatus.Obsolete;
                if (IsAppoint)
                    return AutomoticSeatStatus.Successful;
                return IsReportPrepared ? AutomoticSeatStatus.Report : AutomoticSeatStatus.None;
            }
        }

        public bool IsReportPrepared { get; set; }

        public string Status { get { return SeatStatus.GetDescription(); } }

        public bool? IsComplete { get; set; }

        public int PrintEvvetiaOrScanTechnology { get; set; }

        public bool IsAppoint
        {
            // Seating counts as successful when someone is seated, workers are appointed, and each
            // unseated participant is covered by a missing allowance or a negative decision.
            // Example: 10 appointed, 8 seated, 9 with the allowance and 1 negative decision give 2
            // unseated against 1 + 1, so the result is true. With no negative decision, 2 exceeds
            // 1 and the row is obsolete instead.
            get { return ParticipantsSeated > 0 && ParticipantsUnseated <= ParticipantNotHaveGiaAllowed + NegativeDesionCount && WorkerAppointCount > 0; }
        }

        public bool IsObsoleteAppoint
        {
            get
            {
                // The first clause is IsAppoint with the unseated comparison reversed, so the two
                // never hold together. The second clause marks seating obsolete whenever someone
                // is seated while participants still lack a decision, whatever the worker count.
                return (ParticipantsSeated > 0 && ParticipantsUnseated > ParticipantNotHaveGiaAllowed + NegativeDesionCount && WorkerAppointCount > 0)||
                    (ParticipantsSeated > 0 && NotRespectfulParticipantWithoutDecision > 0);
            }
        }

        public int IsWorkerGekAppointed { get; set; }

        public int IsWorkerManagerAppointed { get; set; }

        public int IsWorkersSpecializationWarnings { get; set; }

        public bool StationIsTom { get; set; }

        /// <summary>
        /// Any positive value sets StationIsTom, while zero and negatives clear it;
        /// LockOnStationInt works the same way.
        /// </summary>
        public int StationIsTomInt
        {
            set { StationIsTom = value > 0; }
        }

        /// <summary>
        /// Блокировка от станции
        /// </summary>
        public bool LockOnStation { get; set; }

        public int LockOnStationInt
        {
            set { LockOnStation = value > 0; }
        }


        public bool ExistLimitParticipantSeating
        {
            // True when limited participants are appointed, or when some participants are seated
            // but the counts do not satisfy IsAppoint.
            get { return LimitedParticipantsAppointed > 0 || (!IsAppoint && ParticipantsSeated > 0); }
        }

        public DateTime? SeatingDate { get; set; }

        public string SeatingDateString
        {
            // The date is shown only while IsAppoint holds, so a stored date stays hidden in other
            // states.
            get { return SeatingDate.HasValue && IsAppoint ? SeatingDate.Value.ToString("dd.MM.yyyy HH:mm") : string.Empty; }
        }

        public bool Equals(AutomaticAppointmentEntity obj) {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            return obj.StationId.Equals(StationId)
                   && obj.StationCode == StationCode
                   && Equals(obj.StationName, StationName)
                   && Equals(obj.Subjects, Subjects)
                   && Equals(obj.AuditoriumsAppointed, AuditoriumsAppointed);
        }

        public override bool Equals(object obj) {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != typeof(AutomaticAppointmentEntity)) return false;
            return Equals((AutomaticAppointmentEntity)obj);
        }

        public override int GetHashCode() {
            // Uses the same five fields as Equals, so rows that are equal always hash alike.
            // Changing the counts does not change the hash.
            int hashCode = StationId.GetHashCode();
            hashCode = (hashCode * 397) ^ StationCode;
            hashCode = (hashCode * 397) ^ (StationName != null ? StationName.GetHashCode() : 0);
            hashCode = (hashCode * 397) ^ (Subjects != null ? Subjects.GetHashCode() : 0);
            hashCode = (hashCode * 397) ^ (AuditoriumsAppointed != null ? AuditoriumsAppointed.GetHashCode() : 0);
            return hashCode;
        }

        /// <summary>
        /// Resolved through the container on every access rather than stored.
        /// </summary>
        protected static IKeyCode Key {
            get {
                return GetContainer.Resolve<IKeyCode>();
            }
        }
    }

    public class AutomaticAppointmentEntitySubjects {
        public Guid StationId { get; set; }
        public int SubjectCode { get; set; }
        public string SubjectName { get; set; }
    }

    public class AutomaticAppointmentEntityData<T> {
        public Guid StationId { get; set; }
        public string SubjectName { get; set; }
        public T DataName { get; set; }
    }


}
