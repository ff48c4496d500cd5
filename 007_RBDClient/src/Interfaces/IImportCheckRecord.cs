namespace RBD.Client.Interfaces
{
    public interface IImportCheckRecord
    {
        /// <summary>
        /// Keyed by type T and an untyped id.
        /// </summary>
        void SetToCache<T>(object id);

        /// <summary>
        /// Overloads of Check&lt;T&gt;; only the three-argument form documents canNullable and
        /// innerImport.
        /// </summary>
        bool Check<T>(object id);
        bool Check<T>(object id, bool innerImport);

        /// <summary>
        /// Проверить наличие объекта в базе или кеше внешнего объекта. 
        /// При неудаче и при canNullable=false - показывается ошибка.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="id"></param>
        /// <param name="canNullable"></param>
        /// <param name="innerImport">true - импорт регионального файла. false - импорт сводного файла. Если атрибут в базе и не в файле - то в регионе ошибь. В сводном свершится дефолт.</param>
        /// <returns></returns>
        bool Check<T>(object id, bool canNullable, bool innerImport);
        /// <summary>
        /// Clears state between imports.
        /// </summary>
        void Clear();
    }
}
