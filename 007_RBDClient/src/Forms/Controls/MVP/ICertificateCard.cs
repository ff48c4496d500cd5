/*
 * Card view for CertificateDto records layered on the shared card interfaces. It shows subject,
 * owner, token serial, description and a selected status, and raises events for status moves
 * forward and back, marking bad, receiving, loading a register file, printing and downloading. The
 * presenter drives the status buttons through their captions and enabled flags.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using RBD.Client.Common.Entity;
using RBD.Client.MVP;
using RBD.Common.Interfaces;

namespace RBD.Client.Forms.Controls.MVP
{
    public interface ICertificateCard : IViewSbor, IControlMode, ControlCommon.IShowMessage, IFilterControl, ITabPageControl, ISourceControl<CertificateDto>
    {
        string SubjectName { get; set; }

        /// <summary>
        /// Two owner fields: a free-text name and a Guid-keyed StationWorker entity.
        /// </summary>
        string ValnorenWorkerFio { get; set; }
        INameEntity<System.Guid> StationWorker { get; set; }

        string TokenSerial { get; set; }
        string Description { get; set; }
        /// <summary>
        /// An int, the same key type as the INameEntity&lt;int&gt; items passed to BindStatusList.
        /// </summary>
        int StatusSelected { get; set; }
        bool NextEnabled { get; set; }
        bool PreviousEnabled { get; set; }
        string BlockCertButtonCaption { get; set; }
        bool BlockCertButtonEnabled { get; set; }
        string NextButtonCaption { get; set; }

        void BindStatusList(IEnumerable<INameEntity<int>> statuses);
        void UpdateRowGrid(CertificateDto row);
        bool VedomostExist { get; set; }

        event System.EventHandler OnStationWorkerClick;
        event System.EventHandler OnPrintRegisterList;
        event System.EventHandler OnVedomostLoad;
        event System.EventHandler OnReceivedValnoren;
        event System.EventHandler OnNextStatus;
        event System.EventHandler OnPreviousStatus;
        /// <summary>
        /// Returns a string chosen through an open-file dialog.
        /// </summary>
        string OpenFileDialogShow();
        event System.EventHandler OnMarkBad;
        event System.EventHandler OnDownload;
        event System.EventHandler OnFirstReceivedValnoren;
        void RefreshGrid();
    }
}
