/*
 * Holds one station's row for a report that compares appointed participants with prepared and
 * executing auditorium capacity and staffing. The caller fills the stored values through plain
 * properties. The Need*, ExecutePlacesCount and WorkPlacesCnt* properties are computed on every
 * read from those values, so they give meaningful results only after the inputs are set.
 * Work-place counts come from PreparationAuditoryVolumePolicy.GetWorkPlaceCount, applied either to
 * the executing volume or to its shortfall.
 */
using System;

namespace RBD.Client.Common.Entity.Reporting
{
    public class FillVerbalAuditoriumWorkersControlItem
    {
        private Guid _stationId;
        private int _stationCode;
        private string _stationName;

        private int _appointmetOfParticipants;

        private int _prepareAuditoriumCount;
        private long _prepareAuditoriumVolume;
        private int _executeAuditoriumCount;
        private long _executeAuditoriumVolume;

        public Guid StationID {get { return _stationId; } set { _stationId = value; }}
        public int StationCode { get { return _stationCode; } set { _stationCode = value; } }
        public string StationName { get { return _stationName; } set { _stationName = value; } }

        public int AppointmetOfParticipants { get { return _appointmetOfParticipants; } set { _appointmetOfParticipants = value; } }

        public int PrepareAuditoriumCount { get { return _prepareAuditoriumCount; } set { _prepareAuditoriumCount = value; } }
        public long PrepareAuditoriumVolume { get { return _prepareAuditoriumVolume; } set { _prepareAuditoriumVolume = value; } }
        public int ExecuteAuditoriumCount { get { return _executeAuditoriumCount; } set { _executeAuditoriumCount = value; } }
        public long ExecuteAuditoriumVolume { get { return _executeAuditoriumVolume; } set { _executeAuditoriumVolume = value; } }

        /// <summary>
        /// Recomputed through the policy on each read from ExecuteAuditoriumVolume; both
        /// WorkPlacesCnt* ratios below read it again, so each of them calls the policy once more.
        /// </summary>
        public long ExecutePlacesCount { get { return RBD.Client.Domain.Queryes.PreparationAuditoryVolumePolicy.GetWorkPlaceCount(ExecuteAuditoriumVolume); } }
        /// <summary>
        /// Shortfall of prepare volume against appointed participants, clamped at zero; the int
        /// minus long arithmetic is done in long. Example: 120 appointed with volume 100 gives 20;
        /// volume 150 gives 0 rather than -50.
        /// </summary>
        public long NeedPrepareAuditoriumVolume { get { return AppointmetOfParticipants - PrepareAuditoriumVolume > 0 ? AppointmetOfParticipants - PrepareAuditoriumVolume : 0; } }
        public long NeedExecuteAuditoriumVolume { get { return AppointmetOfParticipants - ExecuteAuditoriumVolume > 0 ? AppointmetOfParticipants - ExecuteAuditoriumVolume : 0; } }
        /// <summary>
        /// Only a positive executing-volume shortfall is turned into work places; with no shortfall
        /// the policy is not called and 0 is returned.
        /// </summary>
        public long NeedExecutePlacesCount { get { return (AppointmetOfParticipants - ExecuteAuditoriumVolume > 0 ? RBD.Client.Domain.Queryes.PreparationAuditoryVolumePolicy.GetWorkPlaceCount(AppointmetOfParticipants - ExecuteAuditoriumVolume) : 0); } }

        private int _organizerInPrepareAuditorium;
        private int _organizerInVoiceAuditorium;
        private int _operatorPcInVoiceAuditorium;
        private int _authorizedGek;
        private int _technicalSpecialist;

        public int OrganizerInPrepareAuditorium { get { return _organizerInPrepareAuditorium; } set { _organizerInPrepareAuditorium = value; } }
        public int OrganizerInVoiceAuditorium { get { return _organizerInVoiceAuditorium; } set { _organizerInVoiceAuditorium = value; } }
        public int OperatorPcInVoiceAuditorium { get { return _operatorPcInVoiceAuditorium; } set { _operatorPcInVoiceAuditorium = value; } }
        public int AuthorizedGek { get { return _authorizedGek; } set { _authorizedGek = value; } }
        public int TechnicalSpecialist { get { return _technicalSpecialist; } set { _technicalSpecialist = value; } }

        /// <summary>
        /// Work places per authorized person as a float; a zero or negative divisor returns 0
        /// instead of dividing. Example: 30 places and 4 people give 7.5. The next property applies
        /// the same rule to TechnicalSpecialist.
        /// </summary>
        public float WorkPlacesCntByAuthorizedGek { get { return AuthorizedGek > 0 ? (float)ExecutePlacesCount / AuthorizedGek : 0; } }
        public float WorkPlacesCntByTechnicalSpecialist { get { return TechnicalSpecialist > 0 ? (float)ExecutePlacesCount / TechnicalSpecialist : 0; } }

        private int _wantPrepareWorkers;
        private int _wantVoiceWorkers;
        private int _wantOperatorPC;

        public int WantPrepareWorkers { get { return _wantPrepareWorkers; } set { _wantPrepareWorkers = value; } }
        public int WantVoiceWorkers { get { return _wantVoiceWorkers; } set { _wantVoiceWorkers = value; } }
        public int WantOperatorPC { get { return _wantOperatorPC; } set { _wantOperatorPC = value; } }
    }
}
