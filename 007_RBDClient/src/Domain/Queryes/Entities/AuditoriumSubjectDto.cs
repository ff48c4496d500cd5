/*
 * Plain data row that links one auditorium, by id, to one subject code; it holds no logic and
 * checks neither value.
 */
using System;

namespace RBD.Client.Domain.Queryes.Entities
{
    public class AuditoriumSubjectDto
    {
        private Guid _auditoriumId;
        private int _subjectCode;

        public Guid AuditoriumId
        {
            get { return _auditoriumId; }
            set { _auditoriumId = value; }
        }

        public int SubjectCode
        {
            get { return _subjectCode; }
            set { _subjectCode = value; }
        }
    }
}
