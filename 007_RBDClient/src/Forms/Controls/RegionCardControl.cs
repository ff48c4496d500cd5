/*
 * Builds the region card entirely in code: a bold region-name strip sits above a tab control with
 * three pages. Each page is a column of labelled editors followed by Save and Cancel buttons. The
 * constructor lays the pages out in turn through AddPage, Field and SaveCancel, which share the
 * _rows counter to place each row. The card's interface properties read trimmed editor text and
 * write text unchanged. Button clicks and tab switches are raised again as the control's own
 * events, with the control as sender.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using RBD.Client.Common;
using RBD.Client.Common.Enums;
using RBD.Client.Domain;
using RBD.Client.Domain.Base;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Controls.MVP;
using RBD.Common.Enums;

// Элемент карточки региона (РЦОИ, ГЭК, ОИВ)

namespace RBD.Client.Forms.Controls
{
    /// <summary>
    /// Карточка региона: вкладки РЦОИ, ГЭК и ОИВ (орган управления образованием субъекта с текстами
    /// актов). Таблицы записей нет; каждая вкладка сохраняется и отменяется своими кнопками.
    /// </summary>
    [SecureAccess(ObjectType = SecureObjectType.Gov, AvailablePermissions = Permissions.Read | Permissions.Update, CanRestore = false)]
    public class RegionCardControl : UserControlSbor, IRegionCard
    {
        /// <summary>
        /// Width of the right-aligned label column. Every editor and the Save button start 12
        /// pixels past it, at x = 242, and Cancel starts 110 further on, at x = 352.
        /// </summary>
        private const int LabelWidth = 230;
        /// <summary>
        /// Vertical pitch of one row: row n of a page sits at 10 + 26·n, so the fourth row (n = 3)
        /// is at y = 88.
        /// </summary>
        private const int RowHeight = 26;

        private readonly XtraTabControl xtraTabControl1;
        private readonly Label lbRegionName;
        /// <summary>
        /// Row counter of the page being built. AddPage zeroes it, Field advances it, and
        /// SaveCancel reads it to put the buttons under the last row; it only has meaning while the
        /// constructor runs.
        /// </summary>
        private int _rows;

        // РЦОИ
        private readonly TextEditUpperLetter tb_ValnorenName;
        private readonly TextEditUpperLetter tb_OPF;
        private readonly TextEditUpperLetter tb_LawAddress;
        private readonly TextEditUpperLetter tb_FactAddress;
        private readonly RbdTextEditInfo tb_GovPhones;
        private readonly RbdTextEditInfo tb_GovFax;
        private readonly RbdTextEditInfo tb_GovMail;

        // ГЭК
        private readonly TextEditUpperLetter tb_GekFIO;
        private readonly TextEditUpperLetter tb_GovFIO;
        private readonly TextEditUpperLetter tb_GovPosition;
        private readonly RbdTextEditInfo tb_GekPhone;
        private readonly RbdTextEditInfo tb_GekFax;
        private readonly RbdTextEditInfo tb_GekMail;
        private readonly RbdTextEditInfo tb_URL;

        // ОИВ
        private readonly RbdTextEdit tb_code;
        private readonly TextEditUpperLetter tb_Name;
        private readonly TextEditUpperLetter tb_UrAdress;
        private readonly TextEditUpperLetter tb_Adress;
        private readonly TextEditUpperLetter tb_ChargeFIO;
        private readonly TextEditUpperLetter tb_ChargePosition;
        private readonly RbdTextEditInfo tb_Phones;
        private readonly RbdTextEditInfo tb_Faxes;
        private readonly RbdTextEditInfo tb_Mails;
        private readonly RbdTextEditInfo tb_www;
        private readonly TextEditUpperLetter tb_SpecialistFIO;
        private readonly RbdTextEditInfo tb_SpecialistPhones;
        private readonly RbdTextEditInfo tb_SpecialistEmail;
        private readonly MemoEdit tb_PpeAct;
        private readonly MemoEdit tb_WorkersAct;
        private readonly MemoEdit tb_GiaResultDetails;

        public RegionCardControl()
        {
            lbRegionName = new Label
            {
                Name = "lbRegionName",
                Dock = DockStyle.Top,
                Height = 24,
                TextAlign = ContentAlignment.MiddleLeft,
                Font = new Font(Control.DefaultFont, FontStyle.Bold)
            };
            xtraTabControl1 = new XtraTabControl { Name = "xtraTabControl1", Dock = DockStyle.Fill };

            // Pages are built one after another. AddPage resets the row counter, so all fields and
            // the buttons of a page must be added before the next AddPage, or rows would overlap.
            var page = AddPage("tabRcoi", "РЦОИ", RegionTab.Rcoi);
            tb_ValnorenName = Field(page, "Наименование РЦОИ:", new TextEditUpperLetter { Name = "tb_ValnorenName" }, 450);
            tb_OPF = Field(page, "Организационно-правовая форма:", new TextEditUpperLetter { Name = "tb_OPF" }, 450);
            tb_LawAddress = Field(page, "Юридический адрес:", new TextEditUpperLetter { Name = "tb_LawAddress" }, 450);
            tb_FactAddress = Field(page, "Фактический адрес:", new TextEditUpperLetter { Name = "tb_FactAddress" }, 450);
            tb_GovPhones = Field(page, "Телефоны:", new RbdTextEditInfo { Name = "tb_GovPhones" }, 300);
            tb_GovFax = Field(page, "Факсы:", new RbdTextEditInfo { Name = "tb_GovFax" }, 300);
            tb_GovMail = Field(page, "E-mail:", new RbdTextEditInfo { Name = "tb_GovMail" }, 300);
            // The handlers raise the card's events with the control itself as sender, not the
            // button, and pass the click's arguments on.
            SaveCancel(page, (s, e) => OnVALNORENSave(this, e), (s, e) => OnVALNORENCancel(this, e));

            page = AddPage("tabGek", "ГЭК", RegionTab.Gek);
            tb_GekFIO = Field(page, "ФИО председателя ГЭК:", new TextEditUpperLetter { Name = "tb_GekFIO" }, 450);
            tb_GovFIO = Field(page, "ФИО руководителя:", new TextEditUpperLetter { Name = "tb_GovFIO" }, 450);
            tb_GovPosition = Field(page, "Должность руководителя:", new TextEditUpperLetter { Name = "tb_GovPosition" }, 450);
            tb_GekPhone = Field(page, "Телефоны:", new RbdTextEditInfo { Name = "tb_GekPhone" }, 300);
            tb_GekFax = Field(page, "Факсы:", new RbdTextEditInfo { Name = "tb_GekFax" }, 300);
            tb_GekMail = Field(page, "E-mail:", new RbdTextEditInfo { Name = "tb_GekMail" }, 300);
            tb_URL = Field(page, "Адрес WWW-сайта:", new RbdTextEditInfo { Name = "tb_URL" }, 300);
            SaveCancel(page, (s, e) => OnGEKSave(this, e), (s, e) => OnGEKCancel(this, e));

            page = AddPage("tabOyo", "ОИВ", RegionTab.Oyo);
            tb_code = Field(page, "Код:", new RbdTextEdit { Name = "tb_code" }, 80);
            tb_Name = Field(page, "Наименование:", new TextEditUpperLetter { Name = "tb_Name" }, 450);
            tb_UrAdress = Field(page, "Юридический адрес:", new TextEditUpperLetter { Name = "tb_UrAdress" }, 450);
            tb_Adress = Field(page, "Адрес:", new TextEditUpperLetter { Name = "tb_Adress" }, 450);
            tb_ChargeFIO = Field(page, "ФИО руководителя:", new TextEditUpperLetter { Name = "tb_ChargeFIO" }, 450);
            tb_ChargePosition = Field(page, "Должность руководителя:", new TextEditUpperLetter { Name = "tb_ChargePosition" }, 450);
            tb_Phones = Field(page, "Телефоны:", new RbdTextEditInfo { Name = "tb_Phones" }, 300);
            tb_Faxes = Field(page, "Факсы:", new RbdTextEditInfo { Name = "tb_Faxes" }, 300);
            tb_Mails = Field(page, "E-mail:", new RbdTextEditInfo { Name = "tb_Mails" }, 300);
            tb_www = Field(page, "WWW:", new RbdTextEditInfo { Name = "tb_www" }, 300);
            tb_SpecialistFIO = Field(page, string.Format("Ответственный за {0}:", Resource.AplicationShortName), new TextEditUpperLetter { Name = "tb_SpecialistFIO" }, 450);
            tb_SpecialistPhones = Field(page, "Телефоны ответственного:", new RbdTextEditInfo { Name = "tb_SpecialistPhones" }, 300);
            tb_SpecialistEmail = Field(page, "E-mail ответственного:", new RbdTextEditInfo { Name = "tb_SpecialistEmail" }, 300);
            // Field sets only location and width, so the memo editors keep their default height
            // within the 26-pixel row pitch.
            tb_PpeAct = Field(page, "Акт о ППЭ:", new MemoEdit { Name = "tb_PpeAct" }, 450);
            tb_WorkersAct = Field(page, "Акт о работниках ППЭ:", new MemoEdit { Name = "tb_WorkersAct" }, 450);
            tb_GiaResultDetails = Field(page, "Реквизиты результатов ГИА:", new MemoEdit { Name = "tb_GiaResultDetails" }, 450);
            SaveCancel(page, (s, e) => OnOYOSave(this, e), (s, e) => OnOYOCancel(this, e));

            // The event carries empty arguments; the newly selected page is not passed on.
            xtraTabControl1.SelectedPageChanged += (s, e) => OnSelectedTabChanged(this, EventArgs.Empty);
            // The fill-docked tab control is added before the top-docked label, so the label is
            // docked first and takes the top strip while the tabs fill what remains.
            Controls.Add(xtraTabControl1);
            Controls.Add(lbRegionName);
            Size = new Size(800, 504);
            // Called last, once all three pages and their editors exist.
            SetupControls(xtraTabControl1);
        }

        private XtraTabPage AddPage(string name, string text, RegionTab tab)
        {
            // Tag keeps the RegionTab as an int, and SetSelectedTab finds the page by comparing
            // it. The ОИВ page's buttons sit at y = 16 + 16·26 = 432, and AutoScroll lets a short
            // page scroll to them.
            var page = new XtraTabPage { Name = name, Text = text, Tag = (int)tab, AutoScroll = true };
            xtraTabControl1.TabPages.Add(page);
            _rows = 0;
            return page;
        }

        private T Field<T>(XtraTabPage page, string label, T editor, int width) where T : Control
        {
            // Top of the current row, shared by label and editor: the fifth field (_rows = 4) gets
            // y = 10 + 4·26 = 114.
            var top = 10 + _rows * RowHeight;
            page.Controls.Add(new Label
            {
                Text = label,
                AutoSize = false,
                TextAlign = ContentAlignment.MiddleRight,
                Font = new Font(Control.DefaultFont, FontStyle.Bold),
                Location = new Point(6, top),
                Size = new Size(LabelWidth, 20)
            });
            editor.Location = new Point(LabelWidth + 12, top);
            editor.Width = width;
            // Tab order follows row order within the page, starting at 0.
            editor.TabIndex = _rows;
            page.Controls.Add(editor);
            // Advanced only after placing, so the next Field or SaveCancel lands one row lower.
            _rows++;
            return editor;
        }

        private void SaveCancel(XtraTabPage page, EventHandler save, EventHandler cancel)
        {
            // Buttons go one row below the last field plus 6 extra pixels: after the seven РЦОИ
            // fields, y = 16 + 7·26 = 198.
            var top = 16 + _rows * RowHeight;
            // Names are derived from the page name, e.g. tabGekSave, which keeps them distinct
            // across pages.
            var btSave = new SimpleButton { Name = page.Name + "Save", Text = "Сохранить", Location = new Point(LabelWidth + 12, top), Width = 100 };
            var btCancel = new SimpleButton { Name = page.Name + "Cancel", Text = "Отменить", Location = new Point(LabelWidth + 122, top), Width = 100 };
            btSave.Click += save;
            btCancel.Click += cancel;
            page.Controls.Add(btSave);
            page.Controls.Add(btCancel);
        }

        /// <summary>
        /// Readers get trimmed text, so a value set as " X " reads back as "X". Fields declared as
        /// RbdTextEditInfo bind to the overload below, because C# picks the overload by the
        /// argument's static type.
        /// </summary>
        private static string Get(Control edit)
        {
            return edit.Text.Trim();
        }

        // RbdTextEditInfo holds its text in its inner editor: its Text hides the control's own, which stays empty.
        private static string Get(RbdTextEditInfo edit)
        {
            return edit.Text.Trim();
        }

        #region IRegionCard

        public void SetSelectedTab(RegionTab tab)
        {
            // Every page is checked; if none carries the given tab, the selection stays as it was.
            foreach (XtraTabPage page in xtraTabControl1.TabPages)
            {
                if ((int)page.Tag == (int)tab)
                {
                    xtraTabControl1.SelectedTabPage = page;
                }
            }
        }

        public string RegionName
        {
            // Write-only: the name is shown in the bold strip above the tabs and is never read
            // back.
            set { lbRegionName.Text = value; }
        }

        public RbdGovernments SelectedOYO { get; set; }

        public RbdCurrentRegion SelectedCurentRegion { get; set; }

        public GuidKeyBase SelectedRow
        {
            get { return null; }
        }

        public void SetupRegionAttributes(TORNETOR.Client.Dto.Interfaces.IKeyCode key)
        {
            // Реквизиты региона правит только РЦОИ
            xtraTabControl1.DisableControls(!key.IsValnoren);
        }

        #endregion

        #region IRCOICard

        /// <summary>
        /// Each card property reads through Get and writes the editor's Text unchanged, so a null
        /// write goes straight to the editor.
        /// </summary>
        public string ValnorenName { get { return Get(tb_ValnorenName); } set { tb_ValnorenName.Text = value; } }
        public string GovPhones { get { return Get(tb_GovPhones); } set { tb_GovPhones.Text = value; } }
        public string GovMail { get { return Get(tb_GovMail); } set { tb_GovMail.Text = value; } }
        public string GovFax { get { return Get(tb_GovFax); } set { tb_GovFax.Text = value; } }
        public string LawAddress { get { return Get(tb_LawAddress); } set { tb_LawAddress.Text = value; } }
        public string FactAddress { get { return Get(tb_FactAddress); } set { tb_FactAddress.Text = value; } }
        public string OPF { get { return Get(tb_OPF); } set { tb_OPF.Text = value; } }

        /// <summary>
        /// Events start with an empty handler, so the button lambdas can raise them with no
        /// subscriber attached.
        /// </summary>
        public event EventHandler OnVALNORENSave = delegate { };
        public event EventHandler OnVALNORENCancel = delegate { };
        public event EventHandler OnFactAdressEdit = delegate { };
        public event EventHandler OnAddressEdit = delegate { };

        #endregion

        #region IGEKCard

        public string GovFIO { get { return Get(tb_GovFIO); } set { tb_GovFIO.Text = value; } }
        public string GovPosition { get { return Get(tb_GovPosition); } set { tb_GovPosition.Text = value; } }
        public string GekPhone { get { return Get(tb_GekPhone); } set { tb_GekPhone.Text = value; } }
        public string GekFax { get { return Get(tb_GekFax); } set { tb_GekFax.Text = value; } }
        public string GekMail { get { return Get(tb_GekMail); } set { tb_GekMail.Text = value; } }
        public string GekFIO { get { return Get(tb_GekFIO); } set { tb_GekFIO.Text = value; } }
        public string URL { get { return Get(tb_URL); } set { tb_URL.Text = value; } }

        public event EventHandler OnGEKSave = delegate { };
        public event EventHandler OnGEKCancel = delegate { };

        #endregion

        #region IOYOCard, IMOYOField

        public string PpeAct { get { return Get(tb_PpeAct); } set { tb_PpeAct.Text = value; } }
        public string WorkersAct { get { return Get(tb_WorkersAct); } set { tb_WorkersAct.Text = value; } }
        public string GiaResultDetails { get { return Get(tb_GiaResultDetails); } set { tb_GiaResultDetails.Text = value; } }

        public event EventHandler OnOYOSave = delegate { };
        public event EventHandler OnOYOCancel = delegate { };
        public event EventHandler OnSelectedTabChanged = delegate { };

        public string UrAdress { get { return Get(tb_UrAdress); } set { tb_UrAdress.Text = value; } }
        public string Adress { get { return Get(tb_Adress); } set { tb_Adress.Text = value; } }
        public string MoyoName { get { return Get(tb_Name); } set { tb_Name.Text = value; } }

        public int Code
        {
            // Unlike the string properties, the code is parsed from the trimmed text through the
            // To<int> extension. The setter writes the number as is, so 0 shows as "0".
            get { return tb_code.Text.Trim().To<int>(); }
            set { tb_code.Text = value.ToString(); }
        }

        /// <summary>
        /// Вкладка ОИВ правит орган управления образованием субъекта (MOSU).
        /// </summary>
        public MOYOType MoyoTypeSelected { get { return MOYOType.MOSU; } }

        public string Mails { get { return Get(tb_Mails); } set { tb_Mails.Text = value; } }
        public string Www { get { return Get(tb_www); } set { tb_www.Text = value; } }
        public string Faxes { get { return Get(tb_Faxes); } set { tb_Faxes.Text = value; } }
        public string Phones { get { return Get(tb_Phones); } set { tb_Phones.Text = value; } }
        public string SpecialistEmail { get { return Get(tb_SpecialistEmail); } set { tb_SpecialistEmail.Text = value; } }
        public string SpecialistPhones { get { return Get(tb_SpecialistPhones); } set { tb_SpecialistPhones.Text = value; } }
        public string SpecialistFIO { get { return Get(tb_SpecialistFIO); } set { tb_SpecialistFIO.Text = value; } }
        public string ChargePosition { get { return Get(tb_ChargePosition); } set { tb_ChargePosition.Text = value; } }
        public string ChargeFIO { get { return Get(tb_ChargeFIO); } set { tb_ChargeFIO.Text = value; } }

        #endregion
    }
}
