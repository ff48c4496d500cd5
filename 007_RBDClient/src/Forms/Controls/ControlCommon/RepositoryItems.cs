using System.Collections.Generic;
using System.Drawing;
using DevExpress.XtraEditors.Repository;
using RBD.Common.Enums;

namespace RBD.Common
{
    /// <summary>
    /// Общие редакторы ячеек таблиц: картинка-признак (замок, галочка...) вместо значения ячейки
    /// и пустая ячейка. Редакторы создаются один раз и разделяются всеми таблицами.
    /// </summary>
    public static class RepositoryItems
    {
        private static readonly Dictionary<RbdImages, RepositoryItemPictureEdit> images = new Dictionary<RbdImages, RepositoryItemPictureEdit>();
        private static RepositoryItemTextEdit empty;

        /// <summary>
        /// Редактор, показывающий в ячейке картинку image (картинок в сборке нет: пустая заготовка 16×16)
        /// </summary>
        public static RepositoryItemPictureEdit GetImage(RbdImages image)
        {
            lock (images)
            {
                RepositoryItemPictureEdit item;
                if (!images.TryGetValue(image, out item))
                {
                    item = new RepositoryItemPictureEdit
                    {
                        Name = image.ToString(),
                        ReadOnly = true,
                        ShowMenu = false,
                        Tag = new Bitmap(16, 16)
                    };
                    images.Add(image, item);
                }
                return item;
            }
        }

        /// <summary>
        /// Редактор пустой ячейки: значение не показывается и не редактируется
        /// </summary>
        public static RepositoryItemTextEdit Empty
        {
            get
            {
                if (empty == null)
                {
                    empty = new RepositoryItemTextEdit { ReadOnly = true, AllowFocused = false };
                    empty.CustomDisplayText += (sender, e) => e.DisplayText = string.Empty;
                }
                return empty;
            }
        }
    }
}
