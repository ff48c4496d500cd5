namespace RBD.Client.Services.Import.Bulk.SQL {
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и т.д.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class SQLResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SQLResources() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("RBD.Client.Services.Import.Bulk.SQL.SQLResources", typeof(SQLResources).Assembly);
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
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на -- Delete region data
        ///--
        ///BEGIN TRY 
        ///      BEGIN TRANSACTION
        ///
        ///	-- Триггер не должен срабатывать 
        ///	exec sp_settriggerorder @triggername=&apos;OnCurrentRegionAddressDeactivate&apos;, @order=&quot;Last&quot;, @stmttype=&quot;DELETE&quot;
        ///
        ///	-- Очистка данных для импорта из ЭлМаш
        ///	delete from CurrentRegion where NetImport = 3
        ///
        ///	delete from CurrentRegionAddress where CurrRegionId not in (
        ///	select Id FROM CurrentRegion)
        ///	
        ///	delete from Participants where CreatorRegionId not in (
        ///	select Id FROM CurrentRegion)
        ///	
        ///	delete from Schools where SchoolCreatorId no [остаток строки не уместился]&quot;;.
        /// </summary>
        internal static string ClearRegionData {
            get {
                return ResourceManager.GetString("ClearRegionData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на SET NOCOUNT ON
        ///SET QUOTED_IDENTIFIER OFF
        ///
        ///PRINT &apos;-- DEFERED INDEXES --&apos; 
        ///
        ///-- drop CertificateKeys unique indexes and constrant dependence - because this index not switchable
        ///--select &apos;drop index [&apos;+name+&apos;] on [&apos;+OBJECT_NAME(object_id)+&apos;]&apos; from sys.indexes where is_unique = 1 and has_filter = 1 
        ///DROP INDEX [AK_CertificateKeys_RegionNumberAndKeyBegin] ON [dbo].[CertificateKeys]
        ///DROP INDEX [AK_CertificateKeys_RegionNumberAndKeyEnd] ON [dbo].[CertificateKeys]
        ///                
        ///--DROP INDEX [ix_AuditoriumsSubjects_Identifier] ON [dbo].[AuditoriumsSubjects]
        ///ALTER INDEX [ix_CurrentRegionAddress_FldExamLevelId] ON [CurrentRegionAddress] DISABLE
        ///ALTER INDEX [ix_CurrentRegionAddress_FldExammarkingHigh] ON [CurrentRegionAddress] DISABLE
        ///ALTER INDEX [ix_CurrentRegionAddress_FldLanguageId] ON [CurrentRegionAddress] DISABLE
        ///ALTER [остаток строки не уместился]&quot;;.
        /// </summary>
        internal static string CreateIndexes {
            get {
                return ResourceManager.GetString("CreateIndexes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на SET NOCOUNT ON
        ///SET QUOTED_IDENTIFIER OFF
        ///
        ///PRINT &apos;-- DEFERED INDEXES --&apos; 
        ///
        ///--select &apos;ALTER INDEX [&apos;+name+&apos;]  ON [&apos;+OBJECT_NAME(object_id)+&apos;] DISABLE &apos;
        ///--from    sys.indexes
        ///--where   type = 2 -- Nonclustered
        ///
        ///-- drop CertificateKeys unique indexes and constrant dependence - because this index not switchable
        ///--select &apos;drop index [&apos;+name+&apos;] on [&apos;+OBJECT_NAME(object_id)+&apos;]&apos; from sys.indexes where is_unique = 1 and has_filter = 1 
        ///DROP INDEX [AK_CertificateKeys_RegionNumberAndKeyBegin] ON [dbo].[CertificateKeys]
        ///DROP INDEX [AK_CertificateKeys_RegionNumberAndKeyEnd] ON [dbo].[CertificateKeys]
        ///                
        ///ALTER INDEX [ix_CurrentRegionAddress_FldExamLevelId] ON [CurrentRegionAddress] DISABLE
        ///ALTER INDEX [ix_CurrentRegionAddress_FldExammarkingHigh] ON [CurrentRegionAddress] DISABLE
        ///ALTER INDEX [ix_CurrentRegionAddress_FldLanguageId] [остаток строки не уместился]&quot;;.
        /// </summary>
        internal static string DropIndexes {
            get {
                return ResourceManager.GetString("DropIndexes", resourceCulture);
            }
        }
    }
}
