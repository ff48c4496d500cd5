/*
 * Holds the rows of an error report on participants and seats as property bags.
 * ParticipantErrorItem places one participant within government, area, school and room, and
 * carries that participant's errors as one string. PlaceErrorItem identifies one seat by
 * auditorium id, row and column, with its errors as one string. The codes here are strings, unlike
 * the Int32 codes in the other reporting items, so any value is kept exactly as given.
 */
using System;

namespace RBD.Client.Common.Entity.Reporting
{
    public class ParticipantErrorItem
    {
        /// <summary>
        /// Returns 1 for every instance and has no setter, so all rows share the same value.
        /// </summary>
        public Int32 DummyId
        {
            get { return 1; }
        }

        private Guid _governmentId;

        public Guid GovernmentId { get { return _governmentId; } set { _governmentId = value; } }

        private String _governmentCode;

        public string GovernmentCode { get { return _governmentCode; } set { _governmentCode = value; } }

        private String _governmentName;

        public String GovernmentName { get { return _governmentName; } set { _governmentName = value; } }

        private Guid _areaId;

        public Guid AreaId { get { return _areaId; } set { _areaId = value; } }

        private String _areaCode;

        public String AreaCode { get { return _areaCode; } set { _areaCode = value; } }

        private String _areaName;

        public String AreaName { get { return _areaName; } set { _areaName = value; } }

        private Guid _schoolId;

        public Guid SchoolId { get { return _schoolId; } set { _schoolId = value; } }

        private String _schoolCode;

        public String SchoolCode { get { return _schoolCode; } set { _schoolCode = value; } }

        private String _schoolName;

        public String SchoolName { get { return _schoolName; } set { _schoolName = value; } }

        private String _roomName;

        public String RoomName { get { return _roomName; } set { _roomName = value; } }

        private Guid _participantId;

        public Guid ParticipantId { get { return _participantId; } set { _participantId = value; } }

        private String _participantCode;

        public String ParticipantCode { get { return _participantCode; } set { _participantCode = value; } }

        /// <summary>
        /// Name and document are each stored as a single string, with no parts to combine as in
        /// ParticipantByStationItem.FIO.
        /// </summary>
        private String _participantName;

        public String ParticipantName { get { return _participantName; } set { _participantName = value; } }

        private String _participantDoc;

        public String ParticipantDoc { get { return _participantDoc; } set { _participantDoc = value; } }

        /// <summary>
        /// All of the participant's errors sit in one string; this class neither splits nor counts
        /// them.
        /// </summary>
        private String _participantErrors;

        public String ParticipantErrors { get { return _participantErrors; } set { _participantErrors = value; } }
    }

    /// <summary>
    /// One seat, located by AudId and its Row and Col position.
    /// </summary>
    public class PlaceErrorItem
    {
        private Guid _placeId;

        public Guid PlaceId { get { return _placeId; } set { _placeId = value; } }

        private Guid _audId;

        public Guid AudId { get { return _audId; } set { _audId = value; } }

        /// <summary>
        /// Row and Col are plain Int32 values with no range check, so zero or negative values are
        /// kept as given.
        /// </summary>
        private Int32 _row;

        public Int32 Row { get { return _row; } set { _row = value; } }

        private Int32 _col;

        public Int32 Col { get { return _col; } set { _col = value; } }

        private String _placeErrors;

        public String PlaceErrors { get { return _placeErrors; } set { _placeErrors = value; } }
    }
}
