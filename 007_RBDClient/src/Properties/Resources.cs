/*
 * Serves the client's button, menu and status bar images by name through static properties, each
 * of which passes its own name string to Blank. Blank creates an image the first time a name is
 * requested and caches it. Every later read of the same property returns that same Bitmap object
 * for the life of the process.
 */
using System.Collections.Generic;
using System.Drawing;

namespace RBD.Client.Properties
{
    /// <summary>
    /// Картинки клиента (кнопки, меню, строка состояния). Файлов картинок в проекте нет:
    /// каждая картинка — пустая заготовка 16×16, одна на имя.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Keyed by the exact string each property passes in. Entries are never removed, so there
        /// is at most one per distinct name. The dictionary is also the lock object.
        /// </summary>
        private static readonly Dictionary<string, Bitmap> images = new Dictionary<string, Bitmap>();

        /// <summary>
        /// Returns the cached bitmap for the name, creating it on the first request. Because the
        /// instance is shared, disposing of it or drawing on it changes what every later caller of
        /// that name receives.
        /// </summary>
        private static Bitmap Blank(string name)
        {
            // The lock keeps the lookup and the add as one step. Two threads asking for a new name
            // at once cannot both create an image, and Add never meets a duplicate key.
            lock (images)
            {
                Bitmap image;
                if (!images.TryGetValue(name, out image))
                {
                    image = new Bitmap(16, 16);
                    images.Add(name, image);
                }
                return image;
            }
        }

        /// <summary>
        /// Ключ печати PDF (Foxit), который PdfHelper регистрирует при первом обращении: ключа нет, пустая строка.
        /// </summary>
        internal static string FoxitPdfPrintingLicense
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// The key is the string literal, not the property name, so renaming a property keeps its
        /// cache entry unless the string is changed too.
        /// </summary>
        internal static Bitmap _lock
        {
            get { return Blank("_lock"); }
        }

        internal static Bitmap add
        {
            get { return Blank("add"); }
        }

        internal static Bitmap apps
        {
            get { return Blank("apps"); }
        }

        internal static Bitmap call
        {
            get { return Blank("call"); }
        }

        internal static Bitmap down
        {
            get { return Blank("down"); }
        }

        internal static Bitmap file_edit
        {
            get { return Blank("file_edit"); }
        }

        internal static Bitmap file_open
        {
            get { return Blank("file_open"); }
        }

        internal static Bitmap flag_red
        {
            get { return Blank("flag_red"); }
        }

        internal static Bitmap gvHeaderFilterActive
        {
            get { return Blank("gvHeaderFilterActive"); }
        }

        internal static Bitmap info
        {
            get { return Blank("info"); }
        }

        internal static Bitmap ok
        {
            get { return Blank("ok"); }
        }

        internal static Bitmap reload
        {
            get { return Blank("reload"); }
        }

        internal static Bitmap remove
        {
            get { return Blank("remove"); }
        }

        internal static Bitmap save
        {
            get { return Blank("save"); }
        }

        internal static Bitmap select_all
        {
            get { return Blank("select_all"); }
        }

        internal static Bitmap select_none
        {
            get { return Blank("select_none"); }
        }

        internal static Bitmap stop
        {
            get { return Blank("stop"); }
        }

        internal static Bitmap time
        {
            get { return Blank("time"); }
        }

        internal static Bitmap trash
        {
            get { return Blank("trash"); }
        }
    }
}
