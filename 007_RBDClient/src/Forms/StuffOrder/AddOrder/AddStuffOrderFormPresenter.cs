/*
 * Drives the add-stuff-order dialog. On Load it caches every ScpExamParam and binds either the
 * technology list or, in the GIA-9 distribution, the test-type list. The choices then cascade: a
 * technology or test-type change reloads the subjects, and a subject change reloads the exams.
 * Both cascades go through GetExamByTechnology, which reads the cached _examParams, so Load has to
 * run first. On Create the chosen exam is checked against today's date and, for technologies 7 and
 * 8, against the network-delivery limits. Existing orders for that exam and technology then decide
 * whether to reopen an editable order, refuse with a warning, or close the dialog and open a new
 * Common or Additional order through the messages service.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using RBD.Client.Common.Entity;
using RBD.Client.Common.Extensions;
using RBD.Client.Domain;
using RBD.Client.Domain.Base;
using RBD.Client.Domain.Dictionaries;
using RBD.Client.Domain.StuffOrder;
using RBD.Client.Domain.StuffOrder.Entities;
using RBD.Client.Domain.StuffOrder.Extensions;
using RBD.Client.Domain.StuffOrder.Queries;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.FormCommon;
using RBD.Client.Forms.StuffOrder.Detail;
using RBD.Client.MVP;
using RBD.Common.Enums;

namespace RBD.Client.Forms.StuffOrder.AddOrder
{
    public class AddStuffOrderFormPresenter : Presenter<IAddStuffOrder, RbdForm>
    {
        /// <summary>
        /// The view's events are subscribed right after the base constructor builds the view. Load
        /// does the first binding, and the other handlers react to the user's choices.
        /// </summary>
        public AddStuffOrderFormPresenter(Type form)
            : base(form)
        {
            this.View.OnCreateOrder += this.View_OnCreateOrder;
            this.View.OnTechnologyChanged += this.View_OnTechnologyChanged;
            this.View.OnSubjectChanged += this.View_OnSubjectChanged;
            this.View.OnTestTypeChanged += this.View_OnTestTypeChanged;
            this.View.Load += this.View_Load;
        }

        /// <summary>
        /// Exam/technology pairs, loaded once in View_Load. Every later lookup filters this array
        /// in memory, and it stays null until Load has fired.
        /// </summary>
        private ScpExamParam[] _examParams;

        private void View_Load(object sender, EventArgs e)
        {
            this._examParams = Castle.ActiveRecord.ActiveRecordBase<ScpExamParam>.FindAll();

            var technologies = RbdcDictionary<RbdcExamTechnologies>.FindNameEntityAll();

            // Technologies 7 and 8 are the ones put through the network-delivery checks in
            // View_OnCreateOrder, so they are hidden while network delivery is not allowed.
            if (!DatLockDates.IsNetworkDeliveryAllowed())
            {
                technologies.RemoveAll(x => x.ID == 7 || x.ID == 8);
            }

            this.View.BindTechnologies(technologies);

            if (ServicesPresenter.ConfigService.IsDistribGia9)
            {
                // Joins exams to the cached params on the global exam ID, keeps the distinct
                // TestTypeCode values and shows each as its enum description. For example, three
                // matched exams with test types 1, 1 and 2 give two entries.
                var testTypes = DatExams.FindAll().Join(this._examParams,
                    ex => ex.ExamGlobalID, p => p.ExamGloalId, (ex, p) => ex.TestTypeCode).Distinct()
                    .Select(x => new NameEntity<int> {ID = x, Name = ((TestTypeCode) x).GetDescription()})
                    .OfType<INameEntity<int>>().ToArray();

                this.View.BindTestTypes(testTypes);
            }

            // Exactly one of the two selectors is shown: the GIA-9 distribution picks by test
            // type, and every other setup picks by technology.
            this.View.TechnologyVisible = !ServicesPresenter.ConfigService.IsDistribGia9;
            this.View.TestTypesVisible = ServicesPresenter.ConfigService.IsDistribGia9;
        }

        private void View_OnSubjectChanged(object sender, EventArgs e)
        {
            var exams = this.GetExamByTechnology(this.View.Technology);

            // Keeps only exams of the selected subject, sorted by date, and labels each one as
            // wave name, date and exam type. ExamGlobalID becomes the value that is later read
            // back through SelectedExam.
            var exam = exams.Where(x => x.SubjectCode.SubjectCode == this.View.SelectedSubject).OrderBy(x=>x.ExamDate).Select(x => new NameEntity<int>
                {
                    ID = x.ExamGlobalID,
                    Name = string.Format("{0} - {1} ({2})",
                    x.WaveObjectCode.WaveName, x.ExamDate, x.ExamType.GetDescription()),
                }).ToArray();

            this.View.BindExams(exam);
        }

        private void View_OnTechnologyChanged(object sender, EventArgs e)
        {
            this.LoadSubjects();
        }

        private void View_OnTestTypeChanged(object sender, EventArgs e)
        {
            this.LoadSubjects();
        }

        /// <summary>
        /// Offers only subjects that have an exam for the current technology. In GIA-9 mode those
        /// exams are first narrowed to the selected test type.
        /// </summary>
        private void LoadSubjects()
        {
            var exams = this.GetExamByTechnology(this.View.Technology);

            if (ServicesPresenter.ConfigService.IsDistribGia9)
            {
                exams = exams.Where(x => x.TestTypeCode == this.View.SelectedTestType).ToArray();
            }

            var subjectCodes = exams.Select(x => x.SubjectCode.SubjectCode).ToArray();
            // Turns the exam subject codes into named subject entities. Repeated codes do no harm,
            // because Contains only tests membership.
            var subjects = DatSubjects.FindNameEntityAll(x => subjectCodes.Contains(x.SubjectCode));

            this.View.BindSubjects(subjects);
        }

        /// <summary>
        /// Filters the cached params in memory by technology code, then loads the exams whose
        /// global IDs matched.
        /// </summary>
        private DatExams[] GetExamByTechnology(int technology)
        {
            var examIds =
                this._examParams.Where(x => x.TechnologyCode == technology).Select(x => x.ExamGloalId
                    ).ToArray();

            return DatExams.FindAll(examIds);
        }

        private void View_OnCreateOrder(object sender, EventArgs e)
        {
            // With no exam chosen, an info message is shown and the dialog stays open.
            if (this.View.SelectedExam == null)
            {
                this.View.ShowInfoMessage("Выберите экзамен");
                return;
            }

            var examId = this.View.SelectedExam.Value;
            var technology = this.View.Technology;
            var exam = DatExams.Find(examId);


            // Compares the exam's normalized date with today's date, so an exam held today still
            // passes and only earlier dates are refused.
            if (exam.ExamDateNormalize < ServicesPresenter.DateTimeService.Now.Date)
                
            {
                this.View.ShowWarningMessage("Выбранный экзамен уже прошел. "+
                                        "Для создания заявки укажите другую дату.");
                return;
            }

            // Technologies 7 and 8 need a network-delivery allow date for the exam's wave. No date
            // blocks the order, and a date after today blocks it until that day: an allow date of
            // the 10th, viewed on the 8th, shows the warning with that date.
            if (this.View.Technology == 7 || this.View.Technology == 8)
            {
                var allowSendDate = DatLockDates.NetworkDeliveryAllowDate(exam.WaveCode);
                if (!allowSendDate.HasValue)
                {
                    this.View.ShowWarningMessage("Создание заявок на ЭМ, доставляемых по сети, в настоящий момент недоступно.");
                    return;
                }

                if (ServicesPresenter.DateTimeService.Now.Date < allowSendDate)
                {
                    this.View.ShowWarningMessage(string.Format(
                        "Создание заявок на ЭМ, доставляемых по сети, в настоящий момент недоступно ({1}).\nЗаказ ЭМ по данной технологии будет доступен {0:dd.MM.yyyy} (см. Федеральные справочники -> Сроки внесения сведений).",
                        allowSendDate.Value, exam.WaveObjectCode.WaveName));
                    return;
                }
            }

            // Fetches the existing region-level orders for this one exam and technology. Every
            // decision below is made from this list.
            var orders = new StuffOrderListQuery
                {
                    ExamGlobalIds = new[] {examId},
                    TechnologyCodes = new[] {technology},
                    RegionQueryTypeCodes = new[] {RegionQueryTypeCode.ByRegion}
                }.Execute();

            //По умолчанию заявка основная
            var type = OrderTypeCode.Common;
            //Если уже есть основная, значит ставим доп
            if (orders.Any(x => x.OrderTypeCode == OrderTypeCode.Common && x.OrderStatusCode != OrderStatusCode.Rejected))
                type = OrderTypeCode.Additional;
                        
            // The first order whose status passes CanEdit is taken. Such an order takes priority
            // over the approval check and over creating a new order.
            var currentOrder = orders.FirstOrDefault(x => x.OrderStatusCode.CanEdit());

            if (currentOrder != null)
            {//Уже есть открытая заявка
                var wnd = new ExistsOpenStuffOrderForm();
                // The prompt is modal over this dialog. Cancel shows this dialog again, and any
                // other result closes it and opens the existing order's detail by Id.
                var dialogRez = wnd.ShowDialog(this.CurrentView);

                //Если нет, то показываем старую
                if (dialogRez == DialogResult.Cancel)
                {
                    this.CurrentView.Show();
                    return;
                }
                this.CurrentView.Close();
                ServicesPresenter.MessagesService.CallOpenStuffOrderDetail(
                    currentOrder.Id);
                return;
            }

            // When there is no editable order but one is OnApproval or Processing, only a warning
            // is shown: nothing is created and the dialog stays open.
            if (orders.Any(x => x.OrderStatusCode == OrderStatusCode.OnApproval || x.OrderStatusCode == OrderStatusCode.Processing))
            {
                this.View.ShowWarningMessage("Заявка на выбранные экзамен, технологию и тип заказа находится в статусе утверждения на федеральном уровне."+
                                            " Ожидайте решение по заявке или свяжитесь с куратором субъекта РФ");
            }
            else if (type == OrderTypeCode.Additional &&
                RbdcExamTechnologies.VoiceTechnologies.Contains(technology))
            {
                // An Additional order is refused for technologies in VoiceTechnologies. Through
                // this dialog, a voice technology therefore gets no second order once a
                // non-rejected Common one exists.
                this.View.ShowWarningMessage(
                    "На выбранный экзамен уже создана основная заявка. Создание дополнительных заявок на технологию устной части невозможно.");
            }
            else
            {
                // The dialog is closed first, and then the new region-level order's detail is
                // opened.
                this.CurrentView.Close();
                this.CreateOrder(technology, type, RegionQueryTypeCode.ByRegion);
            }
        }

        /// <summary>
        /// Reloads the exam from the view's selection and builds an order entity with status New,
        /// which this method only passes to CreateStuffOrderDetail.
        /// </summary>
        private void CreateOrder(int technology, OrderTypeCode orderType,
                                         RegionQueryTypeCode regionQueryType)
        {
            var exam = DatExams.Find(this.View.SelectedExam);
            var order = new StuffOrderListEntity
                {
                    ExamDate = exam.ExamDate,
                    ExamGlobalId = exam.ExamGlobalID,
                    OrderStatusCode = OrderStatusCode.New,
                    TechnologyCode = technology,
                    OrderTypeCode = orderType,
                    RegionQueryType = regionQueryType,
                    SubjectName = exam.SubjectCode.SubjectName
                };
            ServicesPresenter.MessagesService.CreateStuffOrderDetail(order);
        }

        /// <summary>
        /// Builds the presenter with its form type and shows the form modally over owner. All
        /// further work happens in the event handlers while the dialog is open.
        /// </summary>
        public static void CreateNewOrder(IWin32Window owner)
        {
            var scp = new AddStuffOrderFormPresenter(typeof (AddStuffOrderForm));
            scp.CurrentView.ShowDialog(owner);
        }
    }
}
