/*
 * ExpertsCardPages numbers General, Params and Subjects from 0. The expert card view composes the
 * general, parameter and subject field interfaces with shared card behavior, and adds group
 * deletion by Guid array, a duplicate filter event and Rebuild for one RbdExperts record.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using RBD.Client.Common;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.MVP;
using RBD.Common.EventArgs;
using RBD.Common.Interfaces;

namespace RBD.Client.Forms.Controls.MVP
{
    public enum ExpertsCardPages
    {
        General = 0,
        Params,
        Subjects,
    }

    public interface IExpertsCard : IExpertsField, IExpertParamsField, IExpertSubjects, IViewSbor, IControlMode, ControlCommon.IShowMessage, IFilterControl, ITabPageControl, ISourceControl<RbdExperts>, IPageControl
    { 
        event EventHandler<CustomEventArgs<Guid[]>> OnDeleteGroup;
        event EventHandler OnDublicateFilter;
        ExpertsToSubjectNameEntity[] SubjectList { set; }
        int[] VoiceSubjects { set; }
        void Rebuild(RbdExperts e);
        void ShowClearFilter();
    }
}
