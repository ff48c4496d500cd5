namespace RBD.Client.Domain.Sql
{
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и т.д.
    /// </summary>
    // Этот класс был автоматически создан при помощи такого средства, как ResGen
    // посредством средства построения Visual Studio.
    // Чтобы внести изменения, отредактируйте файл .ResX и перезапустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class SqlQueries
    {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SqlQueries()
        {
        }

        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("RBD.Client.Domain.Sql.SqlQueries", typeof(SqlQueries).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Перезаписывает свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурса со строгой типизацией.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static string CertificateListSqlQuery
        {
            get
            {
                return ResourceManager.GetString("CertificateListSqlQuery", resourceCulture);
            }
        }

        internal static string StationListQuery
        {
            get
            {
                return ResourceManager.GetString("StationListQuery", resourceCulture);
            }
        }

        internal static string StationWorkerListQuery
        {
            get
            {
                return ResourceManager.GetString("StationWorkerListQuery", resourceCulture);
            }
        }

        internal static string ValnorenWorkerListQuery
        {
            get
            {
                return ResourceManager.GetString("ValnorenWorkerListQuery", resourceCulture);
            }
        }

        internal static string ValnorenWorkersListQuery
        {
            get
            {
                return ResourceManager.GetString("ValnorenWorkersListQuery", resourceCulture);
            }
        }
    }
}
