/*
 * Expert subject selection, with a write-only category list and a write-only first category.
 */
using System.Collections.Generic;
using RBD.Client.Common.Entity;

namespace RBD.Client.Forms.Controls.MVP
{
    public interface IExpertSubjects
    {
        IEnumerable<ExpertsSubjectsEntity> SubjectsSelected { get; set; }
        List<INameEntity<int>> ExpertCategoryList { set; }
        int FistCategory { set; }
    }
}
