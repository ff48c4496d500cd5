/*
 * Holds one row of a certificate grid: participant subject, worker names, status, token serial,
 * note, date, worker id and file name, plus a Choose flag for selection. CertificateDtoNull adds
 * only INull, so the shared NullObject reports IsNull true while an ordinary DTO reports false.
 */
using System;
using RBD.Client.Domain.Base;
using RBD.Common.Interfaces;

namespace RBD.Client.Forms.Controls.MVP
{
    public class CertificateDto :
        GuidKeyBase, IChooseExtension
    {
        /// <summary>
        /// Every caller shares this one instance, so property changes made on it are seen by all of
        /// them. Its Id stays Guid.Empty unless assigned, so IsNew is also true.
        /// </summary>
        public static readonly CertificateDto NullObject = new CertificateDtoNull();

        /// <summary>Фамилия участника.</summary>
        public string SubjectName { get; set; }

        /// <summary>Выбрано.</summary>
        public bool Choose { get; set; }

        /// <summary>Фамилия сотрудника.</summary>
        public string WorkerSurname { get; set; }

        /// <summary>Имя сотрудника.</summary>
        public string WorkerName { get; set; }

        /// <summary>Отчество сотрудника.</summary>
        public string WorkerSecondName { get; set; }

        /// <summary>ФИО сотрудника РЦОИ.</summary>
        public string ValnorenWorkerFio { get; set; }

        /// <summary>
        /// Joins the three parts with single spaces and trims only the ends, and null parts format
        /// as empty. A surname alone, "X", gives "X"; a missing middle part leaves two spaces
        /// inside, as in "X  Z".
        /// </summary>
        public string WorkerFio
        {
            get { return String.Format("{0} {1} {2}", WorkerSurname, WorkerName, WorkerSecondName).Trim(); }
        }

        /// <summary>Код статуса.</summary>
        public int? CertificateStatusId { get; set; }

        /// <summary>Название статуса.</summary>
        public string CertificateStatusName { get; set; }

        /// <summary>Серийник токена.</summary>
        public string TokenSerial { get; set; }

        /// <summary>Примечание.</summary>
        public string Description { get; set; }

        /// <summary>Дата выдачи.</summary>
        public DateTime? StatusDate { get; set; }

        /// <summary>Идентификатор сотрудника РЦОИ, спользованный при выдаче сертификата.</summary>
        public Guid? StationWorkerId { get; set; }

        /// <summary>Имя файла с сертификатом.</summary>
        public string FileName { get; set; }
    }

    /// <summary>
    /// Has no members of its own; implementing INull is what makes IsNull true.
    /// </summary>
    public class CertificateDtoNull :
        CertificateDto, INull
    {
    }
}
