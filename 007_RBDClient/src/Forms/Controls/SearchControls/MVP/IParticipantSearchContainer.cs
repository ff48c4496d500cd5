/*
 * ISearch items report whether they have changed, can clear their form, and supply Joins and
 * Params text together with named parameter values. Containers hold an exam filter and raise
 * OnClose with a result. IParticipantSearchOY adds school code, name, type and kind, town type and
 * a search kind.
 */
#region

using System;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.Controls.SearchControls.ParticipantSearchItems;

#endregion

namespace RBD.Client.Forms.Controls.SearchControls.MVP
{
    public interface ISearch
    {
        bool HasChange { get; }
        void ClearForm();
        string Joins { get; }
        string Params { get; }
        System.Collections.Generic.IDictionary<string, object> ParamsValue { get; }
    }

    public interface ISearchContainer<T>
    {
        ParticipantSearchExamFilter ExamFilter { get; set; }
        event Action<T> OnClose;
    }

    public interface IParticipantSearchOY : ISearch
    {
        int SchoolCode { get; }
        string SchoolName { get; }
        Int32[] SchoolType { get; }
        Int16[] SchoolKind { get; }
        Int32[] TownType { get; }
        ParticipantSearchOYKind SearchKind { get; }
    }
}
