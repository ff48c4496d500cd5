using System;
using RBD.Common.Enums;

namespace RBD.Client.Common.Entity {
    /// <summary>
    /// Полученные сертификаты.
    /// </summary>
    public class ParticipantCertEntity {
        /// <summary>
        /// Идентификатор.
        /// </summary>
        public Guid Id { get; set; }
        /// <summary>
        /// Код вхождения.
        /// </summary>
        public int WaveCode { get; set; }
        /// <summary>
        /// Наименование вхождения.
        /// </summary>
        public string WaveName { get; set; }
        /// <summary>
        /// Вхождение.
        /// </summary>
        public string Wave {
            // A wave code of zero means no wave, which gives empty text rather than a lone "0".
            get {
                return WaveCode == 0 
                    ? string.Empty 
                    : string.Format("{0} {1}", WaveCode, WaveName);
            }
        }
        /// <summary>
        /// Регистрационный номер.
        /// </summary>
        public string LicenseNumber { get; set; }
        /// <summary>
        /// Вероятностный номер.
        /// </summary>
        public string ProbableNumber { get; set; }
        /// <summary>
        /// Строка предметов.
        /// </summary>
        public string SubjectString { get; set; }
        /// <summary>
        /// Время печати.
        /// </summary>
        public string PrintTime { get; set; }
        /// <summary>
        /// Тип сертификата.
        /// </summary>
        public ParticipantCertType CertType { get; set; }
        /// <summary>
        /// Наименование типа сертификата.
        /// </summary>
        public string CertTypeName { get {
            return CertType.GetDescription();
        } }
        /// <summary>
        /// Статус.
        /// </summary>
        public string Status { get; set; }
        /// <summary>
        /// Дата импорта.
        /// </summary>
        public DateTime? ImportDate { get; set; }
        /// <summary>
        /// Причина отсутствия печати минорного.
        /// </summary>
        public MinorCertReasonPrint ReasonPrint { get; set; }
        /// <summary>
        /// Статус (текст).
        /// </summary>
        public string StatusText {
            get {
                // For minor certificates the print reason replaces the check status, so ImportDate
                // and Status are ignored for them.
                if (CertType == ParticipantCertType.Minor) {
                    return ReasonPrint.GetDescription();
                } else {
                    // A certificate with no import date is shown as unchecked, whatever Status
                    // holds.
                    return ImportDate.HasValue
                        ? string.Format("{0} ({1})", Status, ImportDate.Value.ToExamDateString())
                    : "Не проверено";
                }
            }
        }
    }
}
