/*
 * Lets the user pick one duplicate-search criterion and two loose-matching options, then builds
 * the matching duplicate query for participants, workers or experts and hands it to the caller's
 * view. Each Show* method stores the view, sets the title, binds Executor to the right query
 * builder and opens the dialog modally. The radio group and check boxes keep the flag properties
 * in step with the controls. Pressing Enter or the Show button runs Executor, sets DialogResult to
 * OK and closes, so a Show* call must come first.
 */
using System;
using System.Windows.Forms;
using Castle.ActiveRecord.Queries;
using RBD.Client.Common.Entity;
using DevExpress.XtraEditors;
using RBD.Client.Forms.FormCommon;

namespace RBD.Client.Forms.Controls.SearchControls
{
    // расширенный диалог поиска дублей
    public partial class DublicationExDialog : RbdForm
    {
        /// <summary>
        /// Set by each Show* method; the built query is written to its Executor.
        /// </summary>
        private TreeParams _view;

        #region Дополнительные фильтры

        /// <summary>
        /// The radio handler sets these so at most one is true at a time; it never touches FIOCode,
        /// which changes only when set from outside.
        /// </summary>
        public bool FIODoc { get; set; }
        public bool TypeDoc { get; set; }

        // Секретный филтьтр
        public bool FIOCode { get; set; }

        public bool FIOBirthDay { get; set; }

        // Справочные фильтры
        public bool WithoutWhiteSpaces { get; set; }

        public bool CharMerge { get; set; } // е,ё
        

        #endregion

        #region Менеджер выполнения запроса

        // Обработчик выполнения запроса дублей
        private event EventHandler Executor;


        // Выполнение запроса дублей участников
        private void ParticipantExecute()
        {
            // Later ifs overwrite earlier ones, so if several flags are true the last wins
            // (FIOBirthDay, then FIOCode, then TypeDoc, then FIODoc). If none is true, Query stays
            // null. The document-type query takes no loose-matching options.
            SimpleQuery<RBD.Client.Common.Entity.Tuple<Guid, string, string, string,int>> Query = null;
            if (FIODoc) Query = ParticipantQueryDublication.GetFIODocDublication(_view, WithoutWhiteSpaces,CharMerge);
            if (TypeDoc) Query = ParticipantQueryDublication.GetDocDublication(_view);
            if (FIOCode) Query = ParticipantQueryDublication.GetFIOCodeDublication(_view, WithoutWhiteSpaces, CharMerge);
            if (FIOBirthDay) Query = ParticipantQueryDublication.GetBirthDayDublication(_view, WithoutWhiteSpaces, CharMerge);
            

            // Assigned even when null, replacing any query the view held before.
            _view.Executor.Query = Query;
        }
        // Выполнение запроса дублей работников
        private void WorkerExecute()
        {
            SimpleQuery<RBD.Client.Common.Entity.Tuple<Guid, string, string, string, int>> Query = null;
            if (FIODoc) Query = WorkerQueryDublication.GetFIODocDublication(_view, WithoutWhiteSpaces, CharMerge);
            if (TypeDoc) Query = WorkerQueryDublication.GetDocDublication(_view);
            if (FIOCode) Query = WorkerQueryDublication.GetFIOCodeDublication(_view, WithoutWhiteSpaces, CharMerge);
            if (FIOBirthDay) Query = WorkerQueryDublication.GetBirthDayDublication(_view, WithoutWhiteSpaces, CharMerge);

            _view.Executor.Query = Query;
        }
        // Выполнение запроса дублей экспертов
        private void ExpertExecute()
        {
            SimpleQuery<RBD.Client.Common.Entity.Tuple<Guid, string, string, string, int>> Query = null;
            if (FIODoc) Query = ExpertQueryDublication.GetFIODocDublication(_view,WithoutWhiteSpaces,CharMerge);
            if (TypeDoc) Query = ExpertQueryDublication.GetDocDublication(_view);
            if (FIOCode) Query = ExpertQueryDublication.GetFIOCodeDublication(_view, WithoutWhiteSpaces, CharMerge);
            if (FIOBirthDay) Query = ExpertQueryDublication.GetBirthDayDublication(_view,WithoutWhiteSpaces,CharMerge);


            _view.Executor.Query = Query;
        }

        #endregion

        public DublicationExDialog()
        {
            InitializeComponent();
            // The designer selects the first radio item through EditValue 0 without running the
            // handler, so this flag is set here to match it.
            FIODoc = true;
            CenterToScreen();
        }

        /// <summary>
        /// Key code 13 is Enter, which runs the same path as the Show button.
        /// </summary>
        protected override void FormKeyUp(object sender, KeyEventArgs e)
        {
            base.FormKeyUp(sender, e);
            if (e.KeyValue == 13)
            {
                bt_show_Click(sender, e);
            }
        }

        #region Вызов диалога

        // участников
        public DialogResult ShowParticipant(IWin32Window owner, TreeParams view)
        {
            Text = "Параметры поиска дублей участников";
            _view = view;

            // Assignment rather than +=, so reopening the same dialog for another entity type
            // replaces the earlier binding.
            Executor = (a, b) => { ParticipantExecute(); };
            
            return ShowDialog(owner);
        }

        // работников
        public DialogResult ShowWorker(IWin32Window owner, TreeParams view)
        {
            Text = "Параметры поиска дублей работников";
            _view = view;

            Executor = (a, b) => { WorkerExecute(); };
            
            return ShowDialog(owner);
        }

        // экспертов
        public DialogResult ShowExpert(IWin32Window owner, TreeParams view)
        {
            Text = "Параметры поиска дублей экспертов";
            _view = view;

            Executor = (a, b) => { ExpertExecute(); };

            return ShowDialog(owner);
        }
        #endregion

        /// <summary>
        /// The criterion text is taken from the radio index, not from the flags, so a FIOCode set
        /// from outside is not shown; with no selection only the prefix and options appear.
        /// </summary>
        public override String ToString()
        {
            var desc = new System.Text.StringBuilder();
            desc.Append("Фильтр: ");
            if (rb_ChooseP.SelectedIndex == 0) desc.Append("ФИО, номер и серия документа");
            else if (rb_ChooseP.SelectedIndex == 1) desc.Append("Тип, номер и серия документа");
            else if (rb_ChooseP.SelectedIndex == 2) desc.Append("ФИО и дата рождения участника");

            if (CharMerge) desc.Append("; Без учета различий между \"е\" и \"ё\"");
            if (WithoutWhiteSpaces) desc.Append("; Без учета пробелов");
            return desc.ToString();
        }

        #region Действия с контролами диалога

        private void radioGroup1_SelectedIndexChanged(object sender, EventArgs e)
        {
            var rg = sender as RadioGroup;
            if (rg != null)
            { 
                // Indexes 0 to 2 make exactly one flag true; any other index clears all three.
                FIODoc = (rg.SelectedIndex == 0);
                TypeDoc = (rg.SelectedIndex == 1);
                FIOBirthDay = (rg.SelectedIndex == 2);
            }
        }

        /// <summary>
        /// Both check boxes share this handler, so it rereads both each time.
        /// </summary>
        private void checkEdit1_CheckedChanged(object sender, EventArgs e)
        {
            WithoutWhiteSpaces = cb_WithoutWhiteSpaces.Checked;
            CharMerge = cb_CharMerge.Checked;
        }

        private void bt_show_Click(object sender, EventArgs e)
        {
            // Executor is null until a Show* method has bound it.
            Executor(sender, e);
            DialogResult = DialogResult.OK;
            Close();
        }

        #endregion
    }
}
