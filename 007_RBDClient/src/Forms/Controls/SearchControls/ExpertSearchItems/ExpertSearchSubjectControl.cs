/*
 * Builds the SQL join and filter fragments, plus their bound parameters, for an expert search on
 * subjects and specializations, using the checked subjects, a registration mode, expert categories
 * and third-check access. Bind fills the editors from the subject dictionary and must run first,
 * because it also stores the full list of subject codes. The caller reads Joins before Params:
 * Joins resets ParamsValue, and Params then fills it for the placeholders that both fragments use.
 * Subjects turns the checked specializations back into subject codes, and its setter restores
 * those checks from a saved list of codes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using RBD.Client.Common;
using RBD.Client.Domain;
using System.Linq.Expressions;
using RBD.Client.Forms.Controls.SearchControls.MVP;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using RBD.Common.Enums;
using DevExpress.XtraEditors.Mask;
using RBD.Client.Domain.Dictionaries;
using DevExpress.XtraTreeList.Nodes;
using RBD.Client.Common.Entity;
using log4net.Util;

namespace RBD.Client.Forms.Controls.SearchControls.ExpertSearchItems
{
	/// <summary>
    /// Подконтрол расширенного поиска для экспертов. Представляет поиск по предммету/специализации
	/// </summary>
	public partial class ExpertSearchSubjectControl : DevExpress.XtraEditors.XtraUserControl, ISearch
    {
        #region Поля класса
            
        /// <summary>
        /// Массив кодов специализаций/предметов, обозначающих все выбранные специализации/предметы
        /// </summary>
        private int[] _allSpecs;
            
        #endregion
        #region события

        /// <summary>
        /// событие происходит при закрытии контрола
        /// </summary>
        public event System.Action<Control> OnClose;
        
        #endregion

        #region Конструкторы
        
        public ExpertSearchSubjectControl()
        {
            InitializeComponent();

            // Created here so ParamsValue is never null, even if it is read before Joins has run.
            ParamsValue = new Dictionary<string, object>();
        }
        
        #endregion


        #region Публичные методы

        ///<summary>
        /// Инициализация формы специализациями
        ///</summary>
        public void Bind()
        {
            cb_subjectList.ValueMember = "ID";
            cb_subjectList.DisplayMember = "Name";

            // Only subjects that pass both FindAllWithoutVoice and the NotOpusSubject predicate
            // are offered or collected into _allSpecs.
            var values = DatSubjects.FindAllWithoutVoice()
                .Where(DatSubjects.NotOpusSubject)
                .ToArray();
            
            _allSpecs = values.Select(x => x.SubjectCode).ToArray();

            //получить список вариантов поиска специализаций
            cb_subjectList.DataSource = values.GroupBy(c => c.SpecializationName)
                .Select(c => new NameEntity<string>
				{
                    ID = String.Join("_", c.Select(x => x.SubjectCode.ToString()).ToArray()),
					Data = c.Min(x => x.SubjectCode),
					Name = c.Key
				})
				.OrderBy(c => c.Data)
				.ToArray();


            //Объект показ регистрации эксперта 
            var registryTypes = EnumExtensions.ToEnumList(typeof(WorkerSearchSubjects));

            cb_registryType.Bind(registryTypes, "Value", "Description");
            // Starts in the "registered for any subject" mode, which is the mode where the
            // category and third-check editors are shown.
            cb_registryType.EditValue = (int)WorkerSearchSubjects.RegistationAnySubject;

            BindExpertCategories(); 
            BindThirdVerifyAcc();
        }

        /// <summary>
        /// заполнить экспертнеые категории
        /// </summary>
        private void BindExpertCategories() {
            cb_categories.Bind(RbdcExpertCategories.GetNameEntities());
        }

        /// <summary>
        /// заполнить допуск к третьей проверке
        /// </summary>
        private void BindThirdVerifyAcc() {
            var result = new List<INameEntity<int>>();
            // ThirdVerifyAcc reads these by ItemIndex, not by value, so their order decides the
            // result: index 0 means no filter, 1 means true and 2 means false.
            result.Add(new NameEntity<int>(0, string.Empty));
            result.Add(new NameEntity<int>(1, "Есть"));
            result.Add(new NameEntity<int>(2, "Нет"));
            cb_ThirdVerifyAcc.Bind(result);
        }

        /// <summary>
        /// Выбраны ли специализации/предметы
        /// </summary>
        public bool HasChange
        {
            get { return !this.IsDefaultState(); }
        }

        /// <summary>
        /// Очистить контрол
        /// </summary>
        public void ClearForm()
        {
            // Reuses the deselect-all handler with null arguments, because that handler ignores
            // its sender and arguments.
            bt_deselectAll_Click(null, null);
            // The registry type is set to the raw value 0, and the third-check editor goes back to
            // its blank first item.
            cb_registryType.EditValue = 0;
            cb_ThirdVerifyAcc.EditValue = 0;
            
            // сбросить категории
            foreach (CheckedListBoxItem categoryItem in cb_categories.Properties.GetItems()) {
                categoryItem.CheckState = CheckState.Unchecked;
            }
            // Clearing EditValue as well as the item check states resets both the item list and
            // the editor's displayed value.
            cb_categories.EditValue = null;
        }

        /// <summary>
        /// Получить целый список Joins, необходимых для поиска по предмету/специализации
        /// </summary>
        public string Joins
        {
            get
            {
                StringBuilder joinBuilder = new StringBuilder();
                
                // Every read starts a new parameter dictionary. Params adds keys with
                // Dictionary.Add, so reading Params twice without reading Joins in between throws
                // on duplicate keys.
                ParamsValue = new Dictionary<string, object>();

                // When Subjects is empty (nothing checked and no category or third-check filter),
                // no join is added, and Params also adds no condition.
                if (Subjects.Length == 0) 
				{
					return joinBuilder.ToString();
				}

				switch (RegistryType)
				{
					case WorkerSearchSubjects.RegistationAnySubject:
						{
							// Plain inner joins give one row per matching expert subject. The
							// actual filtering comes from the WHERE fragments that Params builds
							// for this mode.
							joinBuilder.Append(@"JOIN rbd_ExpertsSubjects es ON es.ExpertID = e.ExpertID
                                        JOIN dat_Subjects sub ON sub.SubjectCode = es.SubjectCode ");

							break;
						}
					case WorkerSearchSubjects.RegistationAllSubject:
						{
							// Keeps experts whose matching subject rows number at least
							// :SubjectLength. For example, checking "3_17" sets the length to 2,
							// so an expert needs both codes. The optional third-check and category
							// conditions are placed inside the subquery, so they reduce the rows
							// being counted.
							joinBuilder.Append(String.Format(@"JOIN 
                                (
                                    SELECT e1.ExpertID
                                    FROM rbd_Experts e1
                                    JOIN rbd_ExpertsSubjects es ON es.ExpertID = e1.ExpertID
                                    JOIN dat_Subjects sub ON sub.SubjectCode = es.SubjectCode
                                    where sub.SubjectCode in (:SubjectCode)	{0} {1}
                                    GROUP BY e1.ExpertID
                                    HAVING COUNT(sub.SubjectCode) >= :SubjectLength
                                ) e1 ON e1.ExpertID = e.ExpertID ", 
								ThirdVerifyAcc.HasValue ? " and es.ThirdVerifyAcc = :ThirdVerifyAcc " : string.Empty,
                                SelectedExpertCategories.Length > 0 ? " and es.ExpertCategoryID in (:Categories)  " : string.Empty));

							break;
						}
					case WorkerSearchSubjects.NotRegistationAnySubject:
						{
							// Left joins keep experts who have no subjects at all. The count of
							// matching codes below :SubjectLength selects experts who lack at
							// least one chosen code. For example, with 3 chosen codes and 2 held,
							// 2 < 3, so the expert is included.
							joinBuilder.Append(@"JOIN 
                                (
                                    SELECT e1.ExpertID
	                                FROM rbd_Experts e1
                                    left JOIN rbd_ExpertsSubjects es ON es.ExpertID = e1.ExpertID
                                    left JOIN dat_Subjects sub ON sub.SubjectCode = es.SubjectCode and sub.SubjectCode in (:SubjectCode)                                    
                                    GROUP BY e1.ExpertID
                                    HAVING COUNT(sub.SubjectCode) < :SubjectLength
                                ) e1 ON e1.ExpertID = e.ExpertID ");

							break;
						}
					case WorkerSearchSubjects.NotRegistationAllSubject:
						{
							// A count of zero matching codes selects experts who hold none of the
							// chosen subjects. This mode uses only :SubjectCode.
							joinBuilder.Append(@"JOIN 
                                (
                                    SELECT e1.ExpertID
                                    FROM rbd_Experts e1
                                    left JOIN rbd_ExpertsSubjects es ON es.ExpertID = e1.ExpertID
                                    left JOIN dat_Subjects sub ON sub.SubjectCode = es.SubjectCode and sub.SubjectCode in (:SubjectCode)                                    
                                    GROUP BY e1.ExpertID
                                    HAVING COUNT(sub.SubjectCode) = 0
                                ) e1 ON e1.ExpertID = e.ExpertID ");

							break;
						}
				}

				return joinBuilder.ToString();
            }
        }

        /// <summary>
        /// Параметры
        /// </summary>
        public string Params
        {
            get
            {
				StringBuilder queryBuilder = new StringBuilder();

                if (Subjects.Length > 0) 
				{
				// Each fragment ends with " and ", so the caller must append a further condition
				// after it. WHERE text is produced only for the "any subject" mode, since the
				// other modes filter inside the subquery from Joins.
				if (RegistryType == WorkerSearchSubjects.RegistationAnySubject) {
					queryBuilder.Append(String.Format(" sub.SubjectCode in (:SubjectCode) and "));
				}

					ParamsValue.Add("SubjectCode", Subjects);

					if (RegistryType == WorkerSearchSubjects.NotRegistationAnySubject ||
					    RegistryType == WorkerSearchSubjects.RegistationAllSubject) {
						// When nothing is checked, Subjects is the full _allSpecs list, so
						// requiring all of it would be too strict. The "all subjects" mode then
						// requires only 1 matching row.
						ParamsValue.Add("SubjectLength",
							RegistryType == WorkerSearchSubjects.RegistationAllSubject && cb_subjectList.CheckedItems.Count == 0
								? 1
								: Subjects.Length);
					}

					// In the "all subjects" mode only the parameter is added, because Joins
					// already wrote this condition into its subquery. The two "not registered"
					// modes ignore this filter.
					if (ThirdVerifyAcc.HasValue) {
						if (RegistryType == WorkerSearchSubjects.RegistationAnySubject) {
							queryBuilder.Append(" es.ThirdVerifyAcc = :ThirdVerifyAcc and ");
							ParamsValue.Add("ThirdVerifyAcc", ThirdVerifyAcc.Value);
						}
						else if (RegistryType == WorkerSearchSubjects.RegistationAllSubject)
							ParamsValue.Add("ThirdVerifyAcc", ThirdVerifyAcc.Value);
					}   
                    // Categories follow the same split as third-check access: a WHERE condition
                    // for "any subject", only a parameter for "all subjects", and nothing for the
                    // "not registered" modes.
                    if (SelectedExpertCategories.Length > 0) {
				        if (RegistryType == WorkerSearchSubjects.RegistationAnySubject) {
				            queryBuilder.Append(" es.ExpertCategoryID in (:Categories) and ");
                            ParamsValue.Add("Categories", SelectedExpertCategories); 
				        } else if(RegistryType == WorkerSearchSubjects.RegistationAllSubject) {
                            ParamsValue.Add("Categories", SelectedExpertCategories); 
				        }	        
			        }
				}

				return queryBuilder.ToString();
            }
        }

        /// <summary>
        /// Параметры для запроса
        /// </summary>
        public IDictionary<string, object> ParamsValue { get; private set; }

        #endregion

        /// <summary>
        /// Выбранные специализации/предметы
        /// </summary>
        [DefaultValueControl(new Int32[] {})]
        public Int32[] Subjects
        {
            get
            {
                List<Int32> result = new List<Int32>();

                // если ничего не выбрали
                if (cb_subjectList.CheckedItems.Count == 0) 
				{
                    // When nothing is checked and no other filter is set, the loop below does not
                    // run and an empty array is returned, which turns the subject search off.
                    if (SelectedExpertCategories.Any() || ThirdVerifyAcc.HasValue) 
					{
						return _allSpecs;
					}
				}

                for (int i = 0; i < cb_subjectList.CheckedItems.Count; i++)
                {
                    //Такой подход обусловлен тем что, специализации схлопнуты в одну но могут содержать в себе несколько кодов
                    var array = cb_subjectList.CheckedItems[i].ToString().Split('_');

                    if (array.Length > 0) 
					{
						result.AddRange(array.Select(c => c.To<Int32>()));
					}
        }

                return result.ToArray();
            }
            set
            {
                // A specialization is checked when one of its subject codes is given (a template
                // restores the codes it saved).
                var codes = new HashSet<Int32>(value ?? new Int32[0]);
                // A null value is treated as empty, which unchecks every item. For example, the
                // value [17] checks the item "3_17" and unchecks the items that contain neither
                // code.
                for (int i = 0; i < cb_subjectList.ItemCount; i++)
                {
                    var item = cb_subjectList.GetItem(i) as INameEntity<string>;
                    var itemCodes = item == null ? new Int32[0] : item.ID.Split('_').Select(c => c.To<Int32>()).ToArray();
                    cb_subjectList.SetItemChecked(i, itemCodes.Any(codes.Contains));
                }
            }
        }

        /// <summary>
        /// Тип регистрации эксперта
        /// </summary>
        [DefaultValueControl(WorkerSearchSubjects.RegistationAnySubject)]
        public WorkerSearchSubjects RegistryType
        {
            get
            {
                // This unboxing cast expects EditValue to hold the enum value or its underlying
                // int.
                return (WorkerSearchSubjects)cb_registryType.EditValue;
            }
        }

        /// <summary>
        /// Выбранные категории экспертизы
        /// </summary>
        [DefaultValueControl(new Int32[] {})]
        public Int32[] SelectedExpertCategories
        {
            get
            {
                return cb_categories.GetCobmoSelected();
            }
        }
        
        /// <summary>
        /// Допуск к третьей проверке
        /// </summary>
        [DefaultValueControl((object)null)]
        public bool? ThirdVerifyAcc
        {
            get
            {
                // Any index outside 0..2, such as -1 when nothing is selected, means no filter.
                switch (cb_ThirdVerifyAcc.ItemIndex) {
                    case 0:
                        return null;
                    case 1:
                        return true;
                    case 2:
                        return false;
                    default:
                        return null;
                }
            }
        }
        
        /// <summary>
        /// Выделить все элементы
        /// </summary>
        private void bt_selectAll_Click(object sender, EventArgs e)
        {
            for(int i = 0; i < cb_subjectList.ItemCount; i++)
            {
                cb_subjectList.SetItemChecked(i, true);
            }
        }

        /// <summary>
        /// Снять выделение со всех элементов
        /// </summary>
        private void bt_deselectAll_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < cb_subjectList.ItemCount; i++)
            {
                cb_subjectList.SetItemChecked(i, false);
            }
        }

        /// <summary>
        /// очистить otracker 7610
        /// </summary>
        private void cb_registryType_KeyUp(object sender, KeyEventArgs e) {
            // The Delete key clears the editor that raised the event, chosen by its type: a
            // checked combo gets null and a refreshed display, and a lookup gets -1. This lets the
            // handler serve editors of either kind.
            if (e.KeyValue == (int)Keys.Delete) {
                if (sender is CheckedComboBoxEdit) {
                    ((CheckedComboBoxEdit)sender).EditValue = null;
                    ((CheckedComboBoxEdit)sender).RefreshEditValue();
                }
                else if (sender is LookUpEdit) {
                    ((LookUpEdit)sender).EditValue = -1;
                    ((LookUpEdit)sender).Refresh();
                }
            } 
        }

        /// <summary>
        /// otracker:7697
        /// </summary>
        private void cb_registryType_EditValueChanged(object sender, EventArgs e) {
            // The category and third-check editors are shown only in the two "registered" modes,
            // because Joins and Params use those filters only there.
            this.labelCategory.Visible = this.cb_categories.Visible = this.cb_ThirdVerifyAcc.Visible =  this.labelThirdCheck.Visible = this.RegistryType == WorkerSearchSubjects.RegistationAnySubject ||
                                                                                   this.RegistryType == WorkerSearchSubjects.RegistationAllSubject;
        }
    }
}
