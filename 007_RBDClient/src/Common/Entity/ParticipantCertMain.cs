using System;
using RBD.Client.Domain.Base;
using RBD.Client.Domain.Consolidation;
using RBD.Common.Enums;

namespace RBD.Client.Common.Entity {
    /// <summary>
    /// Сертификат участника.
    /// </summary>
    public class ParticipantCertMain : BaseGuidKey<ParticipantCertMain> {
        /// <summary>
        /// Идентификатор записи.
        /// </summary>
        public override Guid Id { get; set; }
        /// <summary>
        /// Идентификатор участника.
        /// </summary>
        public Guid ParticipantId { get; set; }
        /// <summary>
        /// Код района.
        /// </summary>
        public int AreaCode { get; set; }
        /// <summary>
        /// Код субъекта.
        /// </summary>
        public int GovernmentCode { get; set; }
        /// <summary>
        /// Код школы.
        /// </summary>
        public int SchoolCode { get; set; }
        /// <summary>
        /// Фамилия.
        /// </summary>
        public string Surname { private get; set; }
        /// <summary>
        /// Отчество.
        /// </summary>
        public string SecondName { private get; set; }
        /// <summary>
        /// Имя.
        /// </summary>
        public string Name { private get; set; }
        /// <summary>
        /// Класс (сортировка списка).
        /// </summary>
        public string PClass { get; set; }
        /// <summary>
        /// Код участника (сортировка списка).
        /// </summary>
        public string ParticipantCode { get; set; }
        /// <summary>
        /// ФИО.
        /// </summary>
        public string Fio { get { return string.Format("{0} {1} {2}", Surname, Name, SecondName); } }
        /// <summary>
        /// Серия документа.
        /// </summary>
        public string DocumentSeries { get; set; }
        /// <summary>
        /// Номер документа.
        /// </summary>
        public string DocumentNumber { get; set; }
        /// <summary>
        /// Документ.
        /// </summary>
        public string Document { get { return string.Format("{0} {1}", DocumentSeries, DocumentNumber); } }

        /// <summary>
        /// Номер регистрации.
        /// </summary>
        public string LicenseNumber { get; set; }

        /// <summary>
        /// Вероятностный номер.
        /// </summary>
        public string ProbableNumber { get; set; }

        /// <summary>
        /// Причина отсутствия печати минорного.
        /// </summary>
        public int ReasonPrint { get; set; }

        /// <summary>
        /// Причина отсутствия печати минорного (строкой).
        /// </summary>
        public string ReasonPrintS { get { 
            // The stored reason is a raw int, so text for it comes from the minor-print routine
            // and not from an enum description.
            return PrnrCertificatePrintMinor.ReasonPrintStatusString(ReasonPrint);
        } }

        /// <summary>
        /// Время формирования.
        /// </summary>
        public string PrintTime { get; set; }

        /// <summary>
        /// Время формирования (строкой).
        /// </summary>
        public string PrintTimeS { get { 
            // PrintTime is stored as text and reformatted on every read.
            return PrintTime.ToDateString();
        } }

        /// <summary>
        /// This is a shared sentinel instance that stands for "no certificate"; it should be
        /// compared by reference or by INull and never changed.
        /// </summary>
        public static readonly ParticipantCertMainNull NullObject = new ParticipantCertMainNull();
    }

    /// <summary>
    /// This marker type exists so callers can recognise the sentinel through INull.
    /// </summary>
    public class ParticipantCertMainNull : ParticipantCertMain, RBD.Client.Domain.Base.INull
    {
    }
}
