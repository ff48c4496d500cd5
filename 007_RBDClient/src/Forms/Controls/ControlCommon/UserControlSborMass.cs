/*
 * A collection-editing user control that passes its row operations to a MassButtonsControl
 * supplied by a derived class. The derived class must call SetMassButtonsControl before Load,
 * because the Load handler subscribes to that control's focus-lost, row-changed and add events,
 * and every override dereferences it. Returning focus, adding and deleting rows, binding the
 * source, the selected object and AllowCreate all forward to that same instance.
 */
namespace RBD.Client.Forms.Controls.ControlCommon
{
    using System;
    using System.Windows.Forms;

    using RBD.Client.Common;
    using RBD.Client.Forms.FormCommon;
    using RBD.Common.EventArgs;

    public class UserControlSborMass : UserControlSbor
    {
        protected UserControlSborMass()
        {
            this.Load += this.UserControlSborMassLoad;
        }

        private void UserControlSborMassLoad(object sender, EventArgs e)
        {
            // Hooks the base class's handlers to the control's events, so they only take effect
            // once the control has been supplied and loaded.
            this.SetupMassButtonsControl();
        }

        protected void SetMassButtonsControl(MassButtonsControl control)
        {
            this.MassButtonsControl = control;
        }

        private MassButtonsControl MassButtonsControl
        {
            get;
            set;
        }

        private void SetupMassButtonsControl()
        {
            this.MassButtonsControl.OnFocusLost += this.GridController_OnFocusLost;
            this.MassButtonsControl.OnRowChanged += this.OnRowChangedHandler;
            this.MassButtonsControl.OnAdd += this.Add_Click;
        }

        public override void ReturnPreviousFocusedRow()
        {
            this.MassButtonsControl.ReturnPreviousFocusedRow();
        }

        public override void AddNewRow<T>(T row)
        {
            this.MassButtonsControl.AddRow(row);
        }

        public override object SelectedObject
        {
            get
            {
                // The grid's focused row stands in as the selected object; null or stale results
                // follow whatever MassButtonsControl reports.
                return this.MassButtonsControl.FocusedRow;
            }
        }

        public override void SetSource<T>(RbdBinding<T> source, Guid? rowId)
        {
            this.MassButtonsControl.SetSource(source, rowId);
        }

        public override void DeleteFocusedRow()
        {
            this.MassButtonsControl.DeleteFocusedRow();
        }

        /// <summary>
        /// Fixed at true for this class unless a subclass overrides it again.
        /// </summary>
        public override bool MassControl
        {
            get
            {
                return true;
            }
        }

        public void RefreshPagerInfo(PagerController pager)
        {
        }

        public override bool AllowCreate
        {
            get
            {
                return base.AllowCreate;
            }
            // Sets the base flag first and then mirrors it onto MassButtonsControl, so setting it
            // before SetMassButtonsControl throws a NullReferenceException after the base value
            // has changed.
            set
            {
                base.AllowCreate = value;
                this.MassButtonsControl.AllowCreate = value;
            }
        }
    }
}
