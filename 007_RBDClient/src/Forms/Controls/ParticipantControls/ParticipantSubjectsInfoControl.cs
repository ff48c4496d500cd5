/*
 * Shows the specialization subjects as a checklist of subject codes and lets callers read and set
 * which codes are checked. A single ItemChecking handler blocks user changes while the control is
 * disabled or locked. That handler is detached around programmatic updates and then reattached.
 * IsLocked and IsEnabled are plain stored values that the handler reads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;

using RBD.Client.Common.Enums;
using RBD.Client.Domain;
using RBD.Client.Interfaces.StaticControls;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Controls.ParticipantControls
{
    public partial class ParticipantSubjectsInfoControl : XtraUserControl, IParticipantSubjectsInfo
    {
        private LockType isLocked;
        public LockType IsLocked
        {
            get { return isLocked; }
            set { isLocked = value; }
        }

        bool isEnabled;
        public bool IsEnabled
        {
            get { return isEnabled; }
            set { isEnabled = value; }
        }

        public ParticipantSubjectsInfoControl()
        {
            InitializeComponent();

            // The subject list is loaded from the database only at run time, so the designer can
            // open the control without data access.
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                groupShortSubjects.ValueMember = "SubjectCode";
                groupShortSubjects.DisplayMember = "SubjectCodeName";
                groupShortSubjects.DataSource = DatSubjects.FindSpecializations().ToList();
            }
            SetItemChecking(true);

        }
        void groupShortSubjects_ItemChecking(object sender, DevExpress.XtraEditors.Controls.ItemCheckingEventArgs e)
        {
            // A check change is cancelled when the control is disabled or any lock is set. The
            // message explaining the lock appears only when the control is enabled, so a disabled
            // control refuses silently.
            e.Cancel = !IsEnabled || IsLocked.AsBool();
            if (this.IsEnabled && IsLocked.AsBool())
                XtraMessageBox.Show(this, String.Format("Изменение предметов по сокращенной программе заблокировано: {0}", IsLocked.GetFlagsDescription()),
                  "Наличие блокировок");
        }

        /// <summary>
        /// Each call with true adds another subscription and each call with false removes one.
        /// Calls must stay paired, as they are in the setter and in SetChecked, to keep exactly one
        /// handler attached.
        /// </summary>
        public void SetItemChecking(bool checking)
        {
            if (checking)
                this.groupShortSubjects.ItemChecking += new DevExpress.XtraEditors.Controls.ItemCheckingEventHandler(this.groupShortSubjects_ItemChecking);
            else
                this.groupShortSubjects.ItemChecking -= new DevExpress.XtraEditors.Controls.ItemCheckingEventHandler(this.groupShortSubjects_ItemChecking);

        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IEnumerable<int> ShortSubjectsSelected
        {
            get
            {
                List<int> subjects = new List<int>();
                for (int i = 0; i < groupShortSubjects.CheckedItems.Count; i++)
                {
                    // Each checked item is turned to text and converted to an int, giving the list
                    // of checked subject codes.
                    subjects.Add(groupShortSubjects.CheckedItems[i].ToString().To<int>());
                }
                return subjects;
            }
            set
            {
                SetItemChecking(false);

                // Each DatSubjects item is checked if its code is in the given set and unchecked
                // otherwise; any other item keeps its state.
                for (int i = 0; i < groupShortSubjects.ItemCount; i++)
                {
                    DatSubjects ds = groupShortSubjects.GetItem(i) as DatSubjects;
                    if (ds != null)
                    {
                        CheckState cs = value.Contains(ds.SubjectCode) == true ? CheckState.Checked : CheckState.Unchecked;
                        groupShortSubjects.SetItemCheckState(i, cs);
                    }
                }
                SetItemChecking(true);
            }

        }

        public ParticipantSubjectsInfoControl Control
        {
            get { return this; }
        }

        private void SetChecked(IEnumerable<int> val)
        {
            SetItemChecking(false);
            for (int i = 0; i < groupShortSubjects.ItemCount; i++)
            {
                CheckState cs = CheckState.Unchecked;
                // A null set leaves every item unchecked.
                if (val != null)
                {
                    cs = val.Contains(((DatSubjects)groupShortSubjects.GetItem(i)).SubjectCode) == true ? CheckState.Checked : CheckState.Unchecked;
                }
                groupShortSubjects.SetItemCheckState(i, cs);
            }

            SetItemChecking(true);
        }
    }
}
