using System;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Reporting.Planing.MVP
{
    /// <summary>
    /// Интерфейс формы печати пропускных документов
    /// </summary>
    public interface IPassReport : IReportView
    {
        /// <summary>
        /// Поток
        /// </summary>
        int? SelectedWave { get; set; }

        /// <summary>
        /// МОУО      
        /// </summary>
        Guid[] SelectedGovernments { get; set; }

        /// <summary>
        /// ОУО
        /// </summary>
        Guid[] SelectedAreas { get; set; }

        ///<summary>
        /// ОО
        /// </summary>
        Guid[] SelectedSchools { get; set; }

        /// <summary>
        /// коды экзаменов
        /// </summary>
        int[] ExamIds { get; }

        /// <summary>
        /// печатать только новых участников
        /// </summary>
        bool PrintNewOnly { get; }

        /// <summary>
        /// печатать с актуальным статусом пропуска
        /// </summary>
        bool PrintNoActual { get; }

        /// <summary>
        /// печатать всех участников, имеющих допуск в пункт проведения
        /// </summary>
        bool PrintAllParcipantPass { get; }

        /// <summary>
        /// включая блокированных участников
        /// </summary>
        bool WithBlocked { get; }

        /// <summary>
        /// Read-only flag set only in the view, like the Print* options.
        /// </summary>
        bool AllRegPlaces { get;  }

        /// <summary>
        /// каталог экспорта
        /// </summary>
        string ExportPath { get; set; }

        /// <summary>
        /// тип файла экспорта
        /// </summary>
        RBD.Common.Enums.ReportExportType ExportType { get; set; }
       
        /// <summary>
        /// подробный отчет общий или в разрезе по ОО.
        /// </summary>
        bool DetailedToSchool { get; set; }

        /// <summary>
        /// подробный отчет общий или в разрезе по Экзамену. 
        /// Перебивает настройки DetailedToSchool
        /// </summary>
        bool DetailedToExam { get; set; }

        /// <summary>
        /// есть превью экспорта, или нет
        /// </summary>
        bool HasPreview { get; set; }

        /// <summary>
        ///  Дистрибуция
        /// </summary>
        bool IsDistinct { get; set; }

        /// <summary>
        /// Normal, HideFilter with only the export settings visible, or Print.
        /// </summary>
        PassReportDialogState FormState { get; set; }

        /// <summary>
        /// только регистрационный код
        /// </summary>
        bool OnlyRegistrationCode { get; }

        /// <summary>
        /// Government, area and school filters are arrays here, so one run can cover several of
        /// each; an empty array is allowed by the type.
        /// </summary>
        event EventHandler OnPrintNext;
        /// <summary>
        /// Step currentStep of count; schoolCode may be null, and schoolName is free text.
        /// </summary>
        void SetStep(int count, int currentStep, int? schoolCode, string schoolName);
        /// <summary>
        /// Read-only; only the view decides whether to print. Unlike IOpusPassReport, there is no
        /// FormTitle.
        /// </summary>
        bool Print { get;}
    }

    
}
