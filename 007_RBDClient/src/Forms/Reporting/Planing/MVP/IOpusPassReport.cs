using System;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Reporting.Planing.MVP
{
    /// <summary>
    /// Интерфейс формы печати пропускных документов
    /// </summary>
    public interface IOpusPassReport : IReportView
    {
        /// <summary>
        /// Поток
        /// </summary>
        int? SelectedWave { get; set; }

        /// <summary>
        /// МОУО      
        /// </summary>
        Guid? SelectedGovernment { get; set; }

        /// <summary>
        /// ОУО
        /// </summary>
        Guid? SelectedArea { get; set; }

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
        bool PrintAllParcipantPass { get;}
    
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
        /// есть превью экспорта, или нет
        /// </summary>
        bool HasPreview { get; set; }

        /// <summary>
        /// Unlike IPassReport, this view takes a single Moyo and Ate, not arrays of them.
        /// </summary>
        bool IsDistinct { get; set; }

        /// <summary>
        /// Switches the dialog between Normal, HideFilter (export settings only) and Print.
        /// </summary>
        OpusPassReportDialogState FormState { get; set; }

        /// <summary>
        /// Raised by the view, separate from the show and export events of IReportView.
        /// </summary>
        event EventHandler OnPrintNext;
        /// <summary>
        /// currentStep counts within count; schoolCode is nullable and may be passed as null.
        /// </summary>
        void SetStep(int count, int currentStep, int? schoolCode, string schoolName);
        /// <summary>
        /// Read-only; only the view decides this.
        /// </summary>
        bool Print { get; }
        /// <summary>
        /// Unlike IPassReport, the title can be set and read here.
        /// </summary>
        string FormTitle { get; set; }
    }
}
