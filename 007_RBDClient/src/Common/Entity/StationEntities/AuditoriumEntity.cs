/*
 * Models a station auditorium: its grid size, seats, subjects and exam settings, with capacity
 * values derived from the seat set on each read. A new instance gets a random NotSavedGuid that
 * tells unsaved auditoriums apart, and assigning a real AuditoriumID replaces it. A second type
 * links an auditorium code to its station.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Linq;
using System.Xml.Serialization;
using RBD.Client.Domain.Queryes;
using RBD.Common.Enums;

namespace RBD.Client.Common.Entity.StationEntities
{
    public class AuditoryEntity : EntityState
    {
        public AuditoryEntity()
        {
            Places = new HashSet<AuditoryPlacesEntity>();
            AuditoriumsSubjects = new List<AuditoriumsSubjectsEntity>();
            NotSavedGuid = Guid.NewGuid();
        }

        Guid auditoriumID;
        public Guid AuditoriumID
        {
            get => auditoriumID;
            set
            {
                auditoriumID = value;
                // Setting Guid.Empty keeps the previous NotSavedGuid, so clearing the ID does not
                // lose the temporary identity.
                if (value != Guid.Empty) NotSavedGuid = value;
            }
        }

        public virtual Guid NotSavedGuid { get; set; }

        public bool IsNew => AuditoriumID.Equals(Guid.Empty);

        Guid? _stationId;

        public Guid? Station { get => _stationId; set => _stationId = value; }

        public string AuditoriumCode { get; set; }
        public string AuditoriumName { get; set; }
        public int RowsCount { get; set; }
        public int ColsCount { get; set; }

        public AuditoriumDirection OrganizerOrder { get; set; }

        public bool VideoControl { get; set; }

        public bool IsLab { get; set; }

        /// <summary>
        /// Excluded from XML serialization, so ExamFormInt carries the value as a plain integer
        /// instead.
        /// </summary>
        [XmlIgnore]
        public ExamForm ExamForm { get; set; }

        public int ExamFormInt
        {
            get { return (int) ExamForm; }
            set
            {
                ExamForm = (ExamForm) value;
            }
        }

        public string LimitPotencialName => LimitPotencial.GetDescription();
        /// <summary>
        /// Grid cells minus bad seats, so 5 rows by 6 columns with 2 bad seats give 28. Cells with
        /// no entry in Places still count.
        /// </summary>
        public int Size => RowsCount*ColsCount - Places.Count(c=>c.IsBad);
        public int VerbalPlaceCount => Places.Where(x => !x.IsBad).Count(x => x.PlaceType == PlaceType.Verbal);
        /// <summary>
        /// Counts the usable verbal seats and passes them, with LimitPotencial, to the volume
        /// policy.
        /// </summary>
        public int VerbalSize => PreparationAuditoryVolumePolicy.GetAuditoriumVoiceVolume(VerbalPlaceCount, LimitPotencial);

        public LimitPotencial LimitPotencial { get; set; }

        public HashSet<AuditoryPlacesEntity> Places { get; set; }

        public List<AuditoriumsSubjectsEntity> AuditoriumsSubjects { get; set; }
    }

    public class AuditoriumCodeStationEntity
    {
        public Guid AuditoriumID { get; set; }
        public string AuditoriumCode { get; set; }
        public Guid StationId { get; set; }
    }

}
