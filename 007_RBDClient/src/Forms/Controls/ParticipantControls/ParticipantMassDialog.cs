/*
 * Shows a participant mass-entry view inside its own form. The constructor builds a
 * ParticipantsPresenter for ParticipantMassControl, docks the presenter's view into a panel and
 * sizes the form to that view. Closing goes through the presenter, which can veto it, and the
 * view's OnClose event closes the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RBD.Client.Domain;
using RBD.Client.Forms;
using RBD.Client.Forms.FormCommon;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Controls.MVP;
using RBD.Common.EventArgs;
using RBD.Common;

namespace RBD.Client.Forms.Controls.ParticipantControls
{
    public class ParticipantMassDialog : RbdForm
    {
        private Panel pContainer;
        private IContainer components = null;

        private ParticipantsPresenter Presenter { get; set; }

        public ParticipantMassDialog(int? regionNumber, Guid? moyo, Guid? oy, RbdParticipants selectedParticipant, IPager pager)
        {
            InitializeComponent();
            this.FormClosing += new FormClosingEventHandler(ParticipantMassDialog_FormClosing);

            Presenter = new ParticipantsPresenter(typeof(ParticipantMassControl), regionNumber, moyo, oy, true);
            // selectedParticipant is dereferenced here, so passing null throws before any view is
            // shown.
            Presenter.FocusedRowId = selectedParticipant.Id;

            UserControlBase view = Presenter.CurrentView;

            if (view != null)
            {
                pContainer.Controls.Clear();
                // The form is sized from the view before docking; for example, a 490×348 view
                // yields a 510×402 form.
                this.Width = view.Width + 20;
                this.Height = view.Height + 54;
                view.Dock = DockStyle.Fill;
                view.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                if (!view.IsDisposed)
                {
                    pContainer.Controls.Add(view);
                }
            }

            // The close wiring happens only when the view is a ParticipantMassControl.
            if (Presenter.View is ParticipantMassControl)
            {
                (Presenter.View as ParticipantMassControl).OnClose += (s, e) => this.Close();
            }

            Presenter.View.SetPager = pager;
        }

        private void ParticipantMassDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The form stays open whenever TryCloseDialog returns false, which covers closes from
            // OnClose as well.
            e.Cancel = !Presenter.TryCloseDialog();
        }

        public void AttachEventUpdate(EventHandler<CustomEventArgsSecondArgument<RbdParticipants, int?>> OnParticipantAddUpdate)
        {
            // For any other view type the handler is silently not attached.
            if (Presenter.View is ParticipantMassControl)
            {
                (Presenter.View as ParticipantMassControl).OnParticipantAddUpdate += OnParticipantAddUpdate;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pContainer = new Panel();
            this.SuspendLayout();
            // 
            // pContainer
            // 
            this.pContainer.Dock = DockStyle.Fill;
            this.pContainer.Location = new Point(0, 0);
            this.pContainer.Name = "pContainer";
            this.pContainer.Size = new Size(510, 402);
            this.pContainer.TabIndex = 1;
            // 
            // ParticipantMassDialog
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(510, 402);
            this.Controls.Add(this.pContainer);
            this.MaximizeBox = true;
            this.Name = "ParticipantMassDialog";
            this.Text = "Массовый ввод Участников";
            this.ResumeLayout(false);
        }
    }
}
