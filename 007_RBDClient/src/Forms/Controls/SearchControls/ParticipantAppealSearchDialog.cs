/*
 * Appeal search dialog. A participant section collects the conditions; Find builds an SQL appeals
 * query from them, narrowed by the list's school and government numbers when TreeParams carries
 * them. It hands that query to the list's executor and closes with OK. The participant section is
 * bound once, on the first Show.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Castle.ActiveRecord.Queries;
using NHibernate.Transform;
using RBD.Client.Domain.Consolidation;
using RBD.Client.Forms.Controls.SearchControls.ParticipantAppealsSearchItems;
using RBD.Client.Forms.Controls.SearchControls.QueryBuilder;
using RBD.Client.Forms.FormCommon;

namespace RBD.Client.Forms.Controls.SearchControls
{
    /// <summary>
    /// Поиск апелляций по данным участника и экзамена (раздел участника, как в поиске бланков);
    /// «Найти» строит запрос апелляций для исполнителя списка (TreeParams.Executor), ограниченный
    /// ОО и МСУ списка, и закрывает окно с ответом OK. Окно прячется, а не закрывается.
    /// </summary>
    public class ParticipantAppealSearchDialog : RbdForm
    {
        private readonly ParticipantItemControl _participant = new ParticipantItemControl { Dock = DockStyle.Fill };
        private TreeParams _params;
        /// <summary>
        /// Set after the first Bind, so reference data loads once per dialog instance however many
        /// times it is shown.
        /// </summary>
        private bool _bound;

        public ParticipantAppealSearchDialog()
        {
            Text = "Поиск апелляций";
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = ShowInTaskbar = false;
            ClientSize = new Size(640, 360);
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(4) };
            var cancel = new Button { Text = "Отмена", AutoSize = true, DialogResult = DialogResult.Cancel };
            var find = new Button { Text = "Найти", AutoSize = true };
            var clear = new Button { Text = "Очистить", AutoSize = true };
            find.Click += (s, e) =>
            {
                // No check precedes the search, so the dialog closes with OK even when every
                // condition is empty.
                Search(_params);
                DialogResult = DialogResult.OK;
            };
            clear.Click += (s, e) => _participant.ClearForm();
            buttons.Controls.AddRange(new Control[] { cancel, find, clear });
            Controls.Add(_participant);
            Controls.Add(buttons);
            CancelButton = cancel;
        }

        public DialogResult Show(IWin32Window owner, TreeParams treeParams)
        {
            _params = treeParams;
            if (!_bound)
            {
                _participant.Bind();
                _bound = true;
            }
            return ShowDialog(owner);
        }

        private void Search(TreeParams view)
        {
            // Order matters. BuildQuery writes the participant conditions into builder.Params
            // first, the list's limits are appended after them, and only then does ToString
            // produce the SQL text assigned to the query.
            var builder = new QueryBuilderAppeals("a");
            var query = new SimpleQuery<RBD.Client.Common.Entity.Tuple<Guid, string, string, string, int>>(typeof(AcAppeals), QueryLanguage.Sql, "");
            builder.BuildQuery(query, _participant);
            // Each appended condition ends with "and", like the builder's own conditions. A null
            // number adds neither condition nor parameter, so the two checks here and the two
            // below must stay paired.
            if (view.OYNumber.HasValue)
                builder.Params.Append(" school.SchoolID=:baseOy and ");
            if (view.MOYONumber.HasValue)
                builder.Params.Append(" g.GovernmentID=:baseMoyo and ");
            query.Query = builder.ToString();
            if (view.OYNumber.HasValue)
                query.SetParameter("baseOy", view.OYNumber);
            if (view.MOYONumber.HasValue)
                query.SetParameter("baseMoyo", view.MOYONumber);
            // Rows are mapped onto the five-field tuple by column alias, so the built select list
            // must name its columns after the tuple's properties.
            query.SetResultTransformer(Transformers.AliasToBean(typeof(RBD.Client.Common.Entity.Tuple<Guid, string, string, string, int>)));
            // Assigning the query hands it to the list's executor; this dialog does not run it.
            view.Executor.Query = query;
        }
    }
}
