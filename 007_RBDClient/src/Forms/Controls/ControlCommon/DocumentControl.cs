/*
 * Edits a document identity made of a type picked from a bound list, a series and a number, and
 * mirrors them into a read-out summary box. Changing the type rebuilds the summary and applies
 * per-type rules from DocumentExtensions.GetValidator: input masks, whether the series is
 * editable, and a fixed series when it is not. The rules apply only in Add or Edit mode; in any
 * other mode the series and number boxes are disabled. Setting DocumentTypeSelected or CurrentMode
 * calls the rule handler directly, so the rules also apply to values assigned from code.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using RBD.Common.Enums;
using System.ComponentModel;
using RBD.Client.Common.Entity;
using System.Windows.Forms;
using RBD.Client.Domain.Extensions;
using RBD.Client.Domain.Extensions.Document;

namespace RBD.Client.Forms.Controls.ControlCommon
{
    /// <summary>
    /// Контрол документа
    /// </summary>
    public partial class DocumentControl : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Read by DocumentType_Changed to decide whether type rules apply; it holds the enum's
        /// default until CurrentMode is assigned.
        /// </summary>
        private ControlMode _currentMode;

        /// <summary>
        /// Конструктор
        /// </summary>
        public DocumentControl()
        {
            InitializeComponent();
            // The summary handler is subscribed first, so it runs before the rules. When the rules
            // clear or fix the series and number, their TextChanged events rebuild the summary
            // again.
            cb_DocumentType.EditValueChanged += Document_EditValueChanged;
            cb_DocumentType.EditValueChanged += DocumentType_Changed;
            tb_DocNumber.TextChanged += Document_EditValueChanged;
            tb_DocumentSeries.TextChanged += Document_EditValueChanged;
        }

        private void Document_EditValueChanged(object sender, EventArgs e)
        {
            // A label word is dropped when its value is empty or equals the label itself. For
            // series "AB" and number "123" this gives "<type>: Серия AB Номер 123". With an empty
            // series it gives "<type>:   Номер 123", with the extra spaces kept.
            var documentValue =
                $"{cb_DocumentType.Text}: {(string.IsNullOrEmpty(DocumentSeries) || DocumentSeries == @"Серия" ? "" : @"Серия")} {DocumentSeries} " +
                $"{(string.IsNullOrEmpty(DocumentNumber) || DocumentNumber == @"Номер" ? "" : @"Номер")} {DocumentNumber}";
            tbDoc.Text = documentValue;
            tbDoc.Refresh();
        }

        private void DocumentType_Changed(object sender, EventArgs e)
        {
            if (_currentMode == ControlMode.Add || CurrentMode == ControlMode.Edit)
            {
                // Type id 0 disables and clears both boxes and removes the number mask. A null
                // selection falls through to the validator branch.
                if (DocumentTypeSelected == 0 && DocumentTypeSelected != null)
                {
                    tb_DocumentSeries.Enabled = false;
                    tb_DocNumber.Enabled = false;
                    tb_DocumentSeries.Text = string.Empty;
                    tb_DocNumber.Text = string.Empty;
                    tb_DocNumber.Properties.Mask.EditMask = string.Empty;
                }
                else
                {
                    tb_DocNumber.Enabled = true;
                    var documentValidator=DocumentExtensions.GetValidator(DocumentTypeSelected);
                    tb_DocumentSeries.Enabled = documentValidator.SeriesRequired;
                    tb_DocNumber.Properties.Mask.EditMask = documentValidator.NumberTemplate;
                    tb_DocumentSeries.Properties.Mask.EditMask = documentValidator.SeriesTemplate;
                    if (!documentValidator.SeriesRequired)
                    {
                        // A series the user cannot edit is filled with the validator's fixed
                        // series.
                        tb_DocumentSeries.Text = documentValidator.FixedSeries;
                    }
                }
            }
            else
            {
                tb_DocumentSeries.Enabled = false;
                tb_DocNumber.Enabled = false;
            }
        }

        /// <summary>
        /// Серия документа
        /// </summary>
        public string DocumentSeries
        {
            // The series is trimmed and upper-cased on read, while the number is only trimmed.
            get { return tb_DocumentSeries.Text.Trim().ToUpper(); }
            set { tb_DocumentSeries.Text = value; }
        }

        /// <summary>
        /// Номер документа
        /// </summary>
        public string DocumentNumber
        {
            get { return tb_DocNumber.Text.Trim(); }
            set { tb_DocNumber.Text = value; }
        }

        /// <summary>
        /// Тип документа
        /// </summary>
        public List<INameEntity<int>> DocumentType
        {
            // Returns null when the data source is not a List<INameEntity<int>>.
            get { return cb_DocumentType.Properties.DataSource as List<INameEntity<int>>; }
            set { cb_DocumentType.Bind(value); }
        }

        /// <summary>
        /// Выбранный тип докумета
        /// </summary>
        public int? DocumentTypeSelected
        {
            // A null EditValue yields null, and a boxed value that is not an int throws on this
            // cast.
            get { return (int?) cb_DocumentType.EditValue; }
            set
            {
                cb_DocumentType.EditValue = value;
                // Calling the handler directly reapplies the rules whether or not the editor
                // raises its own change event.
                this.DocumentType_Changed(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Режим "только для просмотра"
        /// </summary>
        public bool ReadOnly
        {
            set
            {
                // The chained assignment sets both boxes, but the type combo stays editable. The
                // property has no getter.
                tb_DocumentSeries.Properties.ReadOnly =
                tb_DocNumber.Properties.ReadOnly = value;
            }
        }

        /// <summary>
        /// Текущий режим
        /// </summary>
        public ControlMode CurrentMode
        {
            get { return _currentMode; }
            set
            {
                _currentMode = value;
                // Series and number are enabled by mode first. In Add and Edit the type rules then
                // refine them.
                tb_DocumentSeries.Enabled = _currentMode == ControlMode.Add || CurrentMode == ControlMode.Edit;
                tb_DocNumber.Enabled = tb_DocumentSeries.Enabled;
                if (_currentMode == ControlMode.Add || _currentMode == ControlMode.Edit)
                {
                    // The handler ignores its arguments, so passing null is harmless. Outside Add
                    // and Edit it is not called, and both boxes stay disabled.
                    DocumentType_Changed(this, null);
                }
            }
        }
    }
}
