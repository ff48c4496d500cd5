using System.Drawing;

namespace RBD.Client.Forms.Reporting.StationsReport.MVP {
    /// <summary>
    /// Describes an image placed on a report page, with its position and the block size it
    /// occupies.
    /// </summary>
    public class ReportImage {
        #region Свойства
        /// <summary>
        /// Объект изображения, расположенного на странице
        /// </summary>
        public Image Image { get; private set; }

        /// <summary>
        /// Координаты изображения на странице
        /// </summary>
        public PointF Location { get; private set; }

        /// <summary>
        /// Размеры изображения на странице
        /// </summary>
        public Size BlockSize { get; private set; }

        /// <summary>
        /// Обрезать изображение по центру блока
        /// </summary>
        public bool CenterLocation { get; private set; }
        #endregion

        //----------------------------------------------------------------------
        #region Constructors
        /// <summary>
        /// Создает экземпляр объекта изображения на странице
        /// </summary>
        /// <param name="image">Изображение</param>
        /// <param name="location">Позиция на странице</param>
        public ReportImage(Image image, PointF location) : this(image, location, image.Size) {}

        /// <summary>
        /// Создает экземпляр объекта изображения на странице
        /// </summary>
        /// <param name="image">Изображение</param>
        /// <param name="location">Координаты на странице</param>
        /// <param name="blockSize">Размеры на странице</param>
        public ReportImage(Image image, PointF location, Size blockSize) {
            // The image is kept as given, so it must stay undisposed while this object is in use.
            // CenterLocation is never set here and stays false.
            Image = image;
            Location = location;
            BlockSize = blockSize;
        }
        #endregion
    }
}
