using RBD.Common.Interfaces;

namespace RBD.Client.MVP
{
    /// <summary>
    /// Тексты сообщений и названий отчётов под форму ГИА установки: они написаны для ЕГЭ, а в
    /// дистрибутиве ГИА-9 (регион распределения) экзамен называется ГИА-9.
    /// </summary>
    public static class GiaTextCorrector
    {
        private const string EgeName = "ЕГЭ";
        private const string Gia9Name = "ГИА-9";

        /// <summary>
        /// В дистрибутиве ГИА-9 «ЕГЭ» в тексте читается «ГИА-9»; иначе (и до того, как контейнер
        /// служб заполнен) текст не меняется.
        /// </summary>
        public static string Correct(string text)
        {
            if (string.IsNullOrEmpty(text) || !WinsdorContainer.Initialized)
            {
                return text;
            }
            return WinsdorContainer.GetContainer.Resolve<IConfigService>().IsDistribGia9 ? text.Replace(EgeName, Gia9Name) : text;
        }
    }
}
