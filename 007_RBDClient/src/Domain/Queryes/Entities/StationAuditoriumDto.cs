/*
 * Carries one auditorium of a station as a flat row: station and auditorium ids, code and name,
 * place counts, exam form, grid size, organizer order, video control flag, limit and the number of
 * participants already seated. Every property is a plain field read and write, with no checks
 * between related values.
 */
using System;
using RBD.Common.Enums;

namespace RBD.Client.Domain.Queryes.Entities
{
    public class StationAuditoriumDto
    {
        private Guid _stationId;
        private Guid _auditoriumId;
        private string _auditoriumCode;
        private string _auditoriumName;
        private int _placeCount;
        private ExamForm _examForm;
        /// <summary>
        /// Rows and columns of the seating grid; nothing here ties their product to PlaceCount.
        /// </summary>
        private int _rowsCount;
        private int _colsCount;
        private AuditoriumDirection _direction;
        private int _placeCountVoice;
        private int _videoControlInt;
        private LimitPotencial _limitPotencial;
        private int _seatedParticipantCount;

        public Guid StationId
        {
            get{return _stationId;}
            set{_stationId = value;}
        }
        public Guid AuditoriumId
        {
            get{return _auditoriumId;}
            set{_auditoriumId = value;}
        }
        public string AuditoriumCode
        {
            get{return _auditoriumCode;}
            set{_auditoriumCode = value;}
        }
        public string AuditoriumName
        {
            get{return _auditoriumName;}
            set{_auditoriumName = value;}
        }
        public int PlaceCount
        {
            get{return _placeCount;}
            set{_placeCount = value;}
        }
        public ExamForm ExamForm
        {
            get {return _examForm;}
            set{_examForm = value;}
        }

        public int RowsCount
        {
            get{return _rowsCount;}
            set{_rowsCount = value;}
        }

        public int ColsCount
        {
            get{return _colsCount;}
            set{_colsCount = value;}
        }
        /// <summary>
        /// The property is named OrganizerOrder but is backed by the _direction field of type
        /// AuditoriumDirection.
        /// </summary>
        public AuditoriumDirection OrganizerOrder
        {
            get { return _direction; }
            set { _direction = value; }
        }
        public int PlaceCountVoice
        {
            get { return _placeCountVoice; }
            set { _placeCountVoice = value; }
        }
        /// <summary>
        /// Stored as a raw integer. Unlike the Int setters in the other row classes, it can be read
        /// and is not converted to another type.
        /// </summary>
        public int VideoControlInt
        {
            get { return _videoControlInt; }
            set { _videoControlInt = value; }
        }

        public LimitPotencial LimitPotencial
        {
            get { return _limitPotencial; }
            set { _limitPotencial = value; }
        }

        public int SeatedParticipantCount
        {
            get { return _seatedParticipantCount; }
            set { _seatedParticipantCount = value; }
        }
    }
}
