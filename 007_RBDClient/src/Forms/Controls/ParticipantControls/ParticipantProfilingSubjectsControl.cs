/*
 * A checked list of specialization subjects that reads and sets a participant's profiling subjects
 * as subject codes. The constructor binds the list to DatSubjects.FindSpecializations and hooks an
 * ItemChecking handler. That handler rejects user changes when the control is disabled or locked.
 * The ProfilingSubjectsSelected setter unhooks the handler while it sets check states in code and
 * hooks it back afterwards, so the lock rules apply only to user clicks.
 */
namespace RBD.Client.Forms.Controls.ParticipantControls
{
    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using RBD.Client.Domain;
    using RBD.Client.Interfaces.StaticControls;
    using RBD.Common.Enums;
    using System.Collections.Generic;

    public partial class ParticipantProfilingSubjectsControl : XtraUserControl, IParticipantProfinlingSubjectsInfo
    {
        public ParticipantProfilingSubjectsControl()
        {
            InitializeComponent();

            // Binding is skipped in the designer so the designer does not run the data lookup.
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                groupProfilingSubjects.ValueMember = "SubjectCode";
                groupProfilingSubjects.DisplayMember = "SubjectCodeName";
                groupProfilingSubjects.DataSource = DatSubjects.FindSpecializations().ToList();
            }

            // Handlers add up, so every SetItemChecking(true) must be balanced by a false call, or
            // the handler runs and shows its message more than once per click.
            SetItemChecking(true);
        }

        private void groupShortSubjects_ItemChecking(object sender, ItemCheckingEventArgs e)
        {
            // A change is cancelled when IsEnabled is false or the lock reads as set. A message
            // appears only in the enabled-but-locked case, so a disabled control rejects clicks
            // silently.
            e.Cancel = !IsEnabled || IsLocked.AsBool();

            if(IsEnabled && IsLocked.AsBool())
                XtraMessageBox.Show(this, "Изменение профильных предметов заблокировано: " + IsLocked.GetFlagsDescription(), "Наличие блокировок");
        }

        public void SetItemChecking(bool checking)
        {
            if (checking)
                groupProfilingSubjects.ItemChecking += groupShortSubjects_ItemChecking;
            else
                groupProfilingSubjects.ItemChecking -= groupShortSubjects_ItemChecking;
        }
        
        public LockType IsLocked { get; set; }

        public bool IsEnabled { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IEnumerable<int> ProfilingSubjectsSelected
        {
            get
            {
                var result = new List<int>();
                for (var i = 0; i < groupProfilingSubjects.CheckedItems.Count; i++)
                {
                    // Each checked entry is turned into an int through its string form, so that
                    // string must be the subject code.
                    result.Add(groupProfilingSubjects.CheckedItems[i].ToString().To<int>());
                }

                return result;
            }
            set
            {

                SetItemChecking(false);

                for (var i = 0; i < groupProfilingSubjects.ItemCount; i++)
                {
                    // Entries that are not DatSubjects keep their current state.
                    var item = groupProfilingSubjects.GetItem(i) as DatSubjects;
                    if (item != null)
                    {
                        // For example, a value of {3, 7} checks the subjects with codes 3 and 7
                        // and unchecks all the others.
                        var state = value.Contains(item.SubjectCode) ? CheckState.Checked : CheckState.Unchecked; 
                        groupProfilingSubjects.SetItemCheckState(i, state);
                    }
                }

                SetItemChecking(true);
            }
        }        

        public ParticipantProfilingSubjectsControl Control 
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// Applies a selection passed as an object from another thread, marshalling each step to
        /// the UI thread. The checking handler is detached for the duration so the lock check does
        /// not cancel these changes.
        /// </summary>
        private void SetChecked( object state )
        {
            if (InvokeRequired)
                Invoke( new EventHandler( (o, e) => SetItemChecking(false)));

            var profiling = state as IEnumerable<int>;
            
            for (int i=0; i < groupProfilingSubjects.ItemCount; i++)
            {
                CheckState ch_state = CheckState.Unchecked;
                // A null or non-integer-sequence state leaves ch_state Unchecked, which clears
                // every item.
                if(profiling != null)
                    ch_state = profiling.Contains(((DatSubjects)groupProfilingSubjects.GetItem(i)).SubjectCode) ? CheckState.Checked : CheckState.Unchecked;
                
                EventHandler sc = 
                    (a, b) => groupProfilingSubjects.SetItemCheckState( i, ch_state);
                
                // Invoke blocks until the delegate has run, so the captured loop index i still
                // points at the current item when its state is applied.
                if (InvokeRequired)
                    Invoke( sc);
            }

           if (InvokeRequired)
               Invoke(new EventHandler((o, e) => SetItemChecking(true)));                 
        }
    }

}
