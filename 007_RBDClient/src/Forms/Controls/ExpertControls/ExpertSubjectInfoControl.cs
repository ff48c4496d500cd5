/*
 * Shows expert subject groups in a grid, one ExpertsToSubjectNameEntity row per group of subject
 * codes, and lets the user choose groups and set each one's category, third-check access and
 * oral-part check. Callers bind the categories, rows and voice subject codes, then read or write
 * SubjectsSelected, which converts between grid rows and one ExpertsSubjectsEntity per subject
 * code. CustomRowCellEdit picks each cell's editor from the row's Choose flag, its category and
 * the voice codes. Toggling Choose or picking FistCategory resets the focused row's third-check
 * flag to false and its category to FistCategory.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using RBD.Client.Common.Entity;

using RBD.Common.Enums;


namespace RBD.Client.Forms.Controls.ExpertControls
{
	/// <summary>
	/// Контрол выбора предметов экспертов
	/// </summary>
	public partial class ExpertSubjectInfoControl : DevExpress.XtraEditors.XtraUserControl
	{
		private bool _isEnabled;
		private LockType _gridLockType;
		/// <summary>
		/// Empty rather than null, so the Intersect in gridView_CustomRowCellEdit works before
		/// BindVoiceSubjects is called.
		/// </summary>
		private int[] _voiceSubjects = new int[0];
	    public delegate bool OnSubjectsCheckingEventHandler(CheckState checkState, int[] subjectCodes);


	    public ExpertSubjectInfoControl()
		{
			InitializeComponent();

            gridViewSubjects.CustomRowCellEdit += gridView_CustomRowCellEdit;
            // CellValueChanging fires while the Choose checkbox is being toggled, before the grid
            // commits the value itself.
            gridViewSubjects.CellValueChanging += GridViewSubjectsOnCellValueChanging; 
		}

        private void GridViewSubjectsOnCellValueChanging(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
	    {
	        // Only the Choose column triggers a reset; edits in other columns pass through
	        // unchanged.
	        if (e.Column.FieldName == colChoose.FieldName)
	        {
	            bool choose = (bool)e.Value;
	            RefreshRow(choose);
	        }
	    } 

        /// <summary>
        /// Обновляет значения строки по умолчанию: категории, допуск к третьей проверке
        /// </summary>
        private void RefreshRow(bool choose)
        {
            // Writes the new Choose value immediately, so the row already reflects the checkbox
            // before the defaults are applied.
            SetGridValue(SelectedRow, colChoose, choose);            

            // Both checking and unchecking reset the row. For example, ticking a row whose
            // category was 5 with third check on leaves it with FistCategory and third check off.
            RefreshCategory();                           
        }

        /// <summary>
        /// Устанавливает значение в заданной сущности
        /// </summary>
        private void SetGridValue(ExpertsToSubjectNameEntity entity, DevExpress.XtraGrid.Columns.GridColumn column, object value)
        {
            // BeginUpdate and EndUpdate bracket the single write so the view repaints once.
            gridViewSubjects.BeginUpdate();
            gridViewSubjects.SetRowCellValue(GetRowHandleByEntity(entity), column, value);
            gridViewSubjects.EndUpdate();
        }


	    /// <summary>
	    /// Передает список категории для связи
	    /// </summary>
	    public void BindCategory(List<INameEntity<int>> categories)
	    {
            repositoryItemLookUpEdit1.Bind(categories);
	    }

	    /// <summary>
	    /// Передает список доступных предметов
	    /// </summary>
	    public void BindSubjects(ExpertsToSubjectNameEntity[] subjects)
	    {
            gridControl1.DataSource = subjects;
	    }

        /// <summary>
        /// Передает список доступных предметов для устной части
        /// </summary>
        public void BindVoiceSubjects(int[] subjects)
        {
            _voiceSubjects = subjects;            
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public LockType IsLocked
		{
			get { return _gridLockType; }
			set { _gridLockType = value; }
		}


		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public bool IsEnabled
		{
			get { return _isEnabled; }
			set
			{
				// Only these four columns follow the flag; colSubjectName stays read-only either
				// way.
				colChoose.OptionsColumn.AllowEdit = value;
				colThirdCheck.OptionsColumn.AllowEdit = value;
				colCategory.OptionsColumn.AllowEdit = value;
			    colCheckVoiceAllowed.OptionsColumn.AllowEdit = value;

				_isEnabled = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public IEnumerable<ExpertsSubjectsEntity> SubjectsSelected
		{
			get
			{
                // Flattens each chosen row into one entity per subject code, all sharing the row's
                // settings. A chosen row with codes {1, 2} and category 3 yields two entities,
                // codes 1 and 2, both with category 3. Unchosen rows contribute nothing.
                List<ExpertsSubjectsEntity> entities = new List<ExpertsSubjectsEntity>();
                var subjectsEntities = ExpertSubjects.Where(x => x.Choose).ToArray();
			    
                foreach (var subjects in subjectsEntities)
			    {
			        var curEntities = subjects.SubjectCodes.Select(itemSubject => new ExpertsSubjectsEntity
			                                                                          {
			                                                                              SubjectCode = itemSubject,
			                                                                              ExpertCategoryId = subjects.ExpertCategoryId,
			                                                                              ThirdCheckAcc = subjects.ThirdCheckAcc,
			                                                                              CheckVoiceAllowed = subjects.CheckVoiceAllowed
			                                                                          });
                    entities.AddRange(curEntities);		         
			    }

				return entities;
			}
			set
			{
				foreach (var subjectsEntity in ExpertSubjects)
				{
				    if (subjectsEntity == null) continue;

					// Collects the incoming entities whose subject code belongs to this row; the
					// row counts as chosen if any of them match.
					var all = value.Where(x => subjectsEntity.SubjectCodes.Contains(x.SubjectCode)).ToArray();
					if (all.Any() && all.FirstOrDefault() != null)
					{
					    // Category, category name and third-check flag come from the first match
					    // only, while the oral check is on if any match has it. Matches (code 1,
					    // no voice) and (code 2, voice) give CheckVoiceAllowed true.
					    var first = all.FirstOrDefault();
						subjectsEntity.Choose = true;
						subjectsEntity.ExpertCategoryId = first.ExpertCategoryId;
                        subjectsEntity.ExpertCategoryName = first.ExpertCategoryName;
						subjectsEntity.ThirdCheckAcc = first.ThirdCheckAcc;
					    subjectsEntity.CheckVoiceAllowed = all.Any(x => x.CheckVoiceAllowed);
					}
					else
					{
						// Rows with no matching subject become unchosen, with category 0 and both
						// flags cleared.
						subjectsEntity.Choose = false;
						subjectsEntity.ExpertCategoryId = 0;
                        subjectsEntity.ExpertCategoryName = string.Empty;
						subjectsEntity.ThirdCheckAcc = false;
					    subjectsEntity.CheckVoiceAllowed = false;
					}
				}

				// The rows are changed in place, so the grid is told to re-read them.
				gridControl1.RefreshDataSource();
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public ExpertSubjectInfoControl Control
		{
			get { return this; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public IEnumerable<ExpertsToSubjectNameEntity> ExpertSubjects
		{
			// Falls back to an empty list when nothing of this type is bound, so SubjectsSelected
			// works on an unbound grid.
			get { return gridControl1.DataSource as IEnumerable<ExpertsToSubjectNameEntity> ?? new List<ExpertsToSubjectNameEntity>(); }
			set { gridControl1.DataSource = value; }
		}
        
        void gridView_CustomRowCellEdit(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
        {
            var view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            if (view == null) return;

            var entity = view.GetRow(e.RowHandle) as ExpertsToSubjectNameEntity;
            if (entity == null) return;
            
            // In the third-check cell, unchosen rows get a bare RepositoryItem instead of a check
            // box. Chosen rows get a fresh check editor, which is read-only when the row's
            // category equals FistCategory.
            if (e.Column.FieldName == colThirdCheck.FieldName)
            {
                if (!entity.Choose)
                {
                    e.RepositoryItem = new DevExpress.XtraEditors.Repository.RepositoryItem();
                }
                else
                {
                    var edit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
                    edit.ReadOnly = entity.ExpertCategoryId == FistCategory;
                    e.RepositoryItem = edit;                    
                }                
            }
            else if (e.Column.FieldName == colCheckVoiceAllowed.FieldName)
                {
                    // The oral-part check box is offered only for chosen rows that contain at
                    // least one code passed to BindVoiceSubjects.
                    if (entity.Choose && entity.SubjectCodes.Intersect(_voiceSubjects).Any())
                    {
                        var edit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();                        
                        e.RepositoryItem = edit;
                    }
                    else
                    {
                        e.RepositoryItem = new DevExpress.XtraEditors.Repository.RepositoryItem();
                    }                    
                }
            else if (e.Column.FieldName == colCategory.FieldName)
            {
                // All chosen rows share the one category drop-down; unchosen rows get a bare item.
                e.RepositoryItem = entity.Choose ? repositoryItemLookUpEdit1 : new DevExpress.XtraEditors.Repository.RepositoryItem();
            }     
        }


        /// <summary>
        /// Category id used as the default. Chosen rows are reset to it, and rows holding it get a
        /// read-only third-check cell.
        /// </summary>
        public int FistCategory { get; set; }

        public ExpertsToSubjectNameEntity SelectedRow
        {
            get
            {
                // Null when the focused row is not an ExpertsToSubjectNameEntity.
                return gridViewSubjects.GetFocusedRow() as ExpertsToSubjectNameEntity;        
            } 
        }

        private int GetRowHandleByEntity(ExpertsToSubjectNameEntity entity)
        {
            // Linear search over row handles 0 to RowCount - 1, comparing with ==. It returns -1
            // when the entity is not found.
            for (int i = 0; i < gridViewSubjects.RowCount; i++)
            {
                if (gridViewSubjects.GetRow(i) as ExpertsToSubjectNameEntity == entity) return i;
            }

            return -1;
        }

        private void repositoryItemLookUpEdit1_EditValueChanged(object sender, System.EventArgs e)
        {
            // The sender is the in-cell editor created from repositoryItemLookUpEdit1, hence the
            // cast to LookUpEdit.
            var lookup = sender as DevExpress.XtraEditors.LookUpEdit;
            if (lookup == null) return;

            // Only choosing FistCategory triggers a reset; choosing any other category keeps the
            // current third-check flag.
            if (lookup.EditValue is int && (int)lookup.EditValue == FistCategory) RefreshCategory();
        }


        /// <summary>
        /// Обновляет справочник категории и значения. Если выбрана основная категория, то допуск к третьей проверке false
        /// </summary>
        private void RefreshCategory()
        {
            // Both writes target the focused row: the third-check flag is cleared first, then the
            // category is set.
            SetGridValue(SelectedRow, colThirdCheck, false);
            SetGridValue(SelectedRow, colCategory, FistCategory);            
        }

	}
}
