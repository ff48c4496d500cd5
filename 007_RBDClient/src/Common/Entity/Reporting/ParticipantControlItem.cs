/*
 * A row of the participant registration check registry, carrying government, area and school
 * identifiers, codes and names together with the participant's personal and document data.
 * Properties that are checked carry a Description with the display name and validator attributes
 * whose arguments set bounds, such as SizeValidator(1, 80) on the name parts. Derived read-only
 * properties build the full name, the document text, a fresh DocumentEntity and a warning message
 * when no exam is chosen. ParticipantId carries the ActiveRecord PrimaryKey attribute.
 */
using System;
using System.ComponentModel;
using Castle.ActiveRecord;
using RBD.Client.Common.Attributes;
using RBD.Client.Domain.Extensions;
using RBD.Common.Enums;

namespace RBD.Client.Common.Entity.Reporting
{
    /// <summary>
    /// Запись для реестра проверки регистрации участников
    /// </summary>
    public class ParticipantControlItem
    {
        /// <summary>
        /// Идентификатор ГУ
        /// </summary>
        private Guid _GovernmentId;
        public Guid GovernmentId
        {
            get { return _GovernmentId; }
            set { _GovernmentId = value; }
        }
        /// <summary>
        /// Код ГУ
        /// </summary>
        private string _GovernmentCode;
        public string GovernmentCode
        {
            get { return _GovernmentCode; }
            set { _GovernmentCode = value; }
        }
        /// <summary>
        /// Имя ГУ
        /// </summary>
        private string _GovernmentName;
        public string GovernmentName
        {
            get { return _GovernmentName; }
            set { _GovernmentName = value; }
        }
        /// <summary>
        /// Идентификтор МР
        /// </summary>
        private Guid _AreaId;
        public Guid AreaId
        {
            get { return _AreaId; }
            set { _AreaId = value; }
        }
        /// <summary>
        /// Код МР
        /// </summary>
        private string _AreaCode;
        public string AreaCode
        {
            get { return _AreaCode; }
            set { _AreaCode = value; }
        }
        /// <summary>
        /// Имя МР
        /// </summary>
        private string _AreaName;
        public string AreaName
        {
            get { return _AreaName; }
            set { _AreaName = value; }
        }
        /// <summary>
        /// Идентификатор ОУ/СПО
        /// </summary>
        private Guid _SchoolId;
        public Guid SchoolId
        {
            get { return _SchoolId; }
            set { _SchoolId = value; }
        }
        /// <summary>
        /// Код ОУ
        /// </summary>
        private string _SchoolCode;
        public string SchoolCode
        {
            get { return _SchoolCode; }
            set { _SchoolCode = value; }
        }
        /// <summary>
        /// Имя ОУ
        /// </summary>
        private string _SchoolName;
        public string SchoolName
        {
            get { return _SchoolName; }
            set { _SchoolName = value; }
        }
        private Guid _ParticipantId;
        /// <summary>
        /// Marked with Castle ActiveRecord's PrimaryKey attribute as the key of this record.
        /// </summary>
        [PrimaryKey]
        public Guid ParticipantId
        {
            get { return _ParticipantId; }
            set { _ParticipantId = value; }
        }
        private string _ParticipantCode;
        /// <summary>
        /// Checked by SizeValidator with bounds 1 and 16; it has no NullValidator, unlike the name
        /// parts below.
        /// </summary>
        [Description("Код участника")]
        [SizeValidator(1, 16)]
        public string ParticipantCode
        {
            get { return _ParticipantCode; }
            set { _ParticipantCode = value; }
        }
        private string _Surname;
        /// <summary>
        /// Stacks the null, size (bounds 1 and 80) and Cyrillic full-name validators; Name and
        /// SecondName carry the same set.
        /// </summary>
        [Description("Фамилия")]
        [SizeValidator(1, 80)]
        [NullValidator]
        [FullNameCyrillicValidator]
        public string Surname
        {
            get { return _Surname; }
            set { _Surname = value; }
        }
        private string _Name;
        [Description("Имя")]
        [SizeValidator(1, 80)]
        [NullValidator]
        [FullNameCyrillicValidator]

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        private string _SecondName;
        [Description("Отчество")]
        [SizeValidator(1, 80)]
        [NullValidator]
        [FullNameCyrillicValidator]
        public string SecondName
        {
            get { return _SecondName; }
            set { _SecondName = value; }
        }
        /// <summary>
        /// Same layout as the worker record: null parts become empty strings, so a missing
        /// SecondName leaves a trailing space.
        /// </summary>
        public string FIO
        {
            get { return string.Format("{0} {1} {2}", Surname, Name, SecondName); }
        }
        
        private string _DocumentSeries;
        public string DocumentSeries
        {
            get { return _DocumentSeries; }
            set { _DocumentSeries = value; }
        }
        private string _DocumentNumber;
        public string DocumentNumber
        {
            get { return _DocumentNumber; }
            set { _DocumentNumber = value; }
        }

        /// <summary>
        /// Builds a new DocumentEntity on every read from DocumentTypeCode, DocumentSeries and
        /// DocumentNumber, so it always reflects the current values and has no setter;
        /// DocumentEntityValidator checks the combined document rather than each part.
        /// </summary>
        [Description("Документ")]
        [DocumentEntityValidator]
        public DocumentEntity DocumentItem
        {
            get { return new DocumentEntity(DocumentTypeCode, DocumentSeries, DocumentNumber); }
        }

        /// <summary>
        /// Series and number joined by one space: "4510" and "123456" give "4510 123456", and a
        /// null series gives " 123456" with a leading space.
        /// </summary>
        public string ParticipantDoc
        {
            get { return string.Format("{0} {1}", DocumentSeries, DocumentNumber); }
        }
        /// <summary>
        /// Код вида документа участника
        /// </summary>
        private Nullable<int> _DocumentTypeCode;
        /// <summary>
        /// Nullable int that carries both NullValidator and SizeValidator with bounds 1 and 2.
        /// </summary>
        [Description("Тип документа")]
        [SizeValidator(1, 2)]
        [NullValidator]
        public Nullable<int> DocumentTypeCode
        {
            get { return _DocumentTypeCode; }
            set { _DocumentTypeCode = value; }
        }
        private string _RoomName;
        [Description("Класс")]
        [SizeValidator(1, 50)]
        [NameValidator]
        public string RoomName
        {
            get { return _RoomName; }
            set { _RoomName = value; }
        }
        /// <summary>
        /// Код категори уучастника
        /// </summary>
        private Nullable<int> _CategoryId;
        /// <summary>
        /// Same pattern as DocumentTypeCode: nullable, with NullValidator and SizeValidator bounds
        /// 1 and 2.
        /// </summary>
        [Description("Категория участника")]
        [SizeValidator(1, 2)]
        [NullValidator]
        public Nullable<int> CategoryId
        {
            get { return _CategoryId; }
            set { _CategoryId = value; }
        }
        /// <summary>
        /// Идентификатор школы выпускника
        /// </summary>
        private Nullable<Guid> _SchoolOutcomingId;
        /// <summary>
        /// Nullable, so a participant may carry no graduate school identifier; no validator is
        /// attached.
        /// </summary>
        public Nullable<Guid> SchoolOutcomingId
        {
            get { return _SchoolOutcomingId; }
            set { _SchoolOutcomingId = value; }
        }
        /// <summary>
        /// Признак ГИА участнка
        /// </summary>
        private Gia _Gia;
        public Gia Gia
        {
            get { return _Gia; }
            set { _Gia = value; }
        }
        /// <summary>
        /// Количество предметов
        /// </summary>
        private long _ExamsCount;
        /// <summary>
        /// Plain stored count; the only logic that reads it is ExamsCountError below.
        /// </summary>
        public long ExamsCount
        {            
            get { return _ExamsCount; }
            set { _ExamsCount = value; }
        }
        /// <summary>
        /// Returns the warning text only when ExamsCount is exactly 0 and null otherwise, so a
        /// count of 3 or a negative count gives null; DirectMessageValidator is attached to this
        /// message property.
        /// </summary>
        [Description("Количество выбранных экзаменов")]
        [DirectMessageValidator()]
        public string ExamsCountError
        {
            get { return (ExamsCount == 0 ? "предупреждение - не выбрано ни одного экзамена" : null); }
        }

    }
}
