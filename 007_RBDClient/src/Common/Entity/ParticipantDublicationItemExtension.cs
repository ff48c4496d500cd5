using System;
using RBD.Common.Interfaces;

namespace RBD.Client.Common.Entity
{
    /// <summary>
    /// Перечень дубликатов участников.
    /// </summary>
    public class ParticipantDublicationItemBase
    {
        /// <summary>
        /// IsDuty starts false explicitly; the other flags rely on the default value.
        /// </summary>
        public ParticipantDublicationItemBase()
    	{
		    IsDuty = false; 
    	}

        public Guid ParticipantID { get; set; }

        public Guid SchoolMainID { get; set; }

        private string actionType;

        public string ActionType
        {
            get { return actionType; }
            set { actionType = value; }
        }

        private string dublicateValue;

        /// <summary>
        /// This property is virtual so that the subclasses below can build the comparison text from
        /// their own key fields, and their setter is then ignored.
        /// </summary>
        public virtual string DublicateValue
        {
            get { return dublicateValue; }
            set { dublicateValue = value; }
        }

        public bool IsDuty { get; set; }

        public bool IsLocked { get; set; }

        public string IsLockedString {get; set;}
    }

    /// <summary>
    /// Перечень дубликатов участников (расширенный).
    /// </summary>
    public class ParticipantDublicationItemExt : ParticipantDublicationItemBase, IChooseExtension  
    {
        /// <summary>
        /// Количество экзаменов на которые зарегистрирован участник.
        /// </summary>
        public int DublicationCount { get; set; }

        /// <summary>
        /// Строка группы.
        /// </summary>
        public string GroupRow { get; set; }

        /// <summary>
        /// Код ОУ выдачи аттестата.
        /// </summary>
        public string SchoolCode { get; set; }

        /// <summary>
        /// Код РУ выдачи аттестата.
        /// </summary>
        public string GovernmentCode { get; set; }

        /// <summary>
        /// Дата регистрации.
        /// </summary>
        public DateTime RegistrationDate { get; set; }

        /// <summary>
        /// Дата рождения.
        /// </summary>
        public DateTime BirthDay { get; set; }

        /// <summary>
        /// Имя.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Фамилия.
        /// </summary>
        public string Surname { get; set; }

        /// <summary>
        /// Отчество.
        /// </summary>
        public string SecondName { get; set; }

        /// <summary>
        /// ФИО.
        /// </summary>
        public string FIO { get { return string.Format("{0} {1} {2}", Surname, Name, SecondName); } }

        /// <summary>
        /// Серия документа выдачи аттестата.
        /// </summary>
        public string DocumentSeries { get; set; }

        /// <summary>
        /// Номер документа выдачи аттестата.
        /// </summary>
        public string DocumentNumber { get; set; }

        /// <summary>
        /// Наименование типа документа.
        /// </summary>
        public string DocumentTypeName { get; set; }

        /// <summary>
        /// Код участника.
        /// </summary>
        public string ParticipantCode { get; set; }

        /// <summary>
        /// Документ.
        /// </summary>
        public string DocumentDesc { get {return string.Format("{0} {1}", DocumentSeries, DocumentNumber); } }
    
        /// <summary>
        /// Количество экзаменов участника.
        /// </summary>
        public int ExamCount { get; set; }

        /// <summary>
        /// Количество регистраций на экзамены участника.
        /// </summary>
        public int RegistryCount { get; set; }

        /// <summary>
        /// Количество регистраций на экзамены участника в виде строки.
        /// </summary>
        public string ExamRegistry { get { return string.Format("{0}-{1}", ExamCount, RegistryCount); } }

       /// <summary>
       /// Флаг игнорирования пробелов при сравнении ФИО и документа.
       /// По умолчанию игнорирование пробелов выключено.
       /// </summary>
       public bool WithoutWhiteSpaces { get; set; }

       /// <summary>
       /// Выбирается при проверки выгруженных наборов с уже выгруженными наборами в ПРИК.
       /// </summary>
        public bool Choose { get; set; }
    }

    /// <summary>
    /// Перечень дубликатов участников (расширенный) по ФИО и Серии - номеру документа.
    /// </summary>
    public class FIODocDublicationItemExt : ParticipantDublicationItemExt
    {
        /// <summary>
        /// The comparison key is built from the name and document in upper case, with Ё folded into
        /// Е, so entries that differ only in case or that letter produce the same text.
        /// </summary>
        public override string DublicateValue
        {
            get
            {
                // This is the default form: only leading and trailing whitespace is trimmed, so
                // inner spaces still count. Any null field makes this getter throw.
                var temp = string.Format("ФИО: {0} {1} {2} Серия и номер документа: {3} {4}",
                           Surname.ToUpper().Trim().Replace('Ё', 'Е'),
                           Name.ToUpper().Trim().Replace('Ё', 'Е'), 
                           SecondName.ToUpper().Trim().Replace('Ё', 'Е'),
                           DocumentSeries.ToUpper().Trim().Replace('Ё', 'Е'),
                           DocumentNumber.ToUpper().Trim().Replace('Ё', 'Е'));
                
                // With this flag every space is removed, including inner ones, so "AB 12" and
                // "AB12" compare equal. Tabs are kept because only " " is replaced.
                if (WithoutWhiteSpaces)
                {
                    temp = string.Format("ФИО: {0} {1} {2} Серия и номер документа: {3} {4}",
                           Surname.ToUpper().Replace(" ", "").Replace('Ё', 'Е'),
                           Name.ToUpper().Replace(" ", "").Replace('Ё', 'Е'),
                           SecondName.ToUpper().Replace(" ", "").Replace('Ё', 'Е'),
                           DocumentSeries.ToUpper().Replace(" ", "").Replace('Ё', 'Е'),
                           DocumentNumber.ToUpper().Replace(" ", "").Replace('Ё', 'Е'));
                }
                
                return temp;
            }
        }
    }

    /// <summary>
    /// Перечень дубликатов участников (расширенный) по Серии - номеру документа и типу документа.
    /// </summary>
    public class DocDublicationItemExt : ParticipantDublicationItemExt
    {
        public override string DublicateValue
        {
            get
            {
                // The key is built from the document type, series and number, normalised the same
                // way as the name-and-document key; any null field makes this getter throw.
                var temp = string.Format("Тип документа: {0} Серия и номер: {1} {2}",
                        DocumentTypeName.ToUpper().Trim().Replace('Ё', 'Е'),
                        DocumentSeries.ToUpper().Trim().Replace('Ё', 'Е'),
                        DocumentNumber.ToUpper().Trim().Replace('Ё', 'Е'));

                // With this flag every space is removed, including inner ones, so "AB 12" and
                // "AB12" compare equal. Tabs are kept because only " " is replaced.
                if (WithoutWhiteSpaces)
                {
                    temp = string.Format("Тип документа: {0} Серия и номер: {1} {2}",
                       DocumentTypeName.ToUpper().Replace(" ", "").Replace('Ё', 'Е'),
                       DocumentSeries.ToUpper().Replace(" ", "").Replace('Ё', 'Е'),
                       DocumentNumber.ToUpper().Replace(" ", "").Replace('Ё', 'Е'));
                }

                return temp;
            }
        }
    }

    /// <summary>
    /// Перечень дубликатов участников (расширенный) по ФИО и коду.
    /// </summary>
    public class FIOCodeDublicationItemExt : ParticipantDublicationItemExt
    {
        public override string DublicateValue
        {
            get
            {
                // The participant code is normalised the same way as the name parts; a null code
                // or name part makes this getter throw.
                var temp = string.Format("ФИО: {0} {1} {2} Код: {3}",
                            Surname.ToUpper().Trim().Replace('Ё', 'Е'), 
                            Name.ToUpper().Trim().Replace('Ё', 'Е'), 
                            SecondName.ToUpper().Trim().Replace('Ё', 'Е'),
                            ParticipantCode.ToUpper().Trim().Replace('Ё', 'Е'));

                // With this flag every space is removed, including inner ones, so "AB 12" and
                // "AB12" compare equal. Tabs are kept because only " " is replaced.
                if (WithoutWhiteSpaces)
                {
                    temp = string.Format("ФИО: {0} {1} {2} Код: {3}",
                            Surname.ToUpper().Replace(" ", "").Replace('Ё', 'Е'),
                            Name.ToUpper().Replace(" ", "").Replace('Ё', 'Е'),
                            SecondName.ToUpper().Replace(" ", "").Replace('Ё', 'Е'),
                            ParticipantCode.ToUpper().Replace(" ", "").Replace('Ё', 'Е'));
                }

                return temp;
            }
        }
    }

    /// <summary>
    /// Перечень дубликатов участников (расширенный) по ФИО и дате рождения.
    /// </summary>
    public class FIOBirthDayDublicationItemExt : ParticipantDublicationItemExt
    {
        public override string DublicateValue
        {
            get
            {
                // The birth date uses the current culture's short date, so keys match only when
                // they are built under the same culture. The time part is dropped.
                var temp = string.Format("ФИО: {0} {1} {2} Дата рождения: {3}",
                            Surname.ToUpper().Trim().Replace('Ё', 'Е'),
                            Name.ToUpper().Trim().Replace('Ё', 'Е'),
                            SecondName.ToUpper().Trim().Replace('Ё', 'Е'),
                            BirthDay.ToString("d"));

                // With this flag every space is removed from the name parts only; the date text is
                // unchanged.
                if (WithoutWhiteSpaces)
                {
                    temp = string.Format("ФИО: {0} {1} {2} Дата рождения: {3}",
                            Surname.ToUpper().Replace(" ", "").Replace('Ё', 'Е'),
                            Name.ToUpper().Replace(" ", "").Replace('Ё', 'Е'),
                            SecondName.ToUpper().Replace(" ", "").Replace('Ё', 'Е'),
                            BirthDay.ToString("d"));
                }

                return temp;
            }
        }
    }
}
