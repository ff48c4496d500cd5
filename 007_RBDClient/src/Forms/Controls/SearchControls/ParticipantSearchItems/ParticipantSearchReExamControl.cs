/*
 * Builds the SQL join fragments, a WHERE fragment and named parameter values for the re-exam part
 * of a participant search, from the settings of a small DevExpress panel. Joins must be read
 * before Params on each search, because Joins replaces ParamsValue with a new dictionary and
 * Params adds its date and mark parameters into that dictionary. The control has two exclusive
 * modes. When either single-fail checkbox is ticked, Joins emits one aggregated join and Params
 * adds nothing. Otherwise the Russian and mathematics selectors, narrowed by wave and exam type,
 * produce per-subject joins, conditions and parameters.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using RBD.Client.Domain;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Common.Enums;
using RBD.Client.Common;
using RBD.Client.Forms.Controls.SearchControls.MVP;

namespace RBD.Client.Forms.Controls.SearchControls.ParticipantSearchItems
{
    public class ParticipantSearchReExamControl : XtraUserControl, ISearch, ISearchContainer<ParticipantSearchReExamControl>
    {
        /// <summary>
        /// Each math mark row is kept whether it passes or not. The group passes when the highest
        /// Mark5 is at most :reMathVal. With :reMathVal=2: marks 2 and 2 pass, marks 2 and 3 do
        /// not, and a single mark 3 does not.
        /// </summary>
        const string MathematicsNot = @" join 
                                (select ht.ParticipantFK as ParticipantID
                                            from res_HumanTests ht
                                            join res_Marks m ON m.HumanTestID = ht.HumanTestID AND m.REGION = ht.REGION
                                            where 
	                                            ht.ExamDate in (:emathdate)
	                                            and ht.SubjectCode in ({0})	                                                                                            
                                            GROUP BY   ht.ParticipantFK
                                            HAVING MAX(m.Mark5) <= :reMathVal 
                                ) hremath ON hremath.ParticipantID = p.ParticipantID   ";
        /// <summary>
        /// Keeps, for each mark row above :reMathVal in the selected math exams, a joined row for
        /// its participant. With :reMathVal=2, a participant with marks 2 and 3 qualifies through
        /// the 3.
        /// </summary>
        const string MathematicsYes = @" join 
                                (select ht.ParticipantFK  AS ParticipantID
                                            from res_HumanTests ht
                                            join res_Marks m ON m.HumanTestID = ht.HumanTestID AND m.REGION = ht.REGION
                                            where 
	                                            ht.ExamDate in (:emathdate)
	                                            and ht.SubjectCode in ({0})
	                                            and m.Mark5 > :reMathVal
                                ) hremath ON hremath.ParticipantID = p.ParticipantID   ";

        /// <summary>
        /// Selects participants whose weighted mark sum over subjects 1, 2 and 22 is in the {1}
        /// list. Each Mark5 is multiplied by 1, 10 or 100 by subject, so with one row per subject
        /// the units, tens and hundreds digits hold the marks of subjects 1, 2 and 22. Marks 2, 5
        /// and 5 give 2 + 50 + 500 = 552. Rows are limited to ProcessCondition 6 and to exams with
        /// WaveCode 2 and ExamType 0.
        /// </summary>
        private const string TornetorLoosersQuery = @"join
        ( SELECT    res_HumanTests.ParticipantFK  AS ParticipantID                          
                                              FROM      res_HumanTests
                                              INNER JOIN res_Marks res_Marks_main 
                                                    ON ( res_Marks_main.REGION = res_HumanTests.REGION AND res_Marks_main.HumanTestID = res_HumanTests.HumanTestID)
                                              INNER JOIN dat_Exams e 
													ON ( res_HumanTests.ExamDate = e.ExamDate 
														AND res_HumanTests.SubjectCode = e.SubjectCode )							                                              
                                              WHERE      res_HumanTests.SubjectCode IN ({0})
                                                          AND res_HumanTests.ProcessCondition = 6                                                          
                                                            AND e.WaveCode = 2
															AND e.ExamType = 0
                                   GROUP BY res_HumanTests.ParticipantFK
                                            
                                   HAVING   sum(res_Marks_main.Mark5*
                                            (CASE 
                                                WHEN res_HumanTests.SubjectCode = 1 THEN 1
                                                WHEN res_HumanTests.SubjectCode = 2 THEN 10
                                                WHEN res_HumanTests.SubjectCode = 22 THEN 100
                                            END )
                                        ) in  ({1}) 
        ) loosersParticipants on loosersParticipants.ParticipantID = p.ParticipantID ";

        private PanelControl panelControl1;
        private PanelControl panelControl2;
        private Label label7;
        private LabelControl labelControl4;
        private LookUpEdit tb_rus;
        private LabelControl labelControl8;
        private PanelControl panelControl3;
        private SimpleButton bt_Close;
        private CheckedComboBoxEdit cb_Wave;
        private ComboBoxEdit cb_ExamType;
        private LabelControl labelControl10;
        private LookUpEdit tb_math;
        private LabelControl labelControl1;
        private CheckEdit cb_tornetorMath;
        private CheckEdit cb_tornetorRus;
        private IContainer components = null;

        public ParticipantSearchReExamControl()
        {
            InitializeComponent();
            new ToolTipHelper(this);
            // The triplet enum list feeds both lookups, which show Description and store Value.
            var en = typeof(ParticipantSearchTriplet).ToEnumList();
            tb_rus.Bind(en, "Value", "Description");
            tb_math.Bind(en, "Value", "Description");
            // Russian starts at Yes and mathematics at No, which differ from the Wait defaults
            // named in the attributes on Russ and Math.
            tb_rus.EditValue = ParticipantSearchTriplet.Yes;
            tb_math.EditValue = ParticipantSearchTriplet.No;
        }

        public void Bind()
        {
            // Loads every wave entity into the wave checklist, whose checked items WaveCodeReExam
            // reads and writes.
            var waves = DatWaves.FindNameEntityAll();
            cb_Wave.Bind(waves);
        }

        [DefaultValueControl(ParticipantSearchTriplet.Wait)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ParticipantSearchTriplet Russ
        {
            // EditValue is cast straight to the enum, so the lookup must hold a value. The setter
            // stores the int form, which this cast reads back.
            get { return (ParticipantSearchTriplet)tb_rus.EditValue; }
            set { tb_rus.EditValue = (int)value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValueControl(ParticipantSearchTriplet.Wait)]
        public ParticipantSearchTriplet Math
        {
            // Same conversion as Russ, on the mathematics lookup.
            get { return (ParticipantSearchTriplet)tb_math.EditValue; }
            set { tb_math.EditValue = (int)value; }
        }

        [DefaultValueControl(null)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int? ExamTypeReExam
        {
            get
            {
                // Index 0 is the blank item and means no filter (null). Later items shift down by
                // one, so index 1 gives 0 and index 2 gives 1.
                return cb_ExamType.SelectedIndex > 0 ? cb_ExamType.SelectedIndex - 1 : (int?)null;
            }
            set
            {
                // Inverse of the getter: null selects the blank item, and value 1 selects index 2.
                if (value == null)
                    cb_ExamType.SelectedIndex = 0;
                else
                    cb_ExamType.SelectedIndex = value.Value + 1;
            }
        }

        [DefaultValueControl(new int[] { })]
        public int[] WaveCodeReExam
        {
            // An empty array means Params applies no wave filter.
            get { return cb_Wave.GetCobmoSelected(); }
            set { cb_Wave.SetCobmoSelected(value); }
        }

        /// <summary>
        /// Только один двойка по МАТЕМАТИКЕ в основные дни
        /// </summary> 
        [DefaultValueControl(false)]
        public bool TornetorMath
        {
            // Ticking this box switches Joins to the aggregated mark query with the 225, 205, 25
            // list, and the shared CheckedChanged handler clears TornetorRus.
            get { return cb_tornetorMath.Checked; }
            set { cb_tornetorMath.Checked = value; }
        }

        /// <summary>
        /// Только один двойка по РУССКОМУ ЯЗЫКУ в основные дни
        /// </summary>
        [DefaultValueControl(false)]
        public bool TornetorRus
        {
            // Takes priority in Joins: when set, the 552, 522, 252, 502, 52 list is used even if
            // TornetorMath is also set.
            get { return cb_tornetorRus.Checked; }
            set { cb_tornetorRus.Checked = value; }
        }

        public bool HasChange
        {
            get { return !this.IsDefaultState(); }
        }

        public void ClearForm()
        {
            this.SetDefaultState();
        }

        public string Joins
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                // A fresh dictionary is created on every read, and Params adds into it afterwards,
                // so this getter must run first.
                ParamsValue = new Dictionary<string, object>();
                // The Russian and math selectors apply only when neither single-fail box is
                // ticked.
                if (!TornetorMath && !TornetorRus)
                {
                    // Wait leaves Russian unfiltered. Any other value joins the Russian exam rows
                    // and marks, whose threshold Params sets through mrus.
                    if (Russ != ParticipantSearchTriplet.Wait)
                    {
                        sb.Append(@" JOIN res_HumanTests hrerus ON hrerus.ParticipantFK = p.ParticipantID 
                                    AND hrerus.SubjectCode = 1
                                    AND hrerus.ExamDate IN (:erusdate)
                                    and hrerus.ProcessCondition = 6
                                    JOIN res_Marks mrus ON mrus.HumanTestID = hrerus.HumanTestID AND mrus.REGION = hrerus.REGION ");
                    }
                    // Subject codes 2 and 22 are both treated as mathematics, matching the
                    // dateMath filter in Params.
                    if (Math == ParticipantSearchTriplet.No)
                    {
                        // :reMathVal=2 sets the highest allowed mark; the template does not use
                        // {1} (see MathematicsNot).
                        sb.Append(string.Format(MathematicsNot, "2, 22", 2));
                    }
                    else if (Math == ParticipantSearchTriplet.Yes)
                    {
                        sb.Append(string.Format(MathematicsYes, "2, 22"));
                    }
                }
                else
                {
                    // Single-fail mode: the subject list fills {0} and the sum list fills {1}.
                    var subjects = new[] { 1, 2, 22 };
                    string arrSubjs = string.Join(",", subjects.Select(x => x.ToString()).ToArray());
                    // With one row per subject, 252 = 2*100 + 5*10 + 2*1, meaning subject 22 mark
                    // 2, subject 2 mark 5 and subject 1 mark 2. In 52 there is no subject 22 row,
                    // so its hundreds digit is 0.
                    var arrMarks = TornetorRus ? new[] { 552, 522, 252, 502, 52 } : new[] { 225, 205, 25 };
                    sb.Append(string.Format(TornetorLoosersQuery, arrSubjs, string.Join(",", (arrMarks.Select(x => x.ToString()).ToArray()))));
                }
                return sb.ToString();
            }
        }

        public string Params
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                // Single-fail mode adds no WHERE text and no parameters.
                if (!TornetorMath && !TornetorRus)
                {
                    // The sequences stay lazy until Any or Select runs below, so the wave and type
                    // filters added next are included.
                    var daterus = DatExams.FindAll().Where(x => x.SubjectCode.SubjectCode == 1);
                    var dateMath = DatExams.FindAll().Where(x => x.SubjectCode.SubjectCode == 2 || x.SubjectCode.SubjectCode == 22);
                    if (WaveCodeReExam.Length > 0)
                    {
                        daterus = daterus.Where(x => WaveCodeReExam.Contains(x.WaveCode));
                        dateMath = dateMath.Where(x => WaveCodeReExam.Contains(x.WaveCode));
                    }
                    // A null ExamTypeReExam, from the blank item, keeps exams of every type.
                    if (ExamTypeReExam != null)
                    {
                        daterus = daterus.Where(x => (int)x.ExamType == ExamTypeReExam.Value);
                        dateMath = dateMath.Where(x => (int)x.ExamType == ExamTypeReExam.Value);
                    }
                    // When no exam matches the filters, a single fixed date is bound instead, so
                    // the IN list still has one element.
                    if (Math != ParticipantSearchTriplet.Wait)
                    {
                        ParamsValue.Add("emathdate", dateMath.Any() ? dateMath.Select(x => x.ExamDate).Distinct().ToArray() : new[] { "2000.01.01" });
                    }
                    // Both math templates compare against :reMathVal, so it is added whenever
                    // Joins appended one of them.
                    if (Math != ParticipantSearchTriplet.Wait)
                    {
                        ParamsValue.Add("reMathVal", 2);
                    }
                    if (Russ != ParticipantSearchTriplet.Wait)
                    {
                        ParamsValue.Add("erusdate", daterus.Any() ? daterus.Select(x => x.ExamDate).Distinct().ToArray() : new[] { "2000.01.01" });
                        // Yes keeps Russian marks above 2 and No keeps marks of 2 or below. Wait
                        // is excluded by the enclosing check.
                        var op = Russ == ParticipantSearchTriplet.Yes ? ">" : Russ == ParticipantSearchTriplet.No ? "<=" : "";
                        // The fragment ends with "and " for the caller to continue. With Russ = No
                        // it reads " mrus.Mark5 <= :rMark5 and ".
                        sb.AppendFormat(" mrus.Mark5 {0} :rMark5 and ", op);
                        ParamsValue.Add("rMark5", 2);
                    }
                }
                return sb.ToString();
            }
        }

        /// <summary>
        /// Null until Joins is first read.
        /// </summary>
        public IDictionary<string, object> ParamsValue { get; private set; }

        /// <summary>
        /// Draws a black line one pixel above the bottom edge, using this control's position and
        /// size rather than the panel's.
        /// </summary>
        private void panelControl1_Paint(object sender, PaintEventArgs e)
        {
            Pen pen = new Pen(System.Drawing.Color.Black);
            e.Graphics.DrawLine(pen, this.Location.X, this.Size.Height - 1, this.Location.X + this.Size.Width, this.Size.Height - 1);
        }
        /// <summary>
        /// Casts the lookup's EditValue to SearchEqualType, so the lookup must hold a value of that
        /// type.
        /// </summary>
        public SearchEqualType OperatorType(LookUpEdit control)
        {
            return (SearchEqualType)control.EditValue;
        }

        /// <summary>
        /// Raises OnClose with this control when it has subscribers.
        /// </summary>
        private void bt_Close_Click(object sender, EventArgs e)
        {
            if (OnClose != null)
                OnClose(this);
        }

        public ParticipantSearchExamFilter ExamFilter
        {
            get; set;
        }

        public event Action<ParticipantSearchReExamControl> OnClose;

        /// <summary>
        /// Shared by both single-fail checkboxes. While either is ticked, the wave, exam type and
        /// both threshold inputs are disabled, since Joins and Params ignore them in that mode.
        /// </summary>
        private void cb_tornetorMath_CheckedChanged(object sender, EventArgs e)
        {
            cb_Wave.Enabled
                = cb_ExamType.Enabled
                = tb_rus.Enabled
                = tb_math.Enabled
                = !cb_tornetorMath.Checked && !cb_tornetorRus.Checked;

            // Ticking one box unchecks the other. That change raises this handler again for the
            // other box, which recomputes Enabled from both states.
            var control = sender as CheckEdit;
            if (control.Name == "cb_tornetorMath" && control.Checked)
            {
                cb_tornetorRus.Checked = false;
            }
            if (control.Name == "cb_tornetorRus" && control.Checked)
            {
                cb_tornetorMath.Checked = false;
            }

        }

        /// <summary>
        /// Disposes designer-created components, then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Both checkboxes call cb_tornetorMath_CheckedChanged, and cb_ExamType
        /// starts with a blank item that ExamTypeReExam maps to null.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelControl1 = new PanelControl();
            this.cb_tornetorMath = new CheckEdit();
            this.cb_tornetorRus = new CheckEdit();
            this.tb_math = new LookUpEdit();
            this.labelControl1 = new LabelControl();
            this.cb_ExamType = new ComboBoxEdit();
            this.labelControl10 = new LabelControl();
            this.cb_Wave = new CheckedComboBoxEdit();
            this.panelControl3 = new PanelControl();
            this.bt_Close = new SimpleButton();
            this.tb_rus = new LookUpEdit();
            this.labelControl8 = new LabelControl();
            this.labelControl4 = new LabelControl();
            this.panelControl2 = new PanelControl();
            this.label7 = new Label();
            ((ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((ISupportInitialize)(this.cb_tornetorMath.Properties)).BeginInit();
            ((ISupportInitialize)(this.cb_tornetorRus.Properties)).BeginInit();
            ((ISupportInitialize)(this.tb_math.Properties)).BeginInit();
            ((ISupportInitialize)(this.cb_ExamType.Properties)).BeginInit();
            ((ISupportInitialize)(this.cb_Wave.Properties)).BeginInit();
            ((ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((ISupportInitialize)(this.tb_rus.Properties)).BeginInit();
            ((ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.cb_tornetorMath);
            this.panelControl1.Controls.Add(this.cb_tornetorRus);
            this.panelControl1.Controls.Add(this.tb_math);
            this.panelControl1.Controls.Add(this.labelControl1);
            this.panelControl1.Controls.Add(this.cb_ExamType);
            this.panelControl1.Controls.Add(this.labelControl10);
            this.panelControl1.Controls.Add(this.cb_Wave);
            this.panelControl1.Controls.Add(this.panelControl3);
            this.panelControl1.Controls.Add(this.tb_rus);
            this.panelControl1.Controls.Add(this.labelControl8);
            this.panelControl1.Controls.Add(this.labelControl4);
            this.panelControl1.Dock = DockStyle.Fill;
            this.panelControl1.Location = new Point(100, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new Size(944, 73);
            this.panelControl1.TabIndex = 0;
            this.panelControl1.Paint += new PaintEventHandler(this.panelControl1_Paint);
            // 
            // cb_tornetorMath
            // 
            this.cb_tornetorMath.Location = new Point(67, 50);
            this.cb_tornetorMath.Name = "cb_tornetorMath";
            this.cb_tornetorMath.Properties.Caption = "Одна двойка по МАТЕМАТИКЕ в основные дни";
            this.cb_tornetorMath.Size = new Size(259, 19);
            this.cb_tornetorMath.TabIndex = 62;
            this.cb_tornetorMath.CheckedChanged += new EventHandler(this.cb_tornetorMath_CheckedChanged);
            // 
            // cb_tornetorRus
            // 
            this.cb_tornetorRus.AllowHtmlTextInToolTip = DefaultBoolean.True;
            this.cb_tornetorRus.Location = new Point(67, 31);
            this.cb_tornetorRus.Name = "cb_tornetorRus";
            this.cb_tornetorRus.Properties.Caption = "Одна двойка по РУССКОМУ ЯЗЫКУ в основные дни";
            this.cb_tornetorRus.Size = new Size(330, 19);
            this.cb_tornetorRus.TabIndex = 62;
            this.cb_tornetorRus.CheckedChanged += new EventHandler(this.cb_tornetorMath_CheckedChanged);
            // 
            // tb_math
            // 
            this.tb_math.Location = new Point(686, 7);
            this.tb_math.Name = "tb_math";
            this.tb_math.Properties.AllowNullInput = DefaultBoolean.False;
            this.tb_math.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            this.tb_math.Properties.DropDownRows = 3;
            this.tb_math.Properties.NullText = "";
            this.tb_math.Properties.ShowHeader = false;
            this.tb_math.Size = new Size(45, 20);
            this.tb_math.TabIndex = 60;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Options.UseTextOptions = true;
            this.labelControl1.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            this.labelControl1.Location = new Point(543, 3);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new Size(137, 26);
            this.labelControl1.TabIndex = 61;
            this.labelControl1.Text = "Минимальный порог\r\nпо математике преодолен:";
            // 
            // cb_ExamType
            // 
            this.cb_ExamType.Location = new Point(214, 7);
            this.cb_ExamType.Name = "cb_ExamType";
            this.cb_ExamType.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            this.cb_ExamType.Properties.Items.AddRange(new object[] {
                "",
                "Основная",
                "Резервная"});
            this.cb_ExamType.Size = new Size(144, 20);
            this.cb_ExamType.TabIndex = 58;
            // 
            // labelControl10
            // 
            this.labelControl10.Location = new Point(178, 9);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new Size(30, 13);
            this.labelControl10.TabIndex = 59;
            this.labelControl10.Text = "Дата:";
            // 
            // cb_Wave
            // 
            this.cb_Wave.Location = new Point(67, 7);
            this.cb_Wave.Name = "cb_Wave";
            this.cb_Wave.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            this.cb_Wave.Properties.DropDownRows = 5;
            this.cb_Wave.Properties.SelectAllItemCaption = "Выбрать все";
            this.cb_Wave.Properties.ShowButtons = false;
            this.cb_Wave.Size = new Size(105, 20);
            this.cb_Wave.TabIndex = 57;
            // 
            // panelControl3
            // 
            this.panelControl3.BorderStyle = BorderStyles.NoBorder;
            this.panelControl3.Controls.Add(this.bt_Close);
            this.panelControl3.Dock = DockStyle.Right;
            this.panelControl3.Location = new Point(924, 0);
            this.panelControl3.Name = "panelControl3";
            this.panelControl3.Size = new Size(20, 73);
            this.panelControl3.TabIndex = 56;
            // 
            // bt_Close
            // 
            this.bt_Close.ButtonStyle = BorderStyles.Office2003;
            this.bt_Close.Dock = DockStyle.Top;
            this.bt_Close.Image = global::RBD.Client.Properties.Resources.stop;
            this.bt_Close.ImageLocation = ImageLocation.MiddleCenter;
            this.bt_Close.Location = new Point(0, 0);
            this.bt_Close.Name = "bt_Close";
            this.bt_Close.Size = new Size(20, 23);
            this.bt_Close.TabIndex = 22;
            this.bt_Close.Click += new EventHandler(this.bt_Close_Click);
            // 
            // tb_rus
            // 
            this.tb_rus.Location = new Point(493, 7);
            this.tb_rus.Name = "tb_rus";
            this.tb_rus.Properties.AllowNullInput = DefaultBoolean.False;
            this.tb_rus.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            this.tb_rus.Properties.DropDownRows = 2;
            this.tb_rus.Properties.NullText = "";
            this.tb_rus.Properties.ShowHeader = false;
            this.tb_rus.Size = new Size(45, 20);
            this.tb_rus.TabIndex = 53;
            // 
            // labelControl8
            // 
            this.labelControl8.Appearance.Options.UseTextOptions = true;
            this.labelControl8.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            this.labelControl8.Location = new Point(364, 3);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new Size(123, 26);
            this.labelControl8.TabIndex = 55;
            this.labelControl8.Text = "Минимальный порог\r\nпо русскому преодолен:";
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Options.UseTextOptions = true;
            this.labelControl4.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            this.labelControl4.Location = new Point(32, 10);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new Size(29, 13);
            this.labelControl4.TabIndex = 37;
            this.labelControl4.Text = "Этап:";
            // 
            // panelControl2
            // 
            this.panelControl2.BorderStyle = BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.label7);
            this.panelControl2.Dock = DockStyle.Left;
            this.panelControl2.Location = new Point(0, 0);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new Size(100, 73);
            this.panelControl2.TabIndex = 1;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Dock = DockStyle.Left;
            this.label7.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new Point(0, 0);
            this.label7.Name = "label7";
            this.label7.Padding = new Padding(0, 25, 0, 0);
            this.label7.Size = new Size(71, 38);
            this.label7.TabIndex = 65;
            this.label7.Text = "Пересдачи";
            // 
            // ParticipantSearchReExamControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panelControl2);
            this.Name = "ParticipantSearchReExamControl";
            this.Size = new Size(1044, 73);
            ((ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((ISupportInitialize)(this.cb_tornetorMath.Properties)).EndInit();
            ((ISupportInitialize)(this.cb_tornetorRus.Properties)).EndInit();
            ((ISupportInitialize)(this.tb_math.Properties)).EndInit();
            ((ISupportInitialize)(this.cb_ExamType.Properties)).EndInit();
            ((ISupportInitialize)(this.cb_Wave.Properties)).EndInit();
            ((ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            ((ISupportInitialize)(this.tb_rus.Properties)).EndInit();
            ((ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.panelControl2.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
