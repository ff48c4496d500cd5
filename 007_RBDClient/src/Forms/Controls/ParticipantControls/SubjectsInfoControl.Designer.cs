using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RBD.Common.Extensions;
using RBD.Common.Enums;
using RBD.Client.Common.Entity;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using RBD.Client.Domain;

namespace RBD.Client.Forms.Controls.ParticipantControls
{
    using System.ComponentModel;

    public class SubjectsInfoControl : XtraUserControl
    {
        public delegate bool OnSubjectsCheckingEventHandler(CheckState checkState, int[] subjectCodes);
        OnSubjectsCheckingEventHandler _onSubjectsChecking;
        public event OnSubjectsCheckingEventHandler OnSubjectsChecking
        {
            add { _onSubjectsChecking += value; }
            remove { _onSubjectsChecking -= value; }
        }



        DevExpress.XtraEditors.CheckedListBoxControl groupProfilingSubjects;
        private LockType _IsLocked;
        private bool _IsEnabled;
        /// <summary> 
        /// Требуется переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public SubjectsInfoControl()
        {
            InitializeComponent();
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                groupProfilingSubjects.ValueMember = "ID";
                groupProfilingSubjects.DisplayMember = "Name";
                groupProfilingSubjects.DataSource =
                    DatSubjects.FindAll().Where(x => DatSubjects.NotOpusSubject(x))
                    .GroupBy(c => c.SpecializationName)
                        .Select(
                            c => new NameEntity<string>()
                                     {
                                         ID = string.Join("_", c.Select(x => x.SubjectCode.ToString()).ToArray()),
                                         Data = c.Min(x=>x.SubjectCode),
                                         Name = c.Key,
                                     }).OrderBy(c => c.Data).ToArray();
            }
            SetItemChecking(true);
        }

        

        private void groupShortSubjects_ItemChecking(object sender, ItemCheckingEventArgs e)
        {
            if (IsEnabled && _onSubjectsChecking != null)
            {
                INameEntity<string> item = groupProfilingSubjects.GetItem(e.Index) as INameEntity<string>;
                if (item == null) return;

                string[] codes = item.ID.Split('_');
                int[] subjectCodes = codes.Select(c => c.To<int>()).ToArray();
                CheckState state = (Convert.ToBoolean(e.OldValue) && !Convert.ToBoolean(e.NewValue)) ? CheckState.Unchecked : CheckState.Checked;

                if (!_onSubjectsChecking(state, subjectCodes))
                {
                    e.Cancel = true;
                    return;
                }
            }

            e.Cancel = !IsEnabled || IsLocked.AsBool();
            if (IsEnabled && IsLocked.AsBool())
                XtraMessageBox.Show(this, "Изменение заблокировано: " + IsLocked.GetDescription(), "Наличие блокировок");
            
        }

        

        public void SetItemChecking(bool checking)
        {
            if (checking)
                groupProfilingSubjects.ItemChecking += new ItemCheckingEventHandler(groupShortSubjects_ItemChecking);
            else
                groupProfilingSubjects.ItemChecking -= new ItemCheckingEventHandler(groupShortSubjects_ItemChecking);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public LockType IsLocked
        {
            get { return _IsLocked; }
            set { _IsLocked = value; }
        }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsEnabled
        {
            get { return _IsEnabled; }
            set { _IsEnabled = value; }
        }


        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public IEnumerable<int> SubjectsSelected
        {
            get
            {
                List<int> subjects = new List<int>();
                for (int i = 0; i < groupProfilingSubjects.CheckedItems.Count; i++)
                {
                    string isCheckedItemStr = groupProfilingSubjects.CheckedItems[i].ToString();
                    string[] codes = isCheckedItemStr.Split('_');
                    if (codes.Length > 0)
                    {
                        subjects.AddRange(codes.Select(c => c.To<int>()));
                    }
                }

                return subjects;
            }
            set
            {
                // The stored subjects are shown checked without asking OnSubjectsChecking: a
                // group is checked when one of its subject codes is among the given ones.
                var codes = new HashSet<int>(value ?? new int[0]);
                SetItemChecking(false);
                for (int i = 0; i < groupProfilingSubjects.ItemCount; i++)
                {
                    var item = groupProfilingSubjects.GetItem(i) as INameEntity<string>;
                    var itemCodes = item == null ? new int[0] : item.ID.Split('_').Select(c => c.To<int>()).ToArray();
                    groupProfilingSubjects.SetItemCheckState(i, itemCodes.Any(codes.Contains) ? CheckState.Checked : CheckState.Unchecked);
                }
                SetItemChecking(true);
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public SubjectsInfoControl Control
        {
            get { return this; }
        }


        void SetChecked(object state)
        {
            if (InvokeRequired)
                Invoke(new EventHandler((o, e) => SetItemChecking(false)));

            IEnumerable<int> isChecked = state as IEnumerable<int>;
            for (int i = 0; i < groupProfilingSubjects.ItemCount; i++)
            {
                CheckState ch_state = CheckState.Unchecked;
                if (isChecked != null)
                {
                    ch_state = isChecked.Contains(((DatSubjects)groupProfilingSubjects.GetItem(i)).SubjectCode) ? 
                        CheckState.Checked : CheckState.Unchecked;
                }
                EventHandler del = (a, b) => groupProfilingSubjects.SetItemCheckState(i, ch_state);
                if (InvokeRequired)
                    Invoke(del);
            }
            if (InvokeRequired)
                Invoke(new EventHandler((o, e) => SetItemChecking(true)));
        }
        #region Component Designer generated code
        /// <summary> 
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupProfilingSubjects = new DevExpress.XtraEditors.CheckedListBoxControl();
            ((System.ComponentModel.ISupportInitialize)(this.groupProfilingSubjects)).BeginInit();
            this.SuspendLayout();
            // 
            // groupProfilingSubjects
            // 
            this.groupProfilingSubjects.CheckOnClick = true;
            this.groupProfilingSubjects.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupProfilingSubjects.Location = new System.Drawing.Point(0, 0);
            this.groupProfilingSubjects.Name = "groupProfilingSubjects";
            this.groupProfilingSubjects.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.groupProfilingSubjects.Size = new System.Drawing.Size(587, 312);
            this.groupProfilingSubjects.TabIndex = 6;
            // 
            // ParticipantSubjectsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupProfilingSubjects);
            this.Name = "ParticipantSubjectsControl";
            this.Size = new System.Drawing.Size(587, 312);
            ((System.ComponentModel.ISupportInitialize)(this.groupProfilingSubjects)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
