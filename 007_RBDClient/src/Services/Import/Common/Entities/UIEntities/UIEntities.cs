/*
 * Defines plain mutable data holders: each class keeps private backing fields and exposes them
 * through get/set properties, with no validation, conversion or change notification.
 * ImportTypeEntity and PlanningExamsEntity describe selectable rows, each with a three-state
 * Choose flag, an untyped Id, a disabled flag and an error text. SborDeserializedEntity extends
 * ChooseEntity with per-file figures and messages, all held as text. ViewObjectsParamsEntity and
 * GenericViewParams carry titles, texts and visibility flags for views and dialogs. No member
 * reads another, so properties may be set in any order, and every reference-typed member stays
 * null until it is assigned.
 */
using System;
using System.Collections.Generic;
using TORNETOR.Client.Dto;

namespace RBD.Client.Services.Import.Common.Entities.UIEntities
{
    /// <summary>
    /// One selectable row per type. Its counts (Count, New, Deleted, Changed, Uploaded, Broken,
    /// Excluded) are stored as strings, so they act as display text. Any arithmetic or comparison
    /// on them means parsing in the caller, and each one is null on a new instance.
    /// </summary>
    public class ImportTypeEntity
    {
        /// <summary>
        /// Holds three states: true, false and null, and null is what a new instance holds. Code
        /// reading it must handle null rather than cast straight to bool.
        /// </summary>
        private Boolean? _choose;

        /// <summary>
        /// Declared as Object so a key of any type fits. Comparing two Ids with == compares
        /// references, so two boxed equal numbers in separate boxes compare unequal unless Equals
        /// is used.
        /// </summary>
        private Object _id;

        /// <summary>
        /// Independent of Choose. Disabling a row does not reset its Choose value, and setting
        /// Choose never consults this flag.
        /// </summary>
        private bool _isDisabled;

        private String _errors;
        private String _name;
        private String _count;
        private String _new;
        private String _deleted;
        private String _changed;
        private String _uploaded;
        private String _broken;
        private String _dbEqualented;
        private String _propertyName;
        private String _exportTypeName;
        private String _excluded;
        /// <summary>
        /// Defaults to false. Nothing in this class acts on it, so any unchecking it signals must
        /// be done by the code that reads it.
        /// </summary>
        private Boolean _uncheckNeeded;
        private Boolean _isRequired;
        /// <summary>
        /// An Int32 rather than a string, unlike the counts above. It defaults to 0, so a row never
        /// given a number reads as 0 and cannot be told apart from one numbered 0.
        /// </summary>
        private Int32 _itemNumber;

        /// <summary>
        /// A plain pass-through that raises no change notification, so a view bound to this
        /// property is not told when code changes it.
        /// </summary>
        public Boolean? Choose { get { return _choose; } set { _choose = value; } }
        public Object Id { get { return _id; } set { _id = value; } }
        public bool IsDisabled
        {
            get { return _isDisabled; }
            set { _isDisabled = value; }
        }
        public String Errors { get { return _errors; } set { _errors = value; } }
        public String Name { get { return _name; } set { _name = value; } }
        public String Count { get { return _count; } set { _count = value; } }
        public String New { get { return _new; } set { _new = value; } }
        public String Deleted { get { return _deleted; } set { _deleted = value; } }
        public String Changed { get { return _changed; } set { _changed = value; } }
        public String Uploaded { get { return _uploaded; } set { _uploaded = value; } }
        public String Broken { get { return _broken; } set { _broken = value; } }
        public String DbEqualented { get { return _dbEqualented; } set { _dbEqualented = value; } }
        public String PropertyName { get { return _propertyName; } set { _propertyName = value; } }
        public String ExportTypeName { get { return _exportTypeName; } set { _exportTypeName = value; } }
        public String Excluded { get { return _excluded; } set { _excluded = value; } }
        public Boolean UncheckNeeded { get { return _uncheckNeeded; } set { _uncheckNeeded = value; } }
        public Boolean IsRequired { get { return _isRequired; } set { _isRequired = value; } }
        public Int32 ItemNumber { get { return _itemNumber; } set { _itemNumber = value; } }
        
    }

    /// <summary>
    /// Row for planned exams, laid out like ImportTypeEntity with Choose, Id, IsDisabled and
    /// Errors, but with its figures held as text and its exam identifiers held as a list.
    /// </summary>
    public class PlanningExamsEntity
    {
        /// <summary>
        /// The explicit null matches the default a Boolean? field gets anyway, so Choose starts
        /// unset either way.
        /// </summary>
        private Boolean? _choose = null;

        private Object _id;

        private bool _isDisabled;

        private String _errors;
        private String _waveName;
        /// <summary>
        /// Not initialized, so ExamsIds is null on a new instance and a list must be assigned
        /// before anything is added. The setter stores the caller's list reference, so later
        /// changes made through that list show through this property too.
        /// </summary>
        private List<Int32> _examsIds;
        /// <summary>
        /// Kept as text, so no date parsing or culture formatting happens here; readers get exactly
        /// the string that was set.
        /// </summary>
        private String _examDate;
        private String _subjects;
        private String _participantsExamsOnStation;
        private String _stationWorkerOnExam;
        private String _participantsExamPlacesOnStation;
        private String _participantsVerbalExamPlacesOnStation;
        private String _expertsExams;
        private String _stationExamAuditory;
        private String _stationsExams;
        private Boolean _uncheckNeeded;

        public Boolean? Choose { get { return _choose; } set { _choose = value; } }
        public Object Id { get { return _id; } set { _id = value; } }
        public bool IsDisabled
        {
            get { return _isDisabled; }
            set { _isDisabled = value; }
        }
        public String Errors { get { return _errors; } set { _errors = value; } }
        public String WaveName { get { return _waveName; } set { _waveName = value; } }
        public List<Int32> ExamsIds { get { return _examsIds; } set { _examsIds = value; } }
        public String ExamDate { get { return _examDate; } set { _examDate = value; } }
        public String Subjects { get { return _subjects; } set { _subjects = value; } }
        public String ParticipantsExamsOnStation { get { return _participantsExamsOnStation; } 
            set { _participantsExamsOnStation = value; } }        
        public String StationWorkerOnExam { get { return _stationWorkerOnExam; } set { _stationWorkerOnExam = value; } }
        public String ParticipantsExamPlacesOnStation 
        {
            get { return _participantsExamPlacesOnStation; }
            set { _participantsExamPlacesOnStation = value; }
        }
        public String ParticipantsVerbalExamPlacesOnStation
        {
            get { return _participantsVerbalExamPlacesOnStation; }
            set { _participantsVerbalExamPlacesOnStation = value; }
        }
        public String ExpertsExams { get { return _expertsExams; } set { _expertsExams = value; } }
        public String StationExamAuditory { get { return _stationExamAuditory; } set { _stationExamAuditory = value; } }
        public String StationsExams { get { return _stationsExams; } set { _stationsExams = value; } }
        public Boolean UncheckNeeded { get { return _uncheckNeeded; } set { _uncheckNeeded = value; } }
    }

    /// <summary>
    /// Per-file summary record built on ChooseEntity. Every figure, date and version is a string,
    /// so values arrive preformatted, and nothing here checks that related counts agree with one
    /// another.
    /// </summary>
    public class SborDeserializedEntity : ChooseEntity
    {
        private String _fileName;

        private String _fileStatus;
        private String _codeName;
        private String _exCodeName;
        private String _version;
        private String _exportDate;
        private String _lastImportDate;
        private String _oy;
        private String _participants;
        private String _stations;
        private String _experts;
        private String _stationWorkers;
        private String _auditoriums;
        private String _places;
        private String _errorMessage;
        private String _propertyName;

        /// <summary>
        /// ObjectsCount, ObjectsExcludedCount and ObjectsFromDbCount are separate strings. Nothing
        /// keeps the excluded count at or below the total; for example, "10" and "12" can be stored
        /// side by side, so consistency rests on the code that fills them.
        /// </summary>
        private String _objectsCount;
        private String _objectsExcludedCount;
        private String _objectsFromDbCount;
        private String _dbEqualented;

        private String _stationWorkerOnStation;

        /// <summary>
        /// Null on a new instance, like ExamsIds in PlanningExamsEntity. Assigning this list to an
        /// ExamsIds property makes both objects share one list, so an Add through either is seen by
        /// both unless a new List is created first.
        /// </summary>
        private List<Int32> _planningExamsIds;
        private String _exams;
        private String _participantsExamsOnStation;
        private String _stationWorkerOnExam;
        private String _participantsExamPlacesOnStation;
        private String _participantsVerbalExamPlacesOnStation;
        private String _stationExamAuditory;
        private String _expertsExams;
        
        /* Вид файла выгрузки */
        public String FileName { get { return _fileName; } set { _fileName = value; } }

        /* Состояние заполнения полей файла выгрузке */ 
        public String FileStatus { get { return _fileStatus; } set { _fileStatus = value; } }
        public String CodeName { get { return _codeName; } set { _codeName = value; } }
        public String ExCodeName { get { return _exCodeName; } set { _exCodeName = value; } }
        public String Version { get { return _version; } set { _version = value; } }
        public String ExportDate { get { return _exportDate; } set { _exportDate = value; } }
        public String LastImportDate { get { return _lastImportDate; } set { _lastImportDate = value; } }
        public String OY { get { return _oy; } set { _oy = value; } }
        public String Participants { get { return _participants; } set { _participants = value; } }
        public String Stations { get { return _stations; } set { _stations = value; } }
        public String Experts { get { return _experts; } set { _experts = value; } }
        public String StationWorkers { get { return _stationWorkers; } set { _stationWorkers = value; } }
        public String Auditoriums { get { return _auditoriums; } set { _auditoriums = value; } }
        public String Places { get { return _places; } set { _places = value; } }

        /* Описание ошибки десериализации файла выгрузке */
        public String ErrorMessage { get { return _errorMessage; } set { _errorMessage = value; } }
        
        /* Имя свойства сборного объекта, не заполненного полностью */ 
        public String PropertyName { get { return _propertyName; } set { _propertyName = value; } }
        
        /* Количество элементов файла выгрузке для данного сборного объекта */
        public String ObjectsCount { get { return _objectsCount; } set { _objectsCount = value; } }

        /* Количество элементов файла выгрузке для данного сборного объекта, 
         * попавших в исключения валидации 
         */ 
        public String ObjectsExcludedCount { get { return _objectsExcludedCount; } set { _objectsExcludedCount = value; } }

        /* Количество элементов в БД, соответствующих  элементам файла выгрузке для данного сборного объекта */ 
        public String ObjectsFromDbCount { get { return _objectsFromDbCount; } set { _objectsFromDbCount = value; } }
                
        /* Описание случая, когда полей в файле выгрузке и базе равно */ 
        public String DbEqualented { get { return _dbEqualented; } set { _dbEqualented = value; } }

        public String StationWorkerOnStation { get { return _stationWorkerOnStation; } set { _stationWorkerOnStation = value; } }

        /* Плановые даты плановых экзаменов ППЭ-аудиторий-участников ЕГЭ */
        public List<Int32> PlanningExamsIds { get { return _planningExamsIds; } set { _planningExamsIds = value; } }

        /* Описание экзаменов для ППЭ-аудиторий-участников ЕГЭ */
        public String Exams { get { return _exams; } set { _exams = value; } }        

        /* Кол-во экзаменов на ППЭ-аудиториях-участниках ЕГЭ */
        public String ParticipantsExamsOnStation { get { return _participantsExamsOnStation; } 
            set { _participantsExamsOnStation = value; } }

        /* Кол-во работников ППЭ на экзаменах в ППЭ-аудиториях-участниках ЕГЭ */
        public String StationWorkerOnExam { get { return _stationWorkerOnExam; } set { _stationWorkerOnExam = value; } }

        /* Кол-во мест участников ЕГЭ на экзаменах в ППЭ-аудиториях-участниках ЕГЭ */
        public String ParticipantsExamPlacesOnStation 
        {
            get { return _participantsExamPlacesOnStation; }
            set { _participantsExamPlacesOnStation = value; }
        }

        /* Кол-во мест участников ЕГЭ на устных экзаменах */
        public String ParticipantsVerbalExamPlacesOnStation
        {
            get { return _participantsVerbalExamPlacesOnStation; }
            set { _participantsVerbalExamPlacesOnStation = value; }
        }

        /* Кол-во работников ППЭ в ППЭ-аудиториях-участниках ЕГЭ на экзаменах */
        public String ExpertsExams { get { return _expertsExams; } set { _expertsExams = value; } }

        public String StationExamAuditory
        {
            get { return _stationExamAuditory; }
            set { _stationExamAuditory = value; }
        }
    }

    /// <summary>
    /// Settings for a view of objects from one file: file identity texts, a category, three titles
    /// and three flags. All three Boolean flags default to false, so a new instance reports
    /// ChooseVisible, DialogInfoVisible and DiscountWidth as off until they are set.
    /// </summary>
    public class ViewObjectsParamsEntity
    { 
        private String _fileName;

        private String _codeName;
        /// <summary>
        /// Version, ExportDate and LastImportDate are plain strings here as in
        /// SborDeserializedEntity, so moving values between the two types needs no conversion.
        /// </summary>
        private String _version;
        private String _exportDate;
        private String _lastImportDate;
        private String _objectsCategory;        

        private String _title;
        private String _dialogInfoTitle;
        private String _gridInfoTitle;

        private Boolean _chooseVisible;
        private Boolean _dialogInfoVisible;
        private Boolean _discountWidth;

        public String FileName { get { return _fileName; } set { _fileName = value; } }

        public String CodeName { get { return _codeName; } set { _codeName = value; } }
        public String Version { get { return _version; } set { _version = value; } }
        public String ExportDate { get { return _exportDate; } set { _exportDate = value; } }
        public String LastImportDate { get { return _lastImportDate; } set { _lastImportDate = value; } }

        public String ObjectsCategory { get { return _objectsCategory; } set { _objectsCategory = value; } }

        public String Title { get { return _title; } set { _title = value; } }
        public String DialogInfoTitle { get { return _dialogInfoTitle; } set { _dialogInfoTitle = value; } }
        public String GridInfoTitle { get { return _gridInfoTitle; } set { _gridInfoTitle = value; } }

        public Boolean ChooseVisible { get { return _chooseVisible; } set { _chooseVisible = value; } }
        public Boolean DialogInfoVisible { get { return _dialogInfoVisible; } set { _dialogInfoVisible = value; } }
        public Boolean DiscountWidth { get { return _discountWidth; } set { _discountWidth = value; } }              
    }

    /// <summary>
    /// Parameters for a generic dialog. Both button-visibility flags default to false, so an
    /// instance that only sets OkButtonText still reports OkButtonVisible as false.
    /// </summary>
    public class GenericViewParams
    {
        /// <summary>
        /// Visibility and text are separate members; hiding a button leaves its text in place, and
        /// setting a text does not make the button visible.
        /// </summary>
        private Boolean _okButtonVisible;

        private Boolean _cancelButtonVisible;

        private String _okButtonText;

        private String _cancelButtonText;

        private Boolean _chooseVisible;

        private String _title;

        private String _headerText;

        private String _reportFileName;

        /// <summary>
        /// Null until assigned, not an empty list. A reader must test for null before using Count;
        /// on a new instance, ExportOrImportDenyMessages.Count throws a NullReferenceException.
        /// </summary>
        private List<String> _exportOrImportDenyMessages;
        

        public Boolean OkButtonVisible { get { return _okButtonVisible; } set { _okButtonVisible = value; } }

        public Boolean CancelButtonVisible { get { return _cancelButtonVisible; } set { _cancelButtonVisible = value; } }

        public String OkButtonText { get { return _okButtonText; } set { _okButtonText = value; } }

        public String CancelButtonText { get { return _cancelButtonText; } set { _cancelButtonText = value; } }

        public Boolean ChooseVisible { get { return _chooseVisible; } set { _chooseVisible = value; } }

        public String Title { get { return _title; } set { _title = value; } }

        public String HeaderText { get { return _headerText; } set { _headerText = value; } }

        public String ReportFileName { get { return _reportFileName; } set { _reportFileName = value; } }

        /// <summary>
        /// The setter keeps the caller's list reference rather than a copy, so messages the caller
        /// adds later to that same list also appear here.
        /// </summary>
        public List<String> ExportOrImportDenyMessages 
        {
            get { return _exportOrImportDenyMessages; } 
            set { _exportOrImportDenyMessages = value; } }        
    }
}
