/*
 * Holds the bitmap of one printed page, with a shared Empty instance and an IsEmpty check.
 */
using System.Drawing;

namespace RBD.Client.Services
{
    public class PrintPageContent
    {
        #region Поля и свойства

        private Bitmap _image;

        public Bitmap Image
        {
            get { return _image; }
            private set { _image = value; }
        }

        public bool IsEmpty
        {
            // True for Empty and also for an instance built with a null bitmap.
            get { return Image == null; }
        }

        public static PrintPageContent Empty = new PrintPageContent();

        #endregion

        #region Конструкторы

        private PrintPageContent() { }


        public PrintPageContent(Bitmap image)
        {
            Image = image;
        }


        #endregion
    }
}
