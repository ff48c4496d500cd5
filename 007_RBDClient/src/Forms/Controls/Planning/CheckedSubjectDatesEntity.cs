/*
 * Holds one checked date together with the subject dates entity it belongs to.
 */
using System;
using RBD.Client.Forms.Controls.Planning.MVP;

namespace RBD.Client.Forms.Controls.Planning
{
    class CheckedSubjectDatesEntity
    {
        public DateTime CheckedDate;
        public SubjectDatesEntity SubjectDatesEntity { get; set; }
    }
}
