/*
 * Defines an expert dialog: the presenter fills the grid with SetSource and the specialization
 * choices with Specializations, and reads ExpertId and SelectedSubject back. OnSubjectChanged
 * signals a change of subject.
 */
using System;
using System.Collections.Generic;
using RBD.Common.Attributes;
using RBD.Client.Common.Entity;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Dialogs.ExpertsDictionaryDialog
{
    [SkipFromCodeGeneration]
    public interface IExpertCommonDictionaryDialog : IView
    {
        void SetSource(IEnumerable<ExpertGridItem> source);

        IEnumerable<INameEntity<int>> Specializations { set; }

        Guid? ExpertId { get; }

        int? SelectedSubject { get; }

        event EventHandler OnSubjectChanged;
    }
}
