/*
 * A worker search section that filters station workers by the school they work at, given by its
 * code, part of its name, or both. Each entered value adds its own subquery over rbd_Schools on
 * w.SchoolID, so with both entered a worker's school must have that code and contain that name.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using RBD.Client.Common;

namespace RBD.Client.Forms.Controls.SearchControls.WorkerSearchItems
{
    /// <summary>
    /// Место работы работника ППЭ: код и часть названия ОО.
    /// </summary>
    public class WorkerSearchOYControl : WorkerSearchSection
    {
        private readonly TextBox _code;
        private readonly TextBox _name;

        public WorkerSearchOYControl()
        {
            _code = AddRow("Код ОО", new TextBox { Width = 80 });
            _name = AddRow("Название ОО", new TextBox { Width = 320 });
        }

        [DefaultValueControl(0), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int SchoolCode
        {
            get
            {
                int code;
                // Text that is not an integer, such as "12a", reads as 0, and 0 counts as no code.
                return int.TryParse(_code.Text.Trim(), out code) ? code : 0;
            }
            // Zero or a negative value clears the box.
            set { _code.Text = value > 0 ? value.ToString() : string.Empty; }
        }

        [DefaultValueControl(""), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string SchoolName
        {
            get { return _name.Text.Trim(); }
            set { _name.Text = value ?? string.Empty; }
        }

        public override bool HasChange
        {
            get { return SchoolCode > 0 || SchoolName.Length > 0; }
        }

        public override void ClearForm()
        {
            SchoolCode = 0;
            SchoolName = string.Empty;
        }

        protected override string BuildParams(IDictionary<string, object> values)
        {
            var result = string.Empty;
            if (SchoolCode > 0)
            {
                result += " w.SchoolID in (select ws.SchoolID from rbd_Schools ws where ws.SchoolCode = :wOyCode) and ";
                values["wOyCode"] = SchoolCode;
            }
            if (SchoolName.Length > 0)
            {
                result += " w.SchoolID in (select ws.SchoolID from rbd_Schools ws where upper(ws.SchoolName) like :wOyName) and ";
                // A case-insensitive contains match, since both sides are upper-cased: "лицей"
                // becomes "%ЛИЦЕЙ%".
                values["wOyName"] = "%" + SchoolName.ToUpper() + "%";
            }
            return result;
        }
    }
}
