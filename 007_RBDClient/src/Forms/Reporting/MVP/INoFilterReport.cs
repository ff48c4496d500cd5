/*
 * Report view contract whose only filter is an optional region, and which also carries a caption
 * and a preview flag.
 */
using System;
using RBD.Client.MVP;
using RBD.Client.Forms.Reporting.Planing.MVP;

namespace RBD.Client.Forms.Reporting.MVP
{
    public interface INoFilterReport : IReportView, IView
    {
        /// <summary>Определяет заголовок формы.</summary>
        string FormCaption { get; set; }

        Nullable<int> SelectedRegion { get; set; }

        /// <summary>Получает определяет необходимостьв предпросмотре.</summary>
        bool NeedPreview { get; }
    }
}
