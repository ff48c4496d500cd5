/*
 * Holds the values of one participant's form fields as plain properties, each backed by its own
 * private field and read or written with no checks or side effects. A new instance starts with
 * empty Guids, false flags, zero counts and the default LockType value, so a caller must set every
 * value it needs.
 */
using System;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Controls.MVP
{
    /// <summary>
    /// Class with form fields
    /// </summary>
    public class ParticipantMergeEntity
    {
        /// <summary>
        /// Group identifier, Guid.Empty until a caller assigns it.
        /// </summary>
        private Guid _GroupId;
        public Guid GroupId
        {
            get { return _GroupId; }
            set { _GroupId = value; }
        }

        /// <summary>
        /// Participant
        /// </summary>
        private Guid _ParticipantId;
        public Guid ParticipantId
        {
            get { return _ParticipantId; }
            set { _ParticipantId = value; }
        }

        /// <summary>
        /// Is participant blocked
        /// </summary>
        private bool _ParticipantBlocked;
        public bool ParticipantBlocked
        {
            get { return _ParticipantBlocked; }
            set { _ParticipantBlocked = value; }
        }

        /// <summary>
        /// Additional exam count
        /// </summary>
        private int _AdditionalExamCount;
        public int AdditionalExamCount
        {
            get { return _AdditionalExamCount; }
            set { _AdditionalExamCount = value; }
        }

        /// <summary>
        /// Exams on station count
        /// </summary>
        private int _ExamsOnStationCount;
        public int ExamsOnStationCount
        {
            get { return _ExamsOnStationCount; }
            set { _ExamsOnStationCount = value; }
        }

        /// <summary>
        /// Lock type
        /// </summary>
        private LockType _LockType;
        public LockType LockType
        {
            get { return _LockType; }
            set { _LockType = value; }
        }

        /// <summary>
        /// The count is stored exactly as given; nothing here keeps it non-negative or in step with
        /// any other property.
        /// </summary>
        private int _DoublesCount;

        public int DoublesCount
        {
            get { return _DoublesCount; }
            set { _DoublesCount = value; }
        }

        /// <summary>
        /// The flag keeps its name as spelled and is only ever set by a caller; it is never derived
        /// from the other properties.
        /// </summary>
        private bool _ExistsFbsCectificates;
        public bool ExistsFbsCectificates
        {
            get { return _ExistsFbsCectificates; }
            set { _ExistsFbsCectificates = value; }
        }
    }
}
