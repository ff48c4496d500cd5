/*
 * Maps rows of the rbd_Participants_History table to objects through Castle ActiveRecord, one
 * object per logged state of a participant. Each property is either a column of that row, a nested
 * component whose columns sit in the same row, or a reference to another entity resolved through a
 * foreign-key column. GetParticipantHistory is the only query here: it loads every logged row of
 * one participant, oldest first. The two Equals overloads compare every mapped member, and
 * GetHashCode uses only HistoryId, which stays consistent with them because equal records must
 * share HistoryId.
 */
using System;
using System.Diagnostics;
using Castle.ActiveRecord;
using NHibernate.Criterion;
using RBD.Client.Domain.Nested;
using RBD.Common.Enums;

namespace RBD.Client.Domain
{
    /// <summary>
    /// Сущность для хранения логов по обновлению данных в части таблицы участников
    /// </summary>
    [ActiveRecord("rbd_Participants_History")]
    public class RbdParticipantsHistory : ActiveRecordBase<RbdParticipantsHistory>, IEquatable<RbdParticipantsHistory>
    {
        /// <summary>
        /// Backs PClass and always holds the upper-cased value, because only the setter writes it;
        /// Equals reads this field directly rather than the property.
        /// </summary>
        private string _pClass;
        private int _id;
        private RbdParticipants _participant;
        private string _participantCode;
        private Fio _fio;
        private Document _document;
        private Gender _sex;
        private Gia _gia;
        private GiaAccept _giaAccept;
        private DateTime _birthDay;
        private string _reserve1;
        private string _reserve2;
        private DeleteType _deleteType;
        private LimitPotencial _limitPotencial;
        private RbdParticipants _participantDouble;
        private RbdRegions _finishRegion;
        private RbdcParticipantCategories _participantCategories;
        private RbdSchools _schoolRegistration;
        private RbdSchools _schoolOutcoming;
        private RbdcStudy _study;
        private RbdcCitizenship _citizenship;
        private DateTime _historyDate;
        private DateTime _createDate;
        private DateTime _updateDate;
        private DateTime? _importCreateDate;
        private DateTime? _importUpdateDate;
        private string _appLogin;
        /// <summary>
        /// Backs Region, a plain integer column, unlike FinishRegion, which is an entity reference.
        /// </summary>
        private int _regionId;


        /// <summary>
        /// NHibernate builds instances through this parameterless constructor when loading rows, so
        /// every field starts at its default until the mapped values are filled in.
        /// </summary>
        public RbdParticipantsHistory()
        {
        }

        /// <summary>
        /// With an Assigned key, ActiveRecord generates nothing, so code must set HistoryId before
        /// the record is saved. It is also the only input to GetHashCode, so changing it while the
        /// record is in a hash set or dictionary makes it unreachable there.
        /// </summary>
        [PrimaryKey(PrimaryKeyType.Assigned, "LogId")]
        public int HistoryId
        {
            [DebuggerStepThrough]
            get { return _id; }
            [DebuggerStepThrough]
            set { _id = value; }
        }

        /// <summary>
        ///  Участник, который обновлялся (родительская сущность записи)
        /// </summary>        
        [BelongsTo("ParticipantID")]
        public RbdParticipants Participant
        {
            // Mapped through the ParticipantID column; GetParticipantHistory filters on this
            // reference's Id to collect one participant's records.
            [DebuggerStepThrough]
            get { return _participant; }
            [DebuggerStepThrough]
            set { _participant = value; }
        }

        /// <summary>
        /// Код участника ЕГЭ
        /// </summary>
        [Property]
        public String ParticipantCode
        {
            [DebuggerStepThrough]
            get { return _participantCode; }
            [DebuggerStepThrough]
            set { _participantCode = value; }
        }

        /// <summary>
        /// Фамилия, имя, отчество
        /// </summary>
        [Nested]
        public Fio Fio
        {
            // Nested means the Fio component's columns are stored in this same history row, not in
            // a separate table; Document below is mapped the same way.
            [DebuggerStepThrough]
            get { return _fio; }
            [DebuggerStepThrough]
            set { _fio = value; }
        }

        /// <summary>
        /// Документ (Паспорт, серия и номер ,где, когда)
        /// </summary>
        [Nested]
        public Document Document
        {
            [DebuggerStepThrough]
            get { return _document; }
            [DebuggerStepThrough]
            set { _document = value; }
        }

        /// <summary>
        /// пол
        /// </summary>
        [Property(NotNull = true)]
        public Gender Sex
        {
            // Sex, Gia and GiaAccept are enum values stored in NotNull columns, so a record cannot
            // be saved without them; an unset enum keeps its zero member.
            [DebuggerStepThrough]
            get { return _sex; }
            [DebuggerStepThrough]
            set { _sex = value; }
        }


        /// <summary>
        /// прошел/не прошел ГИА
        /// </summary>
        [Property(NotNull = true)]
        public Gia Gia
        {
            [DebuggerStepThrough]
            get { return _gia; }
            [DebuggerStepThrough]
            set { _gia = value; }
        }

        /// <summary>
        /// выдвиг в ГЭК/не выдвигался в ГЭК
        /// </summary>
        [Property(NotNull = true)]
        public GiaAccept GiaAccept
        {
            [DebuggerStepThrough]
            get { return _giaAccept; }
            [DebuggerStepThrough]
            set { _giaAccept = value; }
        }

        /// <summary>
        /// Буква класса
        /// </summary>
        [Property(Column = "pClass", NotNull = true)]
        public string PClass
        {
            [DebuggerStepThrough]
            get
            {
                return _pClass;
            }

            [DebuggerStepThrough]
            set
            {
                // Upper-cases with the current culture, so a letter "б" is stored as "Б". A null
                // value throws NullReferenceException here before the field is touched, which
                // matches the NotNull column mapping.
                _pClass = value.ToUpper();
            }
        }

        /// <summary>
        /// дата рождения
        /// </summary>
        [Property(Column = "BirthDay", NotNull = true)]
        public DateTime BirthDay
        {
            // A non-nullable DateTime; if it is never set, it stays DateTime.MinValue and is still
            // written to the NotNull column.
            [DebuggerStepThrough]
            get { return _birthDay; }
            [DebuggerStepThrough]
            set { _birthDay = value; }
        }

        /// <summary>
        /// Резерв1
        /// </summary>
        [Property]
        public string Reserve1
        {
            [DebuggerStepThrough]
            get { return _reserve1; }
            [DebuggerStepThrough]
            set { _reserve1 = value; }
        }

        /// <summary>
        /// Резерв2
        /// </summary>
        [Property]
        public string Reserve2
        {
            [DebuggerStepThrough]
            get { return _reserve2; }
            [DebuggerStepThrough]
            set { _reserve2 = value; }
        }

        /// <summary>
        /// удален ли экземпляр участника
        /// </summary>
        [Property]
        public DeleteType DeleteType
        {
            [DebuggerStepThrough]
            get { return _deleteType; }
            [DebuggerStepThrough]
            set { _deleteType = value; }
        }

        /// <summary>
        /// несет ли участник особенности по ОВЗ(ограничения по возможностям здоровья)
        /// </summary>
        [Property(Column = "LimitPotencial", NotNull = true)]
        public LimitPotencial LimitPotencial
        {
            [DebuggerStepThrough]
            get { return _limitPotencial; }
            [DebuggerStepThrough]
            set { _limitPotencial = value; }
        }

        /// <summary>
        /// Участник на которое был сделан дубликат(если произошел сплит)
        /// </summary>
        [BelongsTo("ParticipantDouble", Lazy = FetchWhen.OnInvoke)]
        public RbdParticipants ParticipantDouble
        {
            // FetchWhen.OnInvoke loads the referenced participant only when this getter is first
            // read, so the read needs the NHibernate session that loaded the record to still be
            // open. FinishRegion and ParticipantCategory are loaded the same way.
            [DebuggerStepThrough]
            get { return _participantDouble; }
            [DebuggerStepThrough]
            set { _participantDouble = value; }
        }

        /// <summary>
        /// Регион сдачи
        /// </summary>
        [BelongsTo("FinishRegion", Lazy = FetchWhen.OnInvoke)]
        public RbdRegions FinishRegion
        {
            [DebuggerStepThrough]
            get { return _finishRegion; }
            [DebuggerStepThrough]
            set { _finishRegion = value; }
        }

        /// <summary>
        /// Категория участника
        /// </summary>
        [BelongsTo("ParticipantCategoryFK", NotNull = true, Lazy = FetchWhen.OnInvoke)]
        public RbdcParticipantCategories ParticipantCategory
        {
            // A required reference: ParticipantCategoryFK is NotNull, so a record with no category
            // cannot be saved.
            [DebuggerStepThrough]
            get { return _participantCategories; }
            [DebuggerStepThrough]
            set { _participantCategories = value; }
        }

        /// <summary>
        /// Школа регистрации
        /// </summary>
        [BelongsTo("SchoolRegistration", NotNull = true)]
        public RbdSchools SchoolRegistration
        {
            // SchoolRegistration and Study are required references loaded without lazy fetching;
            // SchoolOutcoming may be null.
            [DebuggerStepThrough]
            get { return _schoolRegistration; }
            [DebuggerStepThrough]
            set { _schoolRegistration = value; }
        }
                             

        /// <summary>
        /// Выпуск в текущем году:
        /// родство со справочником ОО (org_school)
        /// </summary>
        [BelongsTo("SchoolOutcoming")]
        public RbdSchools SchoolOutcoming
        {
            [DebuggerStepThrough]
            get { return _schoolOutcoming; }
            [DebuggerStepThrough]
            set { _schoolOutcoming = value; }
        }

        /// <summary>
        /// Обучение:
        /// родство со справочником Обучение.
        /// </summary>        
        [BelongsTo("Study", NotNull = true)]
        public RbdcStudy Study
        {
            [DebuggerStepThrough]
            get { return _study; }
            [DebuggerStepThrough]
            set { _study = value; }
        }

        /// <summary>
        /// Гражданство:
        /// родство со справочником Статус граждан.
        /// </summary>                
        [BelongsTo("CitizenshipID", NotNull = true)]
        public RbdcCitizenship Citizenship
        {
            [DebuggerStepThrough]
            get { return _citizenship; }
            [DebuggerStepThrough]
            set { _citizenship = value; }
        }

        [Property]
        public virtual DateTime HistoryDate
        {
            // Sort key for GetParticipantHistory, which returns records in ascending HistoryDate
            // order.
            [DebuggerStepThrough]
            get { return _historyDate; }
            [DebuggerStepThrough]
            set { _historyDate = value; }
        }

        [Property(NotNull = true)]
        public virtual DateTime CreateDate
        {
            [DebuggerStepThrough]
            get { return _createDate; }
            [DebuggerStepThrough]
            set { _createDate = value; }
        }

        [Property]
        public virtual DateTime UpdateDate
        {
            [DebuggerStepThrough]
            get { return _updateDate; }
            [DebuggerStepThrough]
            set { _updateDate = value; }
        }

        /// <summary>
        /// Nullable, unlike CreateDate and UpdateDate, so a record can carry no import timestamps.
        /// In Equals, two nulls compare equal, and null against a value does not.
        /// </summary>
        [Property]
        public virtual DateTime? ImportCreateDate
        {
            [DebuggerStepThrough]
            get { return _importCreateDate; }
            [DebuggerStepThrough]
            set { _importCreateDate = value; }
        }

        [Property]
        public virtual DateTime? ImportUpdateDate
        {
            [DebuggerStepThrough]
            get { return _importUpdateDate; }
            [DebuggerStepThrough]
            set { _importUpdateDate = value; }
        }

        [Property]
        public virtual string AppLogin
        {
            [DebuggerStepThrough]
            get { return _appLogin; }
            [DebuggerStepThrough]
            set { _appLogin = value; }
        }

        /// <summary>
        /// Stored in the REGION column and compared with == in Equals.
        /// </summary>
        [Property("REGION", NotNull = true)]
        public Int32 Region
        {
            [DebuggerStepThrough]
            get { return _regionId; }
            [DebuggerStepThrough]
            set { _regionId = value; }
        }

        /// <summary>
        /// Strongly typed equality used by Equals(object): two distinct records are equal only if
        /// HistoryId and every mapped member match.
        /// </summary>
        public bool Equals(RbdParticipantsHistory obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            // Reference-type members go through static object.Equals, so two nulls match and
            // referenced entities are compared with their own Equals. DateTime members compare
            // exact ticks. For example, two records with HistoryId 5 that differ only in Reserve1
            // are not equal, although they share hash code 5.
            return Equals(obj._pClass, _pClass) && obj.HistoryId == HistoryId &&
                   Equals(obj.Participant, Participant) &&
                   Equals(obj.ParticipantCode, ParticipantCode) && Equals(obj.Fio, Fio) &&
                   Equals(obj.Document, Document) && Equals(obj.Sex, Sex) && Equals(obj.Gia, Gia) &&
                   Equals(obj.GiaAccept, GiaAccept) && obj.BirthDay.Equals(BirthDay) &&
                   Equals(obj.Reserve1, Reserve1) && Equals(obj.Reserve2, Reserve2) &&
                   Equals(obj.DeleteType, DeleteType) &&
                   Equals(obj.LimitPotencial, LimitPotencial) &&
                   Equals(obj.ParticipantDouble, ParticipantDouble) &&
                   Equals(obj.FinishRegion, FinishRegion) &&
                   Equals(obj.ParticipantCategory, ParticipantCategory) &&
                   Equals(obj.SchoolRegistration, SchoolRegistration) &&
                   Equals(obj.SchoolOutcoming, SchoolOutcoming) &&
                   Equals(obj.Study, Study) &&
                   Equals(obj.Citizenship, Citizenship) && obj.HistoryDate.Equals(HistoryDate) &&
                   obj.CreateDate.Equals(CreateDate) &&
                   obj.UpdateDate.Equals(UpdateDate) && obj.ImportCreateDate.Equals(ImportCreateDate) &&
                   obj.ImportUpdateDate.Equals(ImportUpdateDate) && obj.Region == Region;
        }

        /// <summary>
        /// Метод возвращает все изменения для данного участника
        /// </summary>
        /// <param name="participantId"></param>
        /// <returns></returns>
        public static RbdParticipantsHistory[] GetParticipantHistory(Guid participantId)
        {
            // Criteria on "Participant.Id" compare the ParticipantID foreign key with the given
            // Guid, and Order.Asc puts the earliest HistoryDate at index 0. A participant with no
            // logged rows gives an empty array.
            return FindAll(DetachedCriteria
                .For<RbdParticipantsHistory>()
                .Add(Restrictions.Eq("Participant.Id", participantId))
                .AddOrder(Order.Asc("HistoryDate"))
                );
        }

        /// <summary>
        /// Object-level equality used by collections and NHibernate.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            // Requires the exact runtime type, so an instance of any derived type is never equal
            // to a RbdParticipantsHistory, even with identical values.
            if (obj.GetType() != typeof(RbdParticipantsHistory))
            {
                return false;
            }
            return Equals((RbdParticipantsHistory)obj);
        }

        public override int GetHashCode()
        {
            // Uses only HistoryId, so records that Equals treats as equal always hash alike;
            // changing HistoryId changes the hash.
            return HistoryId;
        }
    }
}
