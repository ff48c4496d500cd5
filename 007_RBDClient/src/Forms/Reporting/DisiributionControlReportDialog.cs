/*
 * Collects the settings for a distribution control report in a dialog and exposes them through the
 * IDistributedControlReport properties. The constructor wires each control's event to a property:
 * the exam selector, two single-choice dictionary selectors and several check boxes. A radio
 * button switches between MOUO and ATE data, showing one selector and clearing the other. The
 * properties are plain auto-properties, set only by these handlers.
 */
namespace RBD.Client.Forms.Reporting
{
	using System;
	using System.Windows.Forms;
	using RBD.Client.Common.Entity;
	using RBD.Client.Forms.Controls.Reporting;
	using RBD.Client.Forms.Controls.ControlCommon;
	using RBD.Client.Forms.FormCommon;
	using RBD.Client.Forms.Dialogs;
	using RBD.Client.Forms.Dialogs.MVP;
	using RBD.Client.Forms.Reporting.MVP;
	using RBD.Client.Forms.Reporting.Planing.MVP;
	using TORNETOR.Client.Dto.Interfaces;
	using RBD.Common.Enums;

	public partial class DisiributionControlReportDialog : RbdReportForm, IDistributedControlReport
	{
		public DisiributionControlReportDialog()
		{
			InitializeComponent();

			// These three nullable flags start as false rather than null, while NotEmpty is a
			// plain bool and already defaults to false.
			UndividedOnly = false;
			DoubleGroup = false;
			OUDetailed = false;

		    examSelectorControl.Init();
            // SelectedExam is copied from the selector only when it raises OnSelect, so it stays
            // null until an exam is picked.
            examSelectorControl.OnSelect += () => SelectedExam = examSelectorControl.SelectedExam;

			MoyoSelector.AllowMultiselect = false;
			MoyoSelector.OnSelect += (a, b) => SelectedMoyo = (Guid?)MoyoSelector.SingleSelection;
            // A new presenter is built on each click, reading Key.RegionCode at that moment.
            MoyoSelector.OnClick += (a, b) => MoyoSelector.Presenter = new GovernmentsDictionaryDialogPresenter
            (
            typeof(CommonDictionaryDialog),
            Key.RegionCode,
            null
            );

			AteSelector.AllowMultiselect = false;
			AteSelector.OnSelect += (a, b) => SelectedAte = (Guid?)AteSelector.SingleSelection;
            AteSelector.OnClick += (a, b) => AteSelector.Presenter = new AreasDictionaryDialogPresenter
            (
            typeof(CommonDictionaryDialog),
            Key.RegionCode
            );

			radioButtonMOUO.CheckedChanged += (a, b) =>
			{
				// Switching modes clears both the hidden selector and its property, so the
				// property for the hidden mode is null.
				RerportKind = (radioButtonMOUO.Checked ? ReportDataType.MOUO : ReportDataType.ATE);
				if (radioButtonMOUO.Checked)
				{
					SelectedAte = null;
					AteSelector.SetSelectedValue<Guid>(null);
					AteSelector.Visible = false;
					MoyoSelector.Visible = true;
				}
				else
				{
					SelectedMoyo = null;
					MoyoSelector.SetSelectedValue<Guid>(null);
					MoyoSelector.Visible = false;
					AteSelector.Visible = true;
				}
			};

			checkBoxUndivided.CheckedChanged += (a, b) => UndividedOnly = checkBoxUndivided.Checked;
			checkBoxOU.CheckedChanged += (a, b) => OUDetailed = checkBoxOU.Checked;
			checkBoxDoubleGroup.CheckedChanged += (a, b) => DoubleGroup = checkBoxDoubleGroup.Checked;
			cb_notEmpty.CheckedChanged += (a, b) => NotEmpty = cb_notEmpty.Checked;

			// Checking MOUO last, after all handlers are attached, lets the handler set
			// RerportKind and selector visibility for the starting mode.
			radioButtonMOUO.Checked = true;
		}

		public int? SelectedExam
		{
			get; set;
		}

		public Guid? SelectedMoyo
		{
			get; set;
		}

		public Guid? SelectedAte
		{
			get; set;
		}

		public bool? UndividedOnly
		{
			get; set;
		}

		public ReportDataType RerportKind
		{
			get; set;
		}

		public bool? DoubleGroup
		{
			get; set;
		}

		public bool? OUDetailed
		{
			get; set;
		}

		public bool NotEmpty
		{
            get; set;
		}

		protected IKeyCode Key
		{
			get
			{
				// The container is queried on every access, and the result is not cached.
				return WinsdorContainer.GetContainer.Resolve<IKeyCode>();
			}
		}
	}
}
