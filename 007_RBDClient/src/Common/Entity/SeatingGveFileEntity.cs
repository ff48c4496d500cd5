/*
 * Describes one uploaded report file as a grid row. Date and size are stored as ready-formatted
 * strings, and the two id fields have no column attribute.
 */
using System;
using RBD.Client.Forms.Attributes;
using System.ComponentModel;

namespace RBD.Client.Common.Entity
{
    public class SeatingGveFileEntity
    {
        public Guid FileId { get; set; }
        public Guid StationExamFileId { get; set; }

        [GridColumn(Width = 70, HorzAlignment = DevExpress.Utils.HorzAlignment.Center), Description("Дата загрузки")]
        public string CreateDate { get; set; }

        [GridColumn, Description("Имя файла")]
        public string FileName { get; set; }

        [GridColumn(Width = 50, HorzAlignment = DevExpress.Utils.HorzAlignment.Center), Description("Размер")]
        public string FileSize { get; set; }

        [GridColumn, Description("Экзамен")]
        public string ExamName { get; set; }

        public int ExamGlobalId { get; set; }

        /// <summary>
        /// Fixed link text, "Save", shown in every row.
        /// </summary>
        [HyperlinkGridColumn(Width = 50)]
        public string Download
        {
            get
            {
                return "Сохранить";
            }
        }

        /// <summary>
        /// Fixed link text, "Delete", shown in every row.
        /// </summary>
        [HyperlinkGridColumn(Width = 50)]
        public string Delete
        {
            get
            {
                return "Удалить";
            }
        }
    }
}
