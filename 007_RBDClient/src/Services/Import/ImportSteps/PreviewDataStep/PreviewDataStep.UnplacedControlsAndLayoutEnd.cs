/*
 * Sets up summary grid columns, lookup editors, panels and category checkboxes, then ends batch
 * initialization and resumes layout across the control tree.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using RBD.Client.Services.Import.ImportSteps.Base;
using RBD.Client.Services.Import.ImportSteps.MVP.Interface;
using RBD;
using RBD.Client.Services.Import;

namespace RBD.Client.Services.Import.ImportSteps.PreviewDataStep
{
    public partial class PreviewDataStep : StepControlBase, IPreviewDataStep
    {
        /// <summary>
        /// Property assignments come first because the closing EndInit and ResumeLayout calls apply
        /// the deferred settings.
        /// </summary>
        private void InitializeComponentPart9()
        {
            // 
            // gridColumn94
            // 
            this.gridColumn94.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn94.Caption = "Удалённые";
            this.gridColumn94.FieldName = "Deleted";
            this.gridColumn94.Name = "gridColumn94";
            this.gridColumn94.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            this.gridColumn94.Visible = true;
            this.gridColumn94.VisibleIndex = 5;
            // 
            // gridColumn95
            // 
            this.gridColumn95.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.gridColumn95.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
            this.gridColumn95.AppearanceCell.Options.UseFont = true;
            this.gridColumn95.AppearanceCell.Options.UseForeColor = true;
            this.gridColumn95.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn95.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn95.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn95.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn95.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn95.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn95.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridColumn95.Caption = "Изменён код";
            this.gridColumn95.FieldName = "CodeChanged";
            this.gridColumn95.Name = "gridColumn95";
            this.gridColumn95.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            this.gridColumn95.Visible = true;
            this.gridColumn95.VisibleIndex = 6;
            // 
            // gridColumn96
            // 
            this.gridColumn96.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.gridColumn96.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
            this.gridColumn96.AppearanceCell.Options.UseFont = true;
            this.gridColumn96.AppearanceCell.Options.UseForeColor = true;
            this.gridColumn96.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn96.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn96.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn96.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn96.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn96.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn96.Caption = "Новые";
            this.gridColumn96.FieldName = "New";
            this.gridColumn96.Name = "gridColumn96";
            this.gridColumn96.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            this.gridColumn96.Visible = true;
            this.gridColumn96.VisibleIndex = 7;
            // 
            // gridColumn97
            // 
            this.gridColumn97.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.gridColumn97.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
            this.gridColumn97.AppearanceCell.Options.UseFont = true;
            this.gridColumn97.AppearanceCell.Options.UseForeColor = true;
            this.gridColumn97.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn97.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn97.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn97.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn97.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn97.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn97.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridColumn97.Caption = "Изменённые";
            this.gridColumn97.FieldName = "Changed";
            this.gridColumn97.Name = "gridColumn97";
            this.gridColumn97.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            this.gridColumn97.Visible = true;
            this.gridColumn97.VisibleIndex = 8;
            // 
            // gridColumn98
            // 
            this.gridColumn98.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.gridColumn98.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
            this.gridColumn98.AppearanceCell.Options.UseFont = true;
            this.gridColumn98.AppearanceCell.Options.UseForeColor = true;
            this.gridColumn98.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn98.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn98.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn98.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn98.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn98.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn98.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridColumn98.Caption = "Совпадают с БД";
            this.gridColumn98.FieldName = "DbEqualented";
            this.gridColumn98.Name = "gridColumn98";
            this.gridColumn98.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            this.gridColumn98.Visible = true;
            this.gridColumn98.VisibleIndex = 9;
            // 
            // gridColumn99
            // 
            this.gridColumn99.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.gridColumn99.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
            this.gridColumn99.AppearanceCell.Options.UseFont = true;
            this.gridColumn99.AppearanceCell.Options.UseForeColor = true;
            this.gridColumn99.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn99.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn99.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn99.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn99.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn99.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn99.Caption = "Формат";
            this.gridColumn99.FieldName = "Format";
            this.gridColumn99.Name = "gridColumn99";
            this.gridColumn99.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            this.gridColumn99.Visible = true;
            this.gridColumn99.VisibleIndex = 10;
            // 
            // gridColumn100
            // 
            this.gridColumn100.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.gridColumn100.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
            this.gridColumn100.AppearanceCell.Options.UseFont = true;
            this.gridColumn100.AppearanceCell.Options.UseForeColor = true;
            this.gridColumn100.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn100.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn100.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn100.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn100.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn100.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn100.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridColumn100.Caption = "Не уникальный код";
            this.gridColumn100.FieldName = "CodeNonUnique";
            this.gridColumn100.Name = "gridColumn100";
            this.gridColumn100.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            this.gridColumn100.Visible = true;
            this.gridColumn100.VisibleIndex = 11;
            this.gridColumn100.Width = 100;
            // 
            // gridColumn101
            // 
            this.gridColumn101.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.gridColumn101.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
            this.gridColumn101.AppearanceCell.Options.UseFont = true;
            this.gridColumn101.AppearanceCell.Options.UseForeColor = true;
            this.gridColumn101.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn101.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn101.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn101.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn101.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn101.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn101.Caption = "Устаревшие";
            this.gridColumn101.FieldName = "Obsolete";
            this.gridColumn101.Name = "gridColumn101";
            this.gridColumn101.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            this.gridColumn101.Visible = true;
            this.gridColumn101.VisibleIndex = 12;
            // 
            // gridColumn102
            // 
            this.gridColumn102.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.gridColumn102.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
            this.gridColumn102.AppearanceCell.Options.UseFont = true;
            this.gridColumn102.AppearanceCell.Options.UseForeColor = true;
            this.gridColumn102.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn102.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn102.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn102.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn102.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn102.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn102.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridColumn102.Caption = "Удалённые с участниками";
            this.gridColumn102.FieldName = "DeletedOYWithParticipants";
            this.gridColumn102.Name = "gridColumn102";
            this.gridColumn102.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            this.gridColumn102.Visible = true;
            this.gridColumn102.VisibleIndex = 13;
            this.gridColumn102.Width = 103;
            // 
            // gridColumn103
            // 
            this.gridColumn103.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.gridColumn103.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
            this.gridColumn103.AppearanceCell.Options.UseFont = true;
            this.gridColumn103.AppearanceCell.Options.UseForeColor = true;
            this.gridColumn103.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn103.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn103.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn103.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn103.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn103.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn103.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridColumn103.FieldName = "DeletedOYWithSbor";
            this.gridColumn103.Name = "gridColumn103";
            this.gridColumn103.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            this.gridColumn103.Visible = true;
            this.gridColumn103.VisibleIndex = 14;
            // 
            // gridColumn104
            // 
            this.gridColumn104.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.gridColumn104.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
            this.gridColumn104.AppearanceCell.Options.UseFont = true;
            this.gridColumn104.AppearanceCell.Options.UseForeColor = true;
            this.gridColumn104.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn104.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn104.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn104.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn104.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn104.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn104.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridColumn104.Caption = "Удалённые с распланированными участниками";
            this.gridColumn104.FieldName = "DeletedOYWithPlannedParticipants";
            this.gridColumn104.Name = "gridColumn104";
            this.gridColumn104.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            this.gridColumn104.Width = 108;
            // 
            // repositoryItemGridLookUpEdit2
            // 
            this.repositoryItemGridLookUpEdit2.AutoHeight = false;
            this.repositoryItemGridLookUpEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemGridLookUpEdit2.Name = "repositoryItemGridLookUpEdit2";
            this.repositoryItemGridLookUpEdit2.View = this.gridView10;
            // 
            // gridView10
            // 
            this.gridView10.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridView10.Name = "gridView10";
            this.gridView10.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView10.OptionsView.ShowGroupPanel = false;
            // 
            // repositoryItemLookUpEdit2
            // 
            this.repositoryItemLookUpEdit2.AutoHeight = false;
            this.repositoryItemLookUpEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemLookUpEdit2.DisplayMember = "Name";
            this.repositoryItemLookUpEdit2.Name = "repositoryItemLookUpEdit2";
            this.repositoryItemLookUpEdit2.NullText = "---";
            this.repositoryItemLookUpEdit2.ValueMember = "Name";
            // 
            // gridView11
            // 
            this.gridView11.GridControl = this.gridControl2;
            this.gridView11.Name = "gridView11";
            // 
            // panel26
            // 
            this.panel26.Controls.Add(this.linkLabel25);
            this.panel26.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel26.Location = new System.Drawing.Point(5, 611);
            this.panel26.Name = "panel26";
            this.panel26.Size = new System.Drawing.Size(819, 20);
            this.panel26.TabIndex = 3;
            // 
            // linkLabel25
            // 
            this.linkLabel25.AutoSize = true;
            this.linkLabel25.Location = new System.Drawing.Point(5, 5);
            this.linkLabel25.Name = "linkLabel25";
            this.linkLabel25.Size = new System.Drawing.Size(87, 13);
            this.linkLabel25.TabIndex = 4;
            this.linkLabel25.TabStop = true;
            this.linkLabel25.Text = "Экспорт в Excel";
            // 
            // panel27
            // 
            this.panel27.Controls.Add(this.panel28);
            this.panel27.Controls.Add(this.label15);
            this.panel27.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel27.Location = new System.Drawing.Point(5, 210);
            this.panel27.Name = "panel27";
            this.panel27.Size = new System.Drawing.Size(819, 32);
            this.panel27.TabIndex = 1;
            // 
            // panel28
            // 
            this.panel28.Controls.Add(this.checkButton2);
            this.panel28.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel28.Location = new System.Drawing.Point(532, 0);
            this.panel28.Name = "panel28";
            this.panel28.Size = new System.Drawing.Size(287, 32);
            this.panel28.TabIndex = 3;
            // 
            // checkButton2
            // 
            this.checkButton2.Location = new System.Drawing.Point(32, 6);
            this.checkButton2.Margin = new System.Windows.Forms.Padding(10);
            this.checkButton2.Name = "checkButton2";
            this.checkButton2.Padding = new System.Windows.Forms.Padding(10);
            this.checkButton2.Size = new System.Drawing.Size(254, 21);
            this.checkButton2.TabIndex = 3;
            this.checkButton2.Text = "Показать дополнительные категории >>>";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label15.Location = new System.Drawing.Point(-3, 10);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(143, 13);
            this.label15.TabIndex = 0;
            this.label15.Text = "Объекты для импорта:";
            // 
            // groupBox12
            // 
            this.groupBox12.Controls.Add(this.groupBox13);
            this.groupBox12.Controls.Add(this.groupBox14);
            this.groupBox12.Controls.Add(this.label16);
            this.groupBox12.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.groupBox12.Location = new System.Drawing.Point(5, 5);
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.Size = new System.Drawing.Size(819, 205);
            this.groupBox12.TabIndex = 0;
            this.groupBox12.TabStop = false;
            this.groupBox12.Text = "Выбор категорий объектов для импорта";
            // 
            // groupBox13
            // 
            this.groupBox13.Controls.Add(this.interactiveCheckBox1);
            this.groupBox13.Controls.Add(this.interactiveCheckBox10);
            this.groupBox13.Controls.Add(this.interactiveCheckBox11);
            this.groupBox13.Controls.Add(this.interactiveCheckBox12);
            this.groupBox13.Controls.Add(this.interactiveCheckBox13);
            this.groupBox13.Controls.Add(this.interactiveCheckBox14);
            this.groupBox13.Controls.Add(this.interactiveCheckBox16);
            this.groupBox13.Location = new System.Drawing.Point(316, 36);
            this.groupBox13.Name = "groupBox13";
            this.groupBox13.Padding = new System.Windows.Forms.Padding(5);
            this.groupBox13.Size = new System.Drawing.Size(300, 160);
            this.groupBox13.TabIndex = 17;
            this.groupBox13.TabStop = false;
            this.groupBox13.Text = "Дополнительные";
            // 
            // interactiveCheckBox1
            // 
            this.interactiveCheckBox1.Description = "";
            this.interactiveCheckBox1.EditValue = true;
            this.interactiveCheckBox1.Location = new System.Drawing.Point(5, 18);
            this.interactiveCheckBox1.Margin = new System.Windows.Forms.Padding(0);
            this.interactiveCheckBox1.Name = "interactiveCheckBox1";
            this.interactiveCheckBox1.Properties.AllowGrayed = true;
            this.interactiveCheckBox1.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.interactiveCheckBox1.Properties.Appearance.Options.UseFont = true;
            this.interactiveCheckBox1.Properties.Appearance.Options.UseTextOptions = true;
            this.interactiveCheckBox1.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.interactiveCheckBox1.Properties.Caption = "Новые";
            this.interactiveCheckBox1.Size = new System.Drawing.Size(294, 19);
            this.interactiveCheckBox1.TabIndex = 1;
            // 
            // interactiveCheckBox10
            // 
            this.interactiveCheckBox10.Description = "";
            this.interactiveCheckBox10.EditValue = true;
            this.interactiveCheckBox10.Location = new System.Drawing.Point(5, 37);
            this.interactiveCheckBox10.Margin = new System.Windows.Forms.Padding(0);
            this.interactiveCheckBox10.Name = "interactiveCheckBox10";
            this.interactiveCheckBox10.Properties.AllowGrayed = true;
            this.interactiveCheckBox10.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.interactiveCheckBox10.Properties.Appearance.Options.UseFont = true;
            this.interactiveCheckBox10.Properties.Appearance.Options.UseTextOptions = true;
            this.interactiveCheckBox10.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.interactiveCheckBox10.Properties.Caption = "Изменённые";
            this.interactiveCheckBox10.Size = new System.Drawing.Size(324, 19);
            this.interactiveCheckBox10.TabIndex = 15;
            // 
            // interactiveCheckBox11
            // 
            this.interactiveCheckBox11.Description = "";
            this.interactiveCheckBox11.EditValue = true;
            this.interactiveCheckBox11.Location = new System.Drawing.Point(5, 132);
            this.interactiveCheckBox11.Margin = new System.Windows.Forms.Padding(0);
            this.interactiveCheckBox11.Name = "interactiveCheckBox11";
            this.interactiveCheckBox11.Properties.AllowGrayed = true;
            this.interactiveCheckBox11.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.interactiveCheckBox11.Properties.Appearance.Options.UseFont = true;
            this.interactiveCheckBox11.Properties.Appearance.Options.UseTextOptions = true;
            this.interactiveCheckBox11.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.interactiveCheckBox11.Properties.Caption = "Удалённые с ППЭ, Работниками, Экспертами";
            this.interactiveCheckBox11.Size = new System.Drawing.Size(324, 19);
            this.interactiveCheckBox11.TabIndex = 14;
            // 
            // interactiveCheckBox12
            // 
            this.interactiveCheckBox12.Description = "";
            this.interactiveCheckBox12.EditValue = true;
            this.interactiveCheckBox12.Location = new System.Drawing.Point(5, 56);
            this.interactiveCheckBox12.Margin = new System.Windows.Forms.Padding(0);
            this.interactiveCheckBox12.Name = "interactiveCheckBox12";
            this.interactiveCheckBox12.Properties.AllowGrayed = true;
            this.interactiveCheckBox12.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.interactiveCheckBox12.Properties.Appearance.Options.UseFont = true;
            this.interactiveCheckBox12.Properties.Appearance.Options.UseTextOptions = true;
            this.interactiveCheckBox12.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.interactiveCheckBox12.Properties.Caption = "Формат";
            this.interactiveCheckBox12.Size = new System.Drawing.Size(321, 19);
            this.interactiveCheckBox12.TabIndex = 5;
            this.interactiveCheckBox12.TabStop = false;
            this.interactiveCheckBox12.ToolTip = "Объекты имеющие критичные не соответствия формату";
            // 
            // interactiveCheckBox13
            // 
            this.interactiveCheckBox13.Description = "";
            this.interactiveCheckBox13.EditValue = true;
            this.interactiveCheckBox13.Location = new System.Drawing.Point(5, 75);
            this.interactiveCheckBox13.Margin = new System.Windows.Forms.Padding(0);
            this.interactiveCheckBox13.Name = "interactiveCheckBox13";
            this.interactiveCheckBox13.Properties.AllowGrayed = true;
            this.interactiveCheckBox13.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.interactiveCheckBox13.Properties.Appearance.Options.UseFont = true;
            this.interactiveCheckBox13.Properties.Appearance.Options.UseTextOptions = true;
            this.interactiveCheckBox13.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.interactiveCheckBox13.Properties.Caption = "С неуникальным кодом";
            this.interactiveCheckBox13.Size = new System.Drawing.Size(271, 19);
            this.interactiveCheckBox13.TabIndex = 13;
            // 
            // interactiveCheckBox14
            // 
            this.interactiveCheckBox14.Description = "";
            this.interactiveCheckBox14.EditValue = true;
            this.interactiveCheckBox14.Location = new System.Drawing.Point(5, 113);
            this.interactiveCheckBox14.Margin = new System.Windows.Forms.Padding(0);
            this.interactiveCheckBox14.Name = "interactiveCheckBox14";
            this.interactiveCheckBox14.Properties.AllowGrayed = true;
            this.interactiveCheckBox14.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.interactiveCheckBox14.Properties.Appearance.Options.UseFont = true;
            this.interactiveCheckBox14.Properties.Appearance.Options.UseTextOptions = true;
            this.interactiveCheckBox14.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.interactiveCheckBox14.Properties.Caption = "Удалённые с участниками";
            this.interactiveCheckBox14.Size = new System.Drawing.Size(282, 19);
            this.interactiveCheckBox14.TabIndex = 10;
            // 
            // interactiveCheckBox16
            // 
            this.interactiveCheckBox16.Description = "";
            this.interactiveCheckBox16.EditValue = true;
            this.interactiveCheckBox16.Location = new System.Drawing.Point(5, 94);
            this.interactiveCheckBox16.Margin = new System.Windows.Forms.Padding(0);
            this.interactiveCheckBox16.Name = "interactiveCheckBox16";
            this.interactiveCheckBox16.Properties.AllowGrayed = true;
            this.interactiveCheckBox16.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.interactiveCheckBox16.Properties.Appearance.Options.UseFont = true;
            this.interactiveCheckBox16.Properties.Appearance.Options.UseTextOptions = true;
            this.interactiveCheckBox16.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.interactiveCheckBox16.Properties.Caption = "Устаревшие";
            this.interactiveCheckBox16.Size = new System.Drawing.Size(324, 19);
            this.interactiveCheckBox16.TabIndex = 7;
            this.interactiveCheckBox16.ToolTip = "Объекты, у которых дата изменения в БД больше даты изменения, указанной в импорти" +
    "руемых данных";
            // 
            // groupBox14
            // 
            this.groupBox14.Controls.Add(this.interactiveCheckBox18);
            this.groupBox14.Controls.Add(this.interactiveCheckBox19);
            this.groupBox14.Controls.Add(this.interactiveCheckBox20);
            this.groupBox14.Location = new System.Drawing.Point(10, 36);
            this.groupBox14.Name = "groupBox14";
            this.groupBox14.Padding = new System.Windows.Forms.Padding(5);
            this.groupBox14.Size = new System.Drawing.Size(300, 160);
            this.groupBox14.TabIndex = 16;
            this.groupBox14.TabStop = false;
            this.groupBox14.Text = "Критичные";
            // 
            // interactiveCheckBox18
            // 
            this.interactiveCheckBox18.Description = "";
            this.interactiveCheckBox18.Enabled = false;
            this.interactiveCheckBox18.Location = new System.Drawing.Point(5, 18);
            this.interactiveCheckBox18.Margin = new System.Windows.Forms.Padding(0);
            this.interactiveCheckBox18.Name = "interactiveCheckBox18";
            this.interactiveCheckBox18.Properties.AllowGrayed = true;
            this.interactiveCheckBox18.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.interactiveCheckBox18.Properties.Appearance.Options.UseForeColor = true;
            this.interactiveCheckBox18.Properties.Appearance.Options.UseTextOptions = true;
            this.interactiveCheckBox18.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.interactiveCheckBox18.Properties.Caption = "Некорректные";
            this.interactiveCheckBox18.Size = new System.Drawing.Size(321, 19);
            this.interactiveCheckBox18.TabIndex = 3;
            this.interactiveCheckBox18.ToolTip = "Объекты с некорректными данными, которые технически не могут быть записаны в БД";
            // 
            // interactiveCheckBox19
            // 
            this.interactiveCheckBox19.Description = "";
            this.interactiveCheckBox19.Location = new System.Drawing.Point(5, 37);
            this.interactiveCheckBox19.Margin = new System.Windows.Forms.Padding(0);
            this.interactiveCheckBox19.Name = "interactiveCheckBox19";
            this.interactiveCheckBox19.Properties.AllowGrayed = true;
            this.interactiveCheckBox19.Properties.Appearance.Options.UseTextOptions = true;
            this.interactiveCheckBox19.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.interactiveCheckBox19.Properties.Caption = "Удалённые";
            this.interactiveCheckBox19.Size = new System.Drawing.Size(294, 19);
            this.interactiveCheckBox19.TabIndex = 2;
            // 
            // interactiveCheckBox20
            // 
            this.interactiveCheckBox20.Description = "";
            this.interactiveCheckBox20.Location = new System.Drawing.Point(5, 56);
            this.interactiveCheckBox20.Margin = new System.Windows.Forms.Padding(0);
            this.interactiveCheckBox20.Name = "interactiveCheckBox20";
            this.interactiveCheckBox20.Properties.AllowGrayed = true;
            this.interactiveCheckBox20.Properties.Appearance.Options.UseTextOptions = true;
            this.interactiveCheckBox20.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.interactiveCheckBox20.Properties.Caption = "С изменённым кодом";
            this.interactiveCheckBox20.Size = new System.Drawing.Size(271, 19);
            this.interactiveCheckBox20.TabIndex = 9;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label16.Location = new System.Drawing.Point(7, 20);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(348, 13);
            this.label16.TabIndex = 0;
            this.label16.Text = "Выберите категории объектов, которые должны импортироваться";
            // 
            // PreviewDataStep
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel5);
            this.Name = "PreviewDataStep";
            this.Padding = new System.Windows.Forms.Padding(5);
            this.Size = new System.Drawing.Size(984, 677);
            this.panel5.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tab_Properties)).EndInit();
            this.tab_Properties.ResumeLayout(false);
            this.tab_OY.ResumeLayout(false);
            this.panel9.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gv_OY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewOY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookUpEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView4)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel19.ResumeLayout(false);
            this.groupBox_OY.ResumeLayout(false);
            this.groupBox_OY.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cb_OYNew.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_OYChanged.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_OYWithDeletedSbor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_OYCryticalFormat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_OYObsolete.Properties)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cb_DeletedOYWithPlanning.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_OYDeleted.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_OYCodeChanged.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_DeletedOYWithParticipants.Properties)).EndInit();
            this.tab_Participant.ResumeLayout(false);
            this.panel11.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gv_Participants)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewParticipants)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView5)).EndInit();
            this.panel10.ResumeLayout(false);
            this.panel10.PerformLayout();
            this.panel6.ResumeLayout(false);
            this.panel20.ResumeLayout(false);
            this.groupBox_Participants.ResumeLayout(false);
            this.groupBox_Participants.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cb_ParticipantNew.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_ParticipantChanged.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_ParticipantCodeChanged.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_ParticipantObsolete.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_ParticipantCryticalFormat.Properties)).EndInit();
            this.groupBox4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cb_ParticipantCodeNonUnique.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_ParticipantCryticalPlanningChanges.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_ParticipantDeleted.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_ParticipantWithDeletedExams.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_ParticipantWithoutExams.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_ParticipantPersonalDataChanged.Properties)).EndInit();
            this.tab_PPE.ResumeLayout(false);
            this.panel13.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gv_Stations)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewStations)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView7)).EndInit();
            this.panel12.ResumeLayout(false);
            this.panel12.PerformLayout();
            this.panel7.ResumeLayout(false);
            this.panel22.ResumeLayout(false);
            this.groupBox_PPE.ResumeLayout(false);
            this.groupBox_PPE.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cb_StationNew.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_PPEChanged.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_StationCryticalFormat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_StationObsolete.Properties)).EndInit();
            this.groupBox6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cb_PPECryticalPlanningChanges.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_PPEDeleted.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_PPEWithoutAuditoriums.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_StationCodeChanged.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_PPEWithDeletedAuditoriums.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_PPEWithIncorrectedAuditoriums.Properties)).EndInit();
            this.tab_StationWorkers.ResumeLayout(false);
            this.panel15.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gv_StationWorkers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewStationWorkers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView9)).EndInit();
            this.panel14.ResumeLayout(false);
            this.panel14.PerformLayout();
            this.panel8.ResumeLayout(false);
            this.panel23.ResumeLayout(false);
            this.groupBox_Workers.ResumeLayout(false);
            this.groupBox_Workers.PerformLayout();
            this.groupBox9.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cb_StationWorkerNew.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_WorkerChanged.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_WorkerCodeChanged.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_StationWorkerCryticalFormat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_StationWorkerObsolete.Properties)).EndInit();
            this.groupBox8.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cb_WorkerCodeNonUnique.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_DeletedWorkerPlannedInPPE.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_WorkerCryticalPlanningChanges.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_WorkerDeleted.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_WorkerWithChangedPersData.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_WorkerWithoutSpec.Properties)).EndInit();
            this.tab_Experts.ResumeLayout(false);
            this.panel16.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gv_Experts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewExperts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView8)).EndInit();
            this.panel17.ResumeLayout(false);
            this.panel17.PerformLayout();
            this.panel18.ResumeLayout(false);
            this.panel24.ResumeLayout(false);
            this.groupBox_Experts.ResumeLayout(false);
            this.groupBox_Experts.PerformLayout();
            this.groupBox11.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cb_ExpertNew.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_ExpertChanged.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_ExpertCryticalFormat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_ExpertObsolete.Properties)).EndInit();
            this.groupBox10.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cb_ExpertCodeNonUnique.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_ExpertDeleted.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_ExpertCodeChanged.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_ExpertWithChangedPersData.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_ExpertWithoutSpec.Properties)).EndInit();
            this.tab_Planning.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gv_Planning)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewPlanning)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView13)).EndInit();
            this.panel29.ResumeLayout(false);
            this.panel29.PerformLayout();
            this.panel30.ResumeLayout(false);
            this.panel31.ResumeLayout(false);
            this.groupBox_Planning.ResumeLayout(false);
            this.groupBox_Planning.PerformLayout();
            this.panel21.ResumeLayout(false);
            this.groupBox16.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cb_PlanningNew.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_ChangedPEOS.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_ChangedSWOE.Properties)).EndInit();
            this.groupBox17.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cb_DeletedEE.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_DeletedPEOS.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_DeletedSWOE.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_DeletedSEA.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).EndInit();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.interactiveCheckBox2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.interactiveCheckBox3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.interactiveCheckBox4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.interactiveCheckBox5.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.interactiveCheckBox6.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.interactiveCheckBox7.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.interactiveCheckBox8.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.interactiveCheckBox9.Properties)).EndInit();
            this.panel25.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookUpEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView11)).EndInit();
            this.panel26.ResumeLayout(false);
            this.panel26.PerformLayout();
            this.panel27.ResumeLayout(false);
            this.panel27.PerformLayout();
            this.panel28.ResumeLayout(false);
            this.groupBox12.ResumeLayout(false);
            this.groupBox12.PerformLayout();
            this.groupBox13.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.interactiveCheckBox1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.interactiveCheckBox10.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.interactiveCheckBox11.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.interactiveCheckBox12.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.interactiveCheckBox13.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.interactiveCheckBox14.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.interactiveCheckBox16.Properties)).EndInit();
            this.groupBox14.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.interactiveCheckBox18.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.interactiveCheckBox19.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.interactiveCheckBox20.Properties)).EndInit();
            this.ResumeLayout(false);

        }

    }
}
