/*
 * Describes a group of participants for one exam at one station who share a school id and a PClass
 * value, with the group's size in ParticipantCount. The class stores these values as given, and
 * PClass stays null until it is set.
 */
using System;

namespace RBD.Client.Domain.Queryes.Entities
{
  public  class ParticipantGroupDto
    {
        private Guid _stationId;
        private int _examGlobalId;
        private Guid _schoolId;
        private string _pClass;
        private int _participantCount;

        public Guid StationId
        {
            get{return _stationId;}
            set{_stationId = value;}
        }

        public int ExamGlobalId
        {
            get{return _examGlobalId;}
            set{_examGlobalId = value;}
        }

        public Guid SchoolId
        {
            get{return _schoolId;}
            set{_schoolId = value;}
        }

        public string PClass
        {
            get{return _pClass;}
            set{_pClass = value;}
        }

        public int ParticipantCount
        {
            get{return _participantCount;}
            set{_participantCount = value;}
        }
    }
}
