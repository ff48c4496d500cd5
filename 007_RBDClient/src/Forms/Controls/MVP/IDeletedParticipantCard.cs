/*
 * Defines the display contract for a deleted participant's details. The presenter pushes identity,
 * document, school, exam and GIA data into the view through set-only properties. Exams is bound as
 * a list of deleted-exam rows, and GiaSubjects supplies the GIA subject choices.
 * GiaSubjectsSelected is the only member with a getter, so it is the one value the presenter can
 * read back.
 */
namespace RBD.Client.Forms.Controls.MVP
{
    using System.Collections.Generic;

    using RBD.Client.Common;
    using RBD.Client.Common.Entity;
    using RBD.Common.Attributes;

    [SkipFromCodeGeneration]
    public interface IDeletedParticipantCard : IParticipantAdditional
    {
        #region Properties

        string Surname { set; }

        string ParticipantName { set; }

        string SecondName { set; }

        string DocumentTypeName { set; }

        string DocumentSeries { set; }

        string DocumentNumber { set; }

        /// <summary>
        /// Dates, like the LimitPotencial text, arrive as strings, so formatting them is the
        /// presenter's job.
        /// </summary>
        string BirthDay { set; }

        string Sex { set; }

        string Citizenship { set; }

        string SnilsNumber { set; }

        string ParticipantCode { set; }

        string Phones { set; }

        string Comment { set; }

        string RegistrationSchool { set; }

        string OutcomingSchool { set; }

        string Class { set; }

        string EduForm { set; }

        string Category { set; }

        bool HasValidCheck { set; }

        bool GiaAllowed { set; }

        bool Rus { set; }

        bool Math { set; }

        string GiaType { set; }

        string LimitPotencial { set; }

        string RegionName { set; }

        RbdBinding<DeletedParticipantExamEntity> Exams { set; }

        List<INameEntity<string>> GiaSubjects { set; }

        IEnumerable<int> GiaSubjectsSelected { get; set; }

        #endregion Properties
    }
}
