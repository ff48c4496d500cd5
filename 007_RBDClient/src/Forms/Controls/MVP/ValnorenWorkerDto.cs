/*
 * Holds one worker's name, identity document, contacts, and certificate data as a row that can be
 * ticked for selection. A null-object subclass and one shared empty instance stand in for "no
 * worker". Read-only properties join the name parts and the document parts for display.
 */
using RBD.Client.Domain.Base;
using RBD.Common.Enums;
using RBD.Common.Interfaces;

namespace RBD.Client.Forms.Controls.MVP
{
    /// <summary>
    /// Adds no members beyond INull, so an empty worker can be told apart from a real one by its
    /// type.
    /// </summary>
    public class ValnorenWorkerDtoNull : ValnorenWorkerDto, INull
    {
        //Интерфейс для создания пустых объектов
    }

    public class ValnorenWorkerDto : GuidKeyBase, IChooseExtension
    {
        public string Surname { get; set; }
        public string Name { get; set; }
        public string SecondName { get; set; }
        public string DocumentSeries { get; set; }
        public string DocumentNumber { get; set; }
        public int DocumentTypeCode { get; set; }
        public string DocumentTypeName { get; set; }
        public int BirthYear { get; set; }
        public string ValnorenPosition { get; set; }
        public string Phones { get; set; }
        public string Mails { get; set; }
        public string Snils { get; set; }

        public Gender? Sex { get; set; }
        public int? SexProperty
        {
            // Write-only setter: a null value leaves Sex unchanged, while 1 sets Sex to (Gender)1.
            set { if (value.HasValue) Sex = (Gender) value.Value; }
        }

        public string CertificateSubject { get; set; }
        public string TokenSerial { get; set; }
        public string CertificateStatusName { get; set; }

        public string PassportSeriaNumber
        {
            // Always inserts one space, so a missing series and number give " ".
            get { return DocumentSeries + " " + DocumentNumber; }
        }

        public string FIO
        {
            // A null part formats as empty, so a missing SecondName leaves a trailing space, as in
            // "A B ".
            get { return string.Format("{0} {1} {2}", Surname, Name, SecondName); }
        }

        public bool Choose { get; set; }

        /// <summary>
        /// Указатель класса рабочего VALNOREN на пустой экземпляр класса
        /// </summary>
        public static readonly ValnorenWorkerDtoNull NullObject = new ValnorenWorkerDtoNull();

    }
}
