/*
 * General expert fields: code, name parts, birth year as text, a document type list with nullable
 * selection, qualification, document series and number, a gender list with nullable sex, and
 * workplace as either text or a school Guid with a write-only name.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using RBD.Client.Common.Entity;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Controls.MVP
{
    public interface IExpertsField
    {
        int ExpertCode { get; set; }
        string Surname { get; set; }
        string ExpertName { get; set; }
        string SecondName { get; set; }
        string BirthYear { get; set; }
        List<INameEntity<int>> DocumentType { get; set; }
        int? DocumentTypeSelected { get; set; }
        string Qualification { get; set; }
        string DocumentSeries { get; set; }
        string DocumentNumber { get; set; }
        List<EnumDescription> GenderTypes { set; }
        Gender? Sex { get; set; }
        string NotSchoolJob { get; set; }
        Guid? SelectedSchool { get; set; }
        string SchoolName { set; }
        bool WorkedInSchool { get; set; }
        bool InConflictCommission { get; set; }
    }
}
