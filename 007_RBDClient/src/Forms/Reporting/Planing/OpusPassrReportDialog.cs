/*
 * Report dialog that exposes filter and print options to a presenter through its IPassReport,
 * IReportView and IView contracts. Values live in auto-properties, and the view-level Enabled and
 * Load are forwarded to the form itself.
 */
using System;
using RBD.Client.Forms.FormCommon;
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Client.MVP;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Reporting.Planing
{
	public partial class OpusPassrReportDialog : RbdReportForm, IPassReport, IReportView, IView
	{
		public OpusPassrReportDialog()
		{
			// Builds the filter group: the exam-date selector docked at the top, with the
			// government, area and school selectors below it.
			InitializeComponent();
		}

		public int? SelectedWave { get; set; }

		public Guid[] SelectedGovernments { get; set; }

		public Guid[] SelectedAreas { get; set; }

		public Guid[] SelectedSchools { get; set; }

		public int[] ExamIds { get; private set; }

		public bool PrintNewOnly { get; private set; }

		public bool PrintNoActual { get; private set; }

		public bool PrintAllParcipantPass { get; private set; }

		public bool WithBlocked { get; private set; }

		public bool AllRegPlaces { get; private set; }

		public string ExportPath { get; set; }

		public ReportExportType ExportType { get; set; }

		public bool DetailedToSchool { get; set; }

		public bool DetailedToExam { get; set; }

		public bool HasPreview { get; set; }

		public bool IsDistinct { get; set; }

		public PassReportDialogState FormState { get; set; }

		public bool OnlyRegistrationCode { get; private set; }

		public event EventHandler OnPrintNext;

		public bool Print { get; private set; }

		/// <summary>
		/// Routes the view's Enabled to the form's, so disabling the view disables the whole
		/// dialog.
		/// </summary>
		bool IView.Enabled
		{
			get { return base.Enabled; }
			set { base.Enabled = value; }
		}

		event EventHandler IView.Load
		{
			// Handlers added through IView attach to the form's Load event and run when the dialog
			// loads.
			add { Load += value; }
			remove { Load -= value; }
		}
	}
}
