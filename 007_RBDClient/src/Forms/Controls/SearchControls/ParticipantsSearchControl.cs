/*
 * Builds a participant search form from three fixed panels (searchOY, personalInfo and the
 * switcher) that sit above pnSearchContainer. The switcher's buttons add optional filter panels to
 * that container, and each panel removes itself through its OnClose event. Every add rebuilds the
 * container in one fixed type order and brings in the shared exam filter when a panel needs it.
 * Every remove drops that exam filter once no panel needs it. Only the panels in the container
 * decide what Template saves and what Search turns into SQL conditions. BindControl and the
 * Template setter both link the dependent panels to the single exam filter instance.
 */
namespace RBD.Client.Forms.Controls.SearchControls
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Forms;
    using Castle.ActiveRecord.Queries;
    using Common.Entity;
    using RBD.Common.Interfaces;
    using Domain;
    using DevExpress.XtraEditors;
    using TORNETOR.Client.Dto.Interfaces;
    using NHibernate.Transform;
    using QueryBuilder;
    using MVP;
    using ParticipantSearchItems;
    
    using Services;

    public class ParticipantsSearchControl : XtraUserControl, ISeachControlBase
    {
        private IContainer components;
        private ParticipantSearchOYControl searchOY;
        private ParticipantSearchPersonalControl personalInfo;
        private PanelControl panelContainer;
        /// <summary>
        /// The optional panels are created once with this control and reused. Closing one only
        /// takes it out of pnSearchContainer, and this class does not clear it then. ClearData or a
        /// Template assignment resets their values. The exam filter has no switcher button: it
        /// appears only together with other panels and is shared with them through their ExamFilter
        /// property.
        /// </summary>
        private ParticipantSearchExamFilter exam = new ParticipantSearchExamFilter();
        private ParticipantSearchPanelSwitcher switcher;
        private ParticipantSearchPlanningControl planning = new ParticipantSearchPlanningControl();
        private ParticipantSearchRegistrationControl registry = new ParticipantSearchRegistrationControl();
        private ParticipantSearchBlanksControl blanks = new ParticipantSearchBlanksControl();
        private ParticipantSearchAppealsControl appeals = new ParticipantSearchAppealsControl();
        private ParticipantSearchAnswersControl answers = new ParticipantSearchAnswersControl();
        private ParticipantSearchReExamControl reexam = new ParticipantSearchReExamControl();
        private ParticipantSearchOpusFilter opusFilter = new ParticipantSearchOpusFilter();
        private ParticipantSearchSpravkiControl spravki = new ParticipantSearchSpravkiControl();

        private PanelControl pnSearchContainer;
        /// <summary>
        /// Fixed order in which AddControl re-adds panels to pnSearchContainer. A panel type
        /// missing from this list would be dropped from the container on the next add.
        /// </summary>
        readonly List<Type> controlSorter = new List<Type>();

        public ParticipantsSearchControl()
        {
            InitializeComponent();
            controlSorter.Add(typeof(ParticipantSearchSpravkiControl));
            controlSorter.Add(typeof(ParticipantSearchReExamControl));
            controlSorter.Add(typeof(ParticipantSearchAnswersControl));
            controlSorter.Add(typeof(ParticipantSearchAppealsControl));
            controlSorter.Add(typeof(ParticipantSearchBlanksControl));
            controlSorter.Add(typeof(ParticipantSearchPlanningControl));
            controlSorter.Add(typeof(ParticipantSearchRegistrationControl));
            controlSorter.Add(typeof(ParticipantSearchExamFilter));
            controlSorter.Add(typeof(ParticipantSearchOpusFilter));


            switcher.OnRegistrationClick += switcher_OnRegistrationClick;
            switcher.OnPlanningClick += switcher_OnPlanningClick;
            switcher.OnBlankClick += switcher_OnBlankClick;
            switcher.OnAppealsClick += switcher_OnAppealsClick;
            switcher.OnAnswersClick += switcher_OnAnswersClick;
            switcher.OnReExamClick += switcher_OnReExamClick;
            switcher.OnOpusClick += switcher_OnOpusClick;
            switcher.OnSpravkiClick += switcher_OnSpravkiClick;
            // Dependent panels close through one shared handler. The certificates panel's OnClose
            // passes its concrete type, so it has its own handler with the same effect.
            registry.OnClose += registry_OnClose;
            planning.OnClose += registry_OnClose;
            blanks.OnClose += registry_OnClose;
            appeals.OnClose += registry_OnClose;
            answers.OnClose += registry_OnClose;
            reexam.OnClose += registry_OnClose;
            opusFilter.OnClose += registry_OnClose;
            spravki.OnClose += spravki_OnClose;
        }



        private void spravki_OnClose(ParticipantSearchSpravkiControl control)
        {
            RemoveControl(control);
        }

        private void switcher_OnSpravkiClick(object sender, EventArgs e)
        {
            AddControl<ParticipantSearchSpravkiControl>(spravki);
        }

        private void switcher_OnOpusClick(object sender, EventArgs e)
        {
            AddControl<ParticipantSearchOpusFilter>(opusFilter);
        }

        private void switcher_OnReExamClick(object sender, EventArgs e)
        {
            AddControl<ParticipantSearchReExamControl>(reexam);
        }

        private void switcher_OnAnswersClick(object sender, EventArgs e)
        {
            AddControl<ParticipantSearchAnswersControl>(answers);
        }

        private void switcher_OnAppealsClick(object sender, EventArgs e)
        {
            AddControl<ParticipantSearchAppealsControl>(appeals);
        }

        private void switcher_OnBlankClick(object sender, EventArgs e)
        {
            AddControl<ParticipantSearchBlanksControl>(blanks);
        }

        private void switcher_OnPlanningClick(object sender, EventArgs e)
        {
            AddControl<ParticipantSearchPlanningControl>(planning);
        }

        /// <summary>
        /// Removal goes by the runtime type of the control passed, not by the instance itself.
        /// </summary>
        private void registry_OnClose(ISearch control)
        {
            RemoveControl(control);
        }

        /// <summary>
        /// Opens a panel of type T unless one is already shown. T only drives the duplicate check,
        /// while the dictionary key is the runtime type of the passed control, so callers pass a
        /// matching pair. Every panel except re-exam and Opus also brings in the exam filter if it
        /// is absent. Example: with reexam shown, opening registry collects reexam, registry and
        /// exam. It then re-adds them following controlSorter as reexam, registry, exam, whatever
        /// order they were opened in.
        /// </summary>
        void AddControl<T>(Control type) where T : ISearch
        {
            Dictionary<Type, Control> order = new Dictionary<Type, Control>();
            foreach (Control control in pnSearchContainer.Controls)
            {
                // An early return leaves the container untouched and raises no height event.
                if (control is T)
                    return;
                // Keys stay unique because this method never lets two panels of one type into the
                // container.
                order.Add(control.GetType(), control as Control);
            }

            type.Dock = DockStyle.Top;
            order.Add(type.GetType(), type);

            if (!(type is ParticipantSearchReExamControl) && !(type is ParticipantSearchOpusFilter))
            {
                // Skipped when exam is already shown, because a second Dictionary.Add with its
                // type would throw.
                if (!order.ContainsKey(exam.GetType()))
                {
                    exam.Dock = DockStyle.Top;
                    order.Add(exam.GetType(), exam);
                }
            }
           
            // The container is emptied first so that the loop below can re-add everything in
            // controlSorter order.
            ClearSearchControls();

            foreach (Type controlType in controlSorter)
            {
                if (order.ContainsKey(controlType))
                {
                    pnSearchContainer.Controls.Add(order[controlType]);
                }
            }

            OnSearchPanelsWidthChage();
        }

        public event EventHandler SearchPanelsHeightChange;

        /// <summary>
        /// Raises SearchPanelsHeightChange so the host can re-read SearchPanelsHeight after panels
        /// are added or removed.
        /// </summary>
        void OnSearchPanelsWidthChage()
        {
            if (SearchPanelsHeightChange != null)
            {
                SearchPanelsHeightChange(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// Height needed to show the whole form: the fixed panels plus whatever filter panels are
        /// currently in the container. Closed panels count nothing.
        /// </summary>
        public int SearchPanelsHeight
        {
            get
            {
                return pnSearchContainer.Controls.Cast<Control>().Sum(control => control.Height)
                    + searchOY.Height
                    + personalInfo.Height
                    + switcher.Height;
            }
        }

        /// <summary>
        /// Tells Template and Search whether a panel is shown. Because it uses "is", a subclass of
        /// T also counts.
        /// </summary>
        private bool ContainsInContainer<T>()
        {
            foreach (Control control in pnSearchContainer.Controls)
            {
                if (control is T)
                    return true;
            }
            return false;
        }


        /// <summary>
        /// Removes only the first panel whose exact runtime type matches, then stops enumerating.
        /// </summary>
        private void TryRemoveControl(Type type)
        {
            foreach (Control control in pnSearchContainer.Controls)
            {
                if (control.GetType() == type)
                {
                    pnSearchContainer.Controls.Remove(control);
                    return;
                }
            }
        }

        /// <summary>
        /// After the panel goes, re-exam and Opus panels are left out of the count. If exactly one
        /// other panel remains, it is the exam filter, since AddControl always brings that filter
        /// along with such panels, and it is removed. Example: registry, exam and reexam are shown.
        /// Closing registry leaves 2 panels, 1 of them reexam, so 2 − 1 = 1 and exam goes, leaving
        /// only reexam.
        /// </summary>
        private void RemoveControl(ISearch control)
        {
            TryRemoveControl(control.GetType());

            var count = 0;
            foreach (var controlType in pnSearchContainer.Controls)
            {
                if (controlType is ParticipantSearchReExamControl) count++;
                if (controlType is ParticipantSearchOpusFilter) count++;
            }

            if(pnSearchContainer.Controls.Count - count == 1)
            {
                TryRemoveControl(typeof(ParticipantSearchExamFilter));
            }
            OnSearchPanelsWidthChage();
        }

        #region Switcher event
        private void switcher_OnRegistrationClick(object sender, EventArgs e)
        {
            AddControl<ParticipantSearchRegistrationControl>(registry);
        }
        #endregion Switcher event

        #region ISearchControlBase

        /// <summary>
        /// Resets every panel, including ones not currently shown, but does not change which panels
        /// are open.
        /// </summary>
        public void ClearData()
        {
            searchOY.ClearForm();
            personalInfo.ClearForm();
            planning.ClearForm();
            exam.ClearForm();
            blanks.ClearForm();
            appeals.ClearForm();
            answers.ClearForm();
            registry.ClearForm();
            reexam.ClearForm();
            opusFilter.ClearForm();
            spravki.ClearForm();
        }

        /// <summary>
        /// First points the six dependent panels at the one exam filter instance. It then calls
        /// Bind on the switcher, the fixed panels, the exam filter and the registry, planning,
        /// re-exam, Opus and certificates panels.
        /// </summary>
        public void BindControl()
        {
            registry.ExamFilter = exam;
            planning.ExamFilter = exam;
            blanks.ExamFilter = exam;
            appeals.ExamFilter = exam;
            answers.ExamFilter = exam;
            spravki.ExamFilter = exam;

            switcher.Bind();
            searchOY.Bind();
            personalInfo.Bind();
            exam.Bind();
            registry.Bind();
            planning.Bind();
            reexam.Bind();
            opusFilter.Bind();
            spravki.Bind();
        }

        /// <summary>
        /// Takes every optional panel out of the container, the exam filter included, without
        /// clearing their values.
        /// </summary>
        private void ClearSearchControls()
        {
            pnSearchContainer.Controls.Clear();
        }
        #endregion ISearchControlBase

        /// <summary>
        /// Получение\Установка шаблона поиска конкретного представления
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SearchTemplate Template
        {
            get
            {
                // Starts from a new template's Values and unions in the state of the fixed panels,
                // then of each panel currently shown. Union drops entries that compare equal. A
                // closed panel contributes nothing even if it still holds values.
                SearchTemplate item = new SearchTemplate();
                var templates = item.Values.Union(searchOY.TemplateState());
                templates = templates.Union(personalInfo.TemplateState());
                if (ContainsInContainer<ParticipantSearchExamFilter>())
                    templates = templates.Union(exam.TemplateState());
                if (ContainsInContainer<ParticipantSearchRegistrationControl>())
                    templates = templates.Union(registry.TemplateState());
                if (ContainsInContainer<ParticipantSearchPlanningControl>())
                    templates = templates.Union(planning.TemplateState());
                if (ContainsInContainer<ParticipantSearchBlanksControl>())
                    templates = templates.Union(blanks.TemplateState());
                if (ContainsInContainer<ParticipantSearchAppealsControl>())
                    templates = templates.Union(appeals.TemplateState());
                if (ContainsInContainer<ParticipantSearchAnswersControl>())
                    templates = templates.Union(answers.TemplateState());
                if (ContainsInContainer<ParticipantSearchReExamControl>())
                    templates = templates.Union(reexam.TemplateState());
                if (ContainsInContainer<ParticipantSearchOpusFilter>())
                    templates = templates.Union(opusFilter.TemplateState());                
                if (ContainsInContainer<ParticipantSearchSpravkiControl>())
                    templates = templates.Union(spravki.TemplateState());                

                item.Values = templates.ToArray();
                return item;
            }
            set
            {
                // Restores a saved search. The container is emptied, every panel, shown or not,
                // loads its part of the template, and only panels whose HasChange is true are
                // reopened through AddControl. AddControl also brings back the exam filter with a
                // dependent panel. If no panel reports a change, the container stays empty, exam
                // filter included.
                ClearSearchControls();

                searchOY.SetState(value);
                personalInfo.SetState(value);
                exam.SetState(value);
                
                // The ExamFilter links are set again here, after exam.SetState and before the
                // dependent panels call SetState.
                registry.ExamFilter = exam;
                planning.ExamFilter = exam;
                blanks.ExamFilter = exam;
                appeals.ExamFilter = exam;
                answers.ExamFilter = exam;
                spravki.ExamFilter = exam;

                registry.SetState(value);
                planning.SetState(value);
                blanks.SetState(value);
                appeals.SetState(value);
                answers.SetState(value);
                reexam.SetState(value);
                opusFilter.SetState(value);
                spravki.SetState(value);

                // Each AddControl call rebuilds the container, so the final stacking follows
                // controlSorter, not the order of these checks.
                if (registry.HasChange)
                    AddControl<ParticipantSearchRegistrationControl>(registry);

                if (planning.HasChange)
                    AddControl<ParticipantSearchPlanningControl>(planning);

                if (opusFilter.HasChange)
                    AddControl <ParticipantSearchOpusFilter>(opusFilter);

                // Certificates are reopened from a template only when Modules.IsRennefenGia9 is set.
                // Otherwise their state is loaded but stays hidden.
                if (Modules.IsRennefenGia9)
                {
                    if (spravki.HasChange)
                        AddControl<ParticipantSearchSpravkiControl>(spravki);
                }

                // Answer sheets, appeals, answers and re-exams are reopened from a template only
                // when Key.IsValnoren is set.
                if (Key.IsValnoren)
                {
                    if (blanks.HasChange)
                        AddControl<ParticipantSearchBlanksControl>(blanks);

                    if (appeals.HasChange)
                        AddControl<ParticipantSearchAppealsControl>(appeals);

                    if (answers.HasChange)
                        AddControl<ParticipantSearchAnswersControl>(answers);

                    if (reexam.HasChange)
                        AddControl<ParticipantSearchReExamControl>(reexam);
                }
            }
        }

        /// <summary>
        /// Типы удаления участников, отображаемые в форме поиска
        /// </summary>
        public int[] ShowParticipantDeleteTypes
        {
            set { personalInfo.ParticipantDeleteTypes = value; }
            get { return personalInfo.ParticipantDeleteTypes; }
        }

        /// <summary>
        /// Resolved from the container on every access; nothing is cached here.
        /// </summary>
        protected static IConfigService ConfigService
        {
            get { return WinsdorContainer.GetContainer.Resolve<IConfigService>(); }
        }

        /// <summary>
        /// Построение запроса
        /// </summary>
        public void Search(TreeParams participantView)
        {
            // The builder gets the alias "p", and the SQL query starts with empty text. Each
            // BuildQuery call below lets a panel add its conditions to the builder. The fixed
            // panels always contribute, the others only when shown, and the exam filter is applied
            // last.
            QueryBuilderParticiant builderParticiant = new QueryBuilderParticiant("p");
            SimpleQuery<Common.Entity.Tuple<Guid, string, string, string, int>> query =
                new SimpleQuery<Common.Entity.Tuple<Guid, string, string, string, int>>(typeof (RbdParticipants), QueryLanguage.Sql, "");

            builderParticiant.BuildQuery(query, searchOY);
            builderParticiant.BuildQuery(query, personalInfo);

            if (ContainsInContainer<ParticipantSearchRegistrationControl>())
                builderParticiant.BuildQuery(query, registry);

            if (ContainsInContainer<ParticipantSearchPlanningControl>())
                builderParticiant.BuildQuery(query, planning);

            if (ContainsInContainer<ParticipantSearchBlanksControl>())
                builderParticiant.BuildQuery(query, blanks);

            if (ContainsInContainer<ParticipantSearchAppealsControl>())
                builderParticiant.BuildQuery(query, appeals);

            if (ContainsInContainer<ParticipantSearchAnswersControl>())
                builderParticiant.BuildQuery(query, answers);

            if (ContainsInContainer<ParticipantSearchReExamControl>())
                builderParticiant.BuildQuery(query, reexam);

            if (ContainsInContainer<ParticipantSearchOpusFilter>())
                builderParticiant.BuildQuery(query, opusFilter);

            if (ContainsInContainer<ParticipantSearchSpravkiControl>())
                builderParticiant.BuildQuery(query, spravki);

            if (ContainsInContainer<ParticipantSearchExamFilter>())
                builderParticiant.BuildQuery(query, exam);

            // Each limit from participantView is appended with a named placeholder. The matching
            // SetParameter below uses the same HasValue check, so a parameter is set only when its
            // placeholder was appended.
            if (participantView.OYNumber.HasValue)
            {
                builderParticiant.Params.Append(" baseSchool.SchoolID=:baseOy and ");
            }

            if (participantView.MOYONumber.HasValue)
            {
                builderParticiant.Params.Append(" g.GovernmentID=:baseMoyo and ");
            }

            // The builder's text becomes the SQL only after every condition has been appended.
            query.Query = builderParticiant.ToString();

            if (participantView.OYNumber.HasValue)
            {
                query.SetParameter("baseOy", participantView.OYNumber);
            }

            if (participantView.MOYONumber.HasValue)
            {
                query.SetParameter("baseMoyo", participantView.MOYONumber);
            }
            // NHibernate's AliasToBean fills each result object by matching column aliases to
            // property names of the tuple type.
            query.SetResultTransformer(Transformers.AliasToBean(typeof(Common.Entity.Tuple<Guid, string, string, string, int, int>)));
            // The query is not run here; it is handed to the view's executor.
            participantView.Executor.Query = query;
        }

        /// <summary>
        /// Проверка условий фильтра регистрации
        /// </summary>
        public bool Check()
        {
            // Only the registration panel is checked, whether or not it is currently shown.
            return registry.Check();
        }

        /// <summary>
        /// Protected properties
        /// </summary>
        protected IKeyCode Key
        {
            // Resolved on every access. The Template setter reads IsValnoren from it to decide
            // whether to reopen answer sheets, appeals, answers and re-exams.
            get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Область кода, автоматически создаваемая конструктором компонентов

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.personalInfo = new ParticipantSearchPersonalControl();
            this.searchOY = new ParticipantSearchOYControl();
            this.panelContainer = new PanelControl();
            this.pnSearchContainer = new PanelControl();
            this.switcher = new ParticipantSearchPanelSwitcher();
            ((System.ComponentModel.ISupportInitialize)(this.panelContainer)).BeginInit();
            this.panelContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnSearchContainer)).BeginInit();
            this.SuspendLayout();
            // 
            // personalInfo
            // 
            this.personalInfo.Dock = DockStyle.Top;
            this.personalInfo.Location = new System.Drawing.Point(0, 63);
            this.personalInfo.Name = "personalInfo";
            this.personalInfo.Size = new System.Drawing.Size(1010, 156);
            this.personalInfo.TabIndex = 3;
            // 
            // searchOY
            // 
            this.searchOY.Dock = DockStyle.Top;
            this.searchOY.Location = new System.Drawing.Point(0, 0);
            this.searchOY.Name = "searchOY";
            this.searchOY.Size = new System.Drawing.Size(1010, 63);
            this.searchOY.TabIndex = 0;
            // 
            // panelContainer
            // 
            this.panelContainer.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelContainer.Controls.Add(this.pnSearchContainer);
            this.panelContainer.Controls.Add(this.switcher);
            this.panelContainer.Controls.Add(this.personalInfo);
            this.panelContainer.Controls.Add(this.searchOY);
            this.panelContainer.Dock = DockStyle.Fill;
            this.panelContainer.Location = new System.Drawing.Point(0, 0);
            this.panelContainer.Name = "panelContainer";
            this.panelContainer.Size = new System.Drawing.Size(1010, 730);
            this.panelContainer.TabIndex = 10;
            // 
            // pnSearchContainer
            // 
            this.pnSearchContainer.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnSearchContainer.Dock = DockStyle.Fill;
            this.pnSearchContainer.Location = new System.Drawing.Point(0, 233);
            this.pnSearchContainer.Name = "pnSearchContainer";
            this.pnSearchContainer.Size = new System.Drawing.Size(1020, 467);
            this.pnSearchContainer.TabIndex = 10;
            // 
            // switcher
            // 
            this.switcher.Dock = DockStyle.Top;
            this.switcher.Location = new System.Drawing.Point(0, 189);
            this.switcher.Name = "switcher";
            this.switcher.Size = new System.Drawing.Size(1010, 44);
            this.switcher.TabIndex = 9;
            // 
            // ParticipantsSearchControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.Controls.Add(this.panelContainer);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Name = "ParticipantsSearchControl";
            this.Size = new System.Drawing.Size(1050, 730);
            ((System.ComponentModel.ISupportInitialize)(this.panelContainer)).EndInit();
            this.panelContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnSearchContainer)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion Область кода, автоматически создаваемая конструктором компонентов

    }
}
