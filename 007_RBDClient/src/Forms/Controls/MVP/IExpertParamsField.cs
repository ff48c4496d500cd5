/*
 * Expert parameters: nullable education type and kind, chosen from write-only INameEntity<int>
 * lists, plus seniority, a nullable year and position.
 */
using System.Collections.Generic;
using RBD.Client.Common.Entity;

namespace RBD.Client.Forms.Controls.MVP
{
    public interface IExpertParamsField
    {
        int? EducationTypeSelected { get; set; }
        List<INameEntity<int>> EducationTypesList { set; }
        int? EducationKindSelected { get; set; }
        List<INameEntity<int>> EducationKindsList { set; }
        int Seniority { get; set; }
        int? PrecendingYear { get; set; }
        string Position { get; set; }
    }
}
