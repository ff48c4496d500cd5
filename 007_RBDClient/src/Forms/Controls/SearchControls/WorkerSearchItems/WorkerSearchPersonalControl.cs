/*
 * A worker search section for personal data. It matches surname, name and patronymic by prefix,
 * document number and worker code exactly, and has two yes/no/any conditions: whether the worker
 * has a NeedCertificate property set to "1", and whether the worker has an accreditation record.
 * The owner shows or hides those two conditions through IsNeedTokenVisible and
 * IsTrainingCompleteVisible. A hidden condition reads as Wait, so it counts neither in HasChange
 * nor in the query, whatever its combo holds. BuildParams joins the conditions in a fixed order,
 * each ending with "and", and stores each value under its own parameter name.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using RBD.Client.Common;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Controls.SearchControls.WorkerSearchItems
{
    /// <summary>
    /// Личные данные работника ППЭ: фамилия, имя, отчество (начало), номер документа, код
    /// работника; нужен ли токен (сертификат электронной подписи) и пройдено ли обучение
    /// (аккредитация) — эти условия показываются, когда доступны.
    /// </summary>
    public class WorkerSearchPersonalControl : WorkerSearchSection
    {
        private readonly TextBox _surname;
        private readonly TextBox _name;
        private readonly TextBox _secondName;
        private readonly TextBox _document;
        private readonly TextBox _code;
        private readonly ComboBox _needToken;
        private readonly ComboBox _training;

        public WorkerSearchPersonalControl()
        {
            _surname = AddRow("Фамилия", new TextBox { Width = 200 });
            _name = AddRow("Имя", new TextBox { Width = 200 });
            _secondName = AddRow("Отчество", new TextBox { Width = 200 });
            _document = AddRow("Номер документа", new TextBox { Width = 200 });
            _code = AddRow("Код работника", new TextBox { Width = 100 });
            // Both conditions use ParticipantSearchTriplet values as yes/no/any.
            _needToken = AddRow("Нужен токен", EnumCombo(typeof(ParticipantSearchTriplet)));
            _training = AddRow("Прошёл обучение", EnumCombo(typeof(ParticipantSearchTriplet)));
        }

        public bool IsNeedTokenVisible
        {
            // Write-only; it hides or shows the combo's parent, which is the same control the
            // NeedToken getter checks.
            set { _needToken.Parent.Visible = value; }
        }

        public bool IsTrainingCompleteVisible
        {
            set { _training.Parent.Visible = value; }
        }

        [DefaultValueControl(""), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Surname { get { return _surname.Text.Trim(); } set { _surname.Text = value ?? string.Empty; } }

        [DefaultValueControl(""), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string WorkerName { get { return _name.Text.Trim(); } set { _name.Text = value ?? string.Empty; } }

        [DefaultValueControl(""), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string SecondName { get { return _secondName.Text.Trim(); } set { _secondName.Text = value ?? string.Empty; } }

        [DefaultValueControl(""), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string DocumentNumber { get { return _document.Text.Trim(); } set { _document.Text = value ?? string.Empty; } }

        [DefaultValueControl(""), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string WorkerCode { get { return _code.Text.Trim(); } set { _code.Text = value ?? string.Empty; } }

        [DefaultValueControl(ParticipantSearchTriplet.Wait), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ParticipantSearchTriplet NeedToken
        {
            // While the parent is hidden, the selection is kept but ignored.
            get { return _needToken.Parent.Visible ? (ParticipantSearchTriplet)EnumValue(_needToken) : ParticipantSearchTriplet.Wait; }
            set { SetEnumValue(_needToken, (int)value); }
        }

        [DefaultValueControl(ParticipantSearchTriplet.Wait), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ParticipantSearchTriplet TrainingComplete
        {
            get { return _training.Parent.Visible ? (ParticipantSearchTriplet)EnumValue(_training) : ParticipantSearchTriplet.Wait; }
            set { SetEnumValue(_training, (int)value); }
        }

        public override bool HasChange
        {
            get
            {
                return Surname.Length > 0 || WorkerName.Length > 0 || SecondName.Length > 0 || DocumentNumber.Length > 0 ||
                       WorkerCode.Length > 0 || NeedToken != ParticipantSearchTriplet.Wait || TrainingComplete != ParticipantSearchTriplet.Wait;
            }
        }

        public override void ClearForm()
        {
            // Clearing also resets hidden conditions, because the setters don't check visibility.
            Surname = WorkerName = SecondName = DocumentNumber = WorkerCode = string.Empty;
            NeedToken = TrainingComplete = ParticipantSearchTriplet.Wait;
        }

        private static string Like(IDictionary<string, object> values, string column, string name, string value)
        {
            // An empty value adds neither a condition nor a parameter.
            if (value.Length == 0) return string.Empty;
            // A case-insensitive prefix match: a surname "Ив" gives " upper(w.Surname) like
            // :wSurname and " with wSurname = "ИВ%".
            values[name] = value.ToUpper() + "%";
            return string.Format(" upper({0}) like :{1} and ", column, name);
        }

        private static string Triplet(ParticipantSearchTriplet value, string exists)
        {
            if (value == ParticipantSearchTriplet.Wait) return string.Empty;
            // No gives " not exists (…) and "; any other non-Wait value gives the same text
            // without "not".
            return string.Format(" {0} exists ({1}) and ", value == ParticipantSearchTriplet.No ? "not" : string.Empty, exists);
        }

        protected override string BuildParams(IDictionary<string, object> values)
        {
            var result = Like(values, "w.Surname", "wSurname", Surname)
                         + Like(values, "w.Name", "wName", WorkerName)
                         + Like(values, "w.SecondName", "wSecondName", SecondName);
            // The document number must match exactly, with no case folding.
            if (DocumentNumber.Length > 0)
            {
                result += " w.DocumentNumber = :wDocNumber and ";
                values["wDocNumber"] = DocumentNumber;
            }
            int code;
            // A code that does not parse as an integer adds no condition and no parameter.
            if (int.TryParse(WorkerCode, out code))
            {
                result += " w.StationWorkerCode = :wCode and ";
                values["wCode"] = code;
            }
            // The property type is written into the SQL as its number; only undeleted rows whose
            // value is "1" count.
            result += Triplet(NeedToken, string.Format(
                "select 1 from rbd_StationWorkerProperties wp where wp.StationWorkerID = w.StationWorkerID and wp.PropertyType = {0} and wp.PropertyValue = '1' and wp.IsDeleted = 0",
                (int)WorkerPropopertyType.NeedCertificate));
            // Any accreditation row for the worker counts as completed training.
            result += Triplet(TrainingComplete, "select 1 from rbd_StationWorkersAccreditation wa where wa.StationWorkerID = w.StationWorkerID");
            return result;
        }
    }
}
