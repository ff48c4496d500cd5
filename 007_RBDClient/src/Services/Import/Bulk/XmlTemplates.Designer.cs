namespace RBD.Client.Services.Import.Bulk {
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и т.д.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл.ResX, а затем перезапустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class XmlTemplates {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal XmlTemplates() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("RBD.Client.Services.Import.Bulk.XmlTemplates", typeof(XmlTemplates).Assembly);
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
        ///   Ищет localized string similar to .
        /// </summary>
        internal static string AltsDto {
            get {
                return ResourceManager.GetString("AltsDto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет localized string similar to .
        /// </summary>
        internal static string AnswersDto {
            get {
                return ResourceManager.GetString("AnswersDto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет localized string similar to .
        /// </summary>
        internal static string AppealsDto {
            get {
                return ResourceManager.GetString("AppealsDto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет localized string similar to .
        /// </summary>
        internal static string AppealTasksDto {
            get {
                return ResourceManager.GetString("AppealTasksDto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет localized string similar to .
        /// </summary>
        internal static string AreasDto {
            get {
                return ResourceManager.GetString("AreasDto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет localized string similar to .
        /// </summary>
        internal static string AuditoriumsDto {
            get {
                return ResourceManager.GetString("AuditoriumsDto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет localized string similar to .
        /// </summary>
        internal static string ComplectsDto {
            get {
                return ResourceManager.GetString("ComplectsDto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет localized string similar to .
        /// </summary>
        internal static string CurrentRegionDto {
            get {
                return ResourceManager.GetString("CurrentRegionDto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет localized string similar to .
        /// </summary>
        internal static string DatsBordersDto {
            get {
                return ResourceManager.GetString("DatsBordersDto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет localized string similar to .
        /// </summary>
        internal static string DatsGroupsDto {
            get {
                return ResourceManager.GetString("DatsGroupsDto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет localized string similar to .
        /// </summary>
        internal static string ExpertsDto {
            get {
                return ResourceManager.GetString("ExpertsDto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет localized string similar to .
        /// </summary>
        internal static string ExpertsExamsDto {
            get {
                return ResourceManager.GetString("ExpertsExamsDto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет localized string similar to .
        /// </summary>
        internal static string FinalMarksCDto {
            get {
                return ResourceManager.GetString("FinalMarksCDto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет localized string similar to .
        /// </summary>
        internal static string GovernmentsDto {
            get {
                return ResourceManager.GetString("GovernmentsDto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет localized string similar to .
        /// </summary>
        internal static string HumanTestsDto {
            get {
                return ResourceManager.GetString("HumanTestsDto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет localized string similar to .
        /// </summary>
        internal static string MarksCDto {
            get {
                return ResourceManager.GetString("MarksCDto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет localized string similar to .
        /// </summary>
        internal static string MarksDto {
            get {
                return ResourceManager.GetString("MarksDto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет localized string similar to .
        /// </summary>
        internal static string ParticipantPropertiesDto {
            get {
                return ResourceManager.GetString("ParticipantPropertiesDto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет localized string similar to .
        /// </summary>
        internal static string ParticipantsDto {
            get {
                return ResourceManager.GetString("ParticipantsDto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет localized string similar to .
        /// </summary>
        internal static string ParticipantsExamPlacesOnStationDto {
            get {
                return ResourceManager.GetString("ParticipantsExamPlacesOnStationDto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет localized string similar to .
        /// </summary>
        internal static string ParticipantsExamsDto {
            get {
                return ResourceManager.GetString("ParticipantsExamsDto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет localized string similar to .
        /// </summary>
        internal static string ParticipantsExamsOnStationDto {
            get {
                return ResourceManager.GetString("ParticipantsExamsOnStationDto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет localized string similar to .
        /// </summary>
        internal static string PlacesDto {
            get {
                return ResourceManager.GetString("PlacesDto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет localized string similar to .
        /// </summary>
        internal static string PrnfCertificatePrintMainDto {
            get {
                return ResourceManager.GetString("PrnfCertificatePrintMainDto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет localized string similar to .
        /// </summary>
        internal static string SchoolsDto {
            get {
                return ResourceManager.GetString("SchoolsDto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет localized string similar to .
        /// </summary>
        internal static string SheetsCDto {
            get {
                return ResourceManager.GetString("SheetsCDto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет localized string similar to .
        /// </summary>
        internal static string StationExamAuditoryDto {
            get {
                return ResourceManager.GetString("StationExamAuditoryDto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет localized string similar to .
        /// </summary>
        internal static string StationsDto {
            get {
                return ResourceManager.GetString("StationsDto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет localized string similar to .
        /// </summary>
        internal static string StationsExamsDto {
            get {
                return ResourceManager.GetString("StationsExamsDto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет localized string similar to .
        /// </summary>
        internal static string StationWorkerOnExamDto {
            get {
                return ResourceManager.GetString("StationWorkerOnExamDto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет localized string similar to .
        /// </summary>
        internal static string StationWorkersDto {
            get {
                return ResourceManager.GetString("StationWorkersDto", resourceCulture);
            }
        }
    }
}
