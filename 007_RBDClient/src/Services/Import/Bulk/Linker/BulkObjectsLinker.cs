/*
 * Holds the lookup state for one bulk import: it checks incoming codes against reference data and
 * links imported records to the Guids of objects already created for them. The constructor first
 * loads reference tables into in-memory maps, plus two lists for exams and subjects. The Verify*
 * methods test a code against those maps and report a miss through the caller's ErrorAction,
 * passing the DTO being processed. A second set of maps ties a source key (a string code or a
 * composite key struct) to a created object's Guid. TryAdd* registers the first mapping, TryFind*
 * resolves it for a dependent record, and Mark*AsBroken blanks an entry to Guid.Empty, so a lookup
 * made before the matching TryAdd finds nothing. Dispose clears a fixed set of these maps and then
 * forces a garbage collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORNETOR.Client.Dto;
using RBD.Client.Domain;
using RBD.Client.Domain.Base;
using RBD.Client.Domain.Dictionaries;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Services.Import.Bulk.Common;

namespace RBD.Client.Services.Import.Bulk.Linker
{
    /// <summary>
    /// All state lives in instance fields that fill up over the object's lifetime. A link
    /// registered while one record is processed stays visible to every later call on the same
    /// instance until Dispose clears that map.
    /// </summary>
    public class BulkObjectsLinker : IDisposable
    {
        /// <summary>
        /// This is the reporting callback used by every check. It receives the DTO being processed,
        /// a message containing composite-format placeholders such as {0} and {1}, and the values
        /// for those placeholders. Lookup methods take two of these, one for a link that was not
        /// found and one for a link to excluded data, so the caller can handle the two cases
        /// differently.
        /// </summary>
        public delegate void ErrorAction(DtoBase dto, string message, params object[] messageArgs);

//--------------Справочники
        #region dictionaries

        //Адреса - rbdc_AddressTypes
        private Dictionary<int, string> _addressType;

        //Типы улиц - rbdc_StreetTypes
        private Dictionary<int, string> _streetType;

        //Типы строений - rbdc_BuildingTypes
        private Dictionary<int, string> _buildingType;

        //Типов населенного пункта - rbdc_LocalityTypes
        private Dictionary<int, string> _localityType;

        //Типы документов - rbdc_DocumentTypes
        private Dictionary<int, string> _documentTypes;

        //Категории участников - rbdc_ParticipantCategories
        private Dictionary<int, string> _participantCategories;

        //Субъекты российской Федерации - rbdc_Regions
        private Dictionary<int, string> _regions;

        //Тип школы - rbdc_SchoolKinds
        private Dictionary<short, string> _schoolKinds;

        //Собственность школы - rbdc_SchoolProperties
        private Dictionary<short, string> _schoolProperties;

        //Форма обучения - rbdc_Study
        private Dictionary<int, string> _study;

        //Тип общей классификации - rbdc_TownTypes
        private Dictionary<int, string> _townTypes;

        //Районы, города областного подчинения -- rbd_Townships
        private Dictionary<int, string> _townships;

        //Должности работников ППЭ - rbdc_SWorkerPositions
        private Dictionary<int, string> _workerPositions;

        //Функции работников ППЭ - rbdc_SWorkerRoles
        private Dictionary<int, string> _workerRoles;

        //Уровни образования (профессионального) - rbdc_EducationTypes
        private Dictionary<int, string> _educationTypes;

        //Виды образования - rbdc_EducationKinds
        private Dictionary<int, string> _educationKinds;

        //Граждан. -- rbdc_Citizenship
        private Dictionary<int, string> _citizenship;

        //Кросс-дамп
        // dat_Exams
        private List<ExamsDto> _exams;

        // dat_Subjects
        private List<SubjectsDto> _subjects;

        #endregion

        /// <summary>
        /// Dispose(bool) sets this flag, so a repeated Dispose returns without clearing anything
        /// again.
        /// </summary>
        private bool _disposed;

        /// <summary>
        /// Reference data is loaded before the link maps are created, so building an instance needs
        /// every reference table to be readable. If a table returns a duplicate key, construction
        /// throws and no instance is produced.
        /// </summary>
        public BulkObjectsLinker()
        {
            // This must run before any Verify* call, because the reference fields stay null until
            // it assigns them.
            FillDictionariesFromDb();
            // The region map is keyed by the numeric region code and uses default int equality.
            CurrentRegions = new Dictionary<int, Guid>();
            // This map is built without a comparer, so its string codes match case-sensitively:
            // "R1" and "r1" are two different entries.
            CurrentRegionAddress = new Dictionary<string, Guid>();
            // These string codes match under the invariant culture, ignoring case. After
            // TryAddGovernment("ab1", g), a lookup for "AB1" resolves to g, and
            // TryAddGovernment("AB1", h) returns false while the stored value stays g.
            Governments = new Dictionary<string, Guid>(StringComparer.InvariantCultureIgnoreCase);
            Address = new Dictionary<string, Guid>(StringComparer.InvariantCultureIgnoreCase);
            Areas = new Dictionary<string, Guid>(StringComparer.InvariantCultureIgnoreCase);
            Schools = new Dictionary<string, Guid>(StringComparer.InvariantCultureIgnoreCase);
            Stations = new Dictionary<string, Guid>(StringComparer.InvariantCultureIgnoreCase);
            Experts = new Dictionary<string, Guid>(StringComparer.InvariantCultureIgnoreCase);
            Participants = new Dictionary<string, Guid>(StringComparer.InvariantCultureIgnoreCase);
            // Composite-key maps rely on the Equals and GetHashCode defined by the key type. A
            // lookup matches only an entry whose key that equality treats as the same.
            ParticipantsExams = new Dictionary<GuidIntKey, Guid>();
            StationExams = new Dictionary<GuidIntKey, Guid>();
            ParticipantsProperties = new Dictionary<GuidIntKey, Guid>();
            Complects = new Dictionary<string, Guid>(StringComparer.InvariantCultureIgnoreCase);
            SubComplects = new Dictionary<string, Guid>(StringComparer.InvariantCultureIgnoreCase);
            HumanTests = new Dictionary<string, Guid>(StringComparer.InvariantCultureIgnoreCase);
            Appeals = new Dictionary<string, Guid>(StringComparer.InvariantCultureIgnoreCase);
            SheetsC = new Dictionary<string, Guid>(StringComparer.InvariantCultureIgnoreCase);
            SheetsD = new Dictionary<string, Guid>(StringComparer.InvariantCultureIgnoreCase);
            DatsGroups = new Dictionary<string, Guid>(StringComparer.InvariantCultureIgnoreCase);
            StationWorkers = new Dictionary<string, Guid>(StringComparer.InvariantCultureIgnoreCase);
            // Auditoriums and StationWorkerOnStation share the two-Guid key type, but they are
            // separate maps, so equal keys in each do not collide.
            Auditoriums = new Dictionary<GuidGuidKey, Guid>();
            Places = new Dictionary<GuidGuidGuidKey, Guid>();
            ParticipantsExamsOnStation = new Dictionary<GuidGuidIntKey, Guid>();
            StationExamsAuditory = new Dictionary<GuidGuidIntKey, Guid>();
            StationWorkerOnStation = new Dictionary<GuidGuidKey, Guid>();
            SchoolAddress = new Dictionary<GuidGuidKey, Guid>();
            // Unlike Stations and Schools, this map uses the default ordinal comparer, so its keys
            // are case-sensitive.
            PCenters = new Dictionary<string, Guid>();
            AuditoriumSubject = new Dictionary<GuidIntKey, Guid>();
            SubTests = new Dictionary<GuidGuidIntIntStrKey, Guid>();
        }

        /// <summary>
        /// Each ToDictionary call throws ArgumentException when its source yields the same key
        /// twice. The Verify* checks look only at which keys are present, and the name values are
        /// stored alongside them.
        /// </summary>
        private void FillDictionariesFromDb()
        {
            // Document types are keyed by DocumentTypeCode, so VerifyDocumentTypeId expects that
            // code and not a row id.
            _documentTypes = RbdcDictionary<RbdcDocumentTypes>.FindAll().ToDictionary(c => c.DocumentTypeCode, c => c.DocumentTypeName);
            _participantCategories = RbdcDictionary<RbdcParticipantCategories>.FindAll().ToDictionary(c => c.CategoryID, c => c.CategoryName);
            // Regions come from RbdRegions and are keyed by REGION. This is the reference list,
            // separate from the CurrentRegions link map.
            _regions = RbdRegions.FindAll().ToDictionary(c => c.REGION, c => c.RegionName);
            // School kinds and school properties are keyed by short, which is why their two Verify
            // methods take a short; a caller holding an int must narrow it first.
            _schoolKinds = RbdcDictionary<RbdcSchoolKinds>.FindAll().ToDictionary(c => c.SchoolKindID, c => c.SchoolKindName);
            _schoolProperties = RbdcDictionary<RbdcSchoolProperties>.FindAll().ToDictionary(c => c.SchoolPropertyID, c => c.SchoolPropertyName);
            _study = RbdcDictionary<RbdcStudy>.FindAll().ToDictionary(c => c.Code, c => c.Name);
            _townTypes = RbdcDictionary<RbdcTownTypes>.FindAll().ToDictionary(c => c.TownTypeID, c => c.TownTypeName);
            // Townships come from RbdTownships and are keyed by TownshipID. Both VerifyTownshipId
            // overloads end up checking this map.
            _townships = RbdTownships.FindAll().ToDictionary(c => c.TownshipID, c => c.TownshipName);
            _workerPositions = RbdcDictionary<RbdcSWorkerPositions>.FindAll().ToDictionary(c => c.SWorkerPositionID, c => c.SWorkerPositionName);
            _workerRoles = RbdcDictionary<RbdcSWorkerRoles>.FindAll().ToDictionary(c => c.Id, c => c.Name);
            _educationTypes = RbdcDictionary<RbdcEducationTypes>.FindAll().ToDictionary(c => c.EduTypeID, c => c.EduTypeName);
            _localityType = RbdcDictionary<RbdcLocalityTypes>.FindAll().ToDictionary(c => c.Id, c => c.Name);
            _streetType = RbdcDictionary<RbdcStreetTypes>.FindAll().ToDictionary(c => c.Id, c => c.Name);
            _buildingType = RbdcDictionary<RbdcBuildingTypes>.FindAll().ToDictionary(c => c.Id, c => c.Name);
            _addressType = RbdcDictionary<RbdcAddressTypes>.FindAll().ToDictionary(c => c.Id, c => c.Name);
            _educationKinds = RbdcDictionary<RbdcEducationKinds>.FindAll().ToDictionary(c => c.EduKindID, c => c.EduKindName);
            _citizenship = RbdcDictionary<RbdcCitizenship>.FindAll().ToDictionary(c => c.CitizenshipID, c => c.CitizenshipName);

            // Exams and subjects are kept as lists and searched by linear scan. That lets
            // VerifyExam match on a date-and-subject pair as well as on the global id.
            _exams = new List<ExamsDto>();
            _exams.AddRange(DatExams.GetExamsTable());

            // Subjects are matched only by SubjectCode, in VerifySubject.
            _subjects = new List<SubjectsDto>();
            _subjects.AddRange(DatSubjects.GetSubjectsTable());
        }

//---------- Методы работы со справочниками
        #region Work with dictionaries

        //метод проверки на наличие citizenshipId в списке id граждан
        public bool VerifyCitizenshipId(DtoBase dto, int id, ErrorAction action)
        {
            // Only whether the key is present matters. When it is absent, the closure calls action
            // with the DTO, a message naming the table, and the rejected id. The bool result tells
            // the caller whether the field passed. An id of 0 passes only if the table has a row
            // with that key.
            return _citizenship.TryFind(id,
                                        () => action(dto, "Неверное значение справочника rbdc_Citizenship ({0})", id));
        }

        //метод проверки на наличие documentTypeId в списке id типов документов
        public bool VerifyDocumentTypeId(DtoBase dto, int id, ErrorAction action)
        {
            // This check follows the same rules as the citizenship check, applied to document type
            // codes.
            return _documentTypes.TryFind(id,
                                          () => action(dto, "Неверное значение справочника rbdc_DocumentTypes ({0})", id));
        }

        //метод проверки на наличие participantCategoryId в списке id категорий участников
        public bool VerifyParticipantCategoryId(DtoBase dto, int id, ErrorAction action)
        {
            // Participant categories are checked by CategoryID.
            return _participantCategories.TryFind(id,
                                                  () => action(dto, "Неверное значение справочника rbdc_ParticipantCategories ({0})", id));
        }

        //метод проверки на наличие regionId в списке id регионов
        public bool VerifyRegionId(DtoBase dto, int id, ErrorAction action)
        {
            // This checks the regions reference table, not CurrentRegions, so a code can pass here
            // yet still have no region link registered for lookup.
            return _regions.TryFind(id,
                                    () => action(dto, "Неверное значение справочника rbdc_Regions ({0})", id));
        }

        //метод проверки на наличие schoolKindId в списке id типов школы
        public bool VerifySchoolKindId(DtoBase dto, short id, ErrorAction action)
        {
            // The id is a short, matching the key type loaded for school kinds.
            return _schoolKinds.TryFind(id,
                                        () => action(dto, "Неверное значение справочника rbdc_SchoolKinds ({0})", id));
        }

        //метод проверки на наличие schoolPropertyId в списке id собственности школы
        public bool VerifySchoolPropertyId(DtoBase dto, short id, ErrorAction action)
        {
            // The id is a short, matching the key type loaded for school properties.
            return _schoolProperties.TryFind(id,
                                             () => action(dto, "Неверное значение справочника rbdc_SchoolProperties ({0})", id));
        }

        //метод проверки на наличие studyId в списке id форм обучения
        public bool VerifyStudyId(DtoBase dto, int id, ErrorAction action)
        {
            // Study forms are keyed by Code.
            return _study.TryFind(id,
                                  () => action(dto, "Неверное значение справочника rbdc_Study ({0})", id));
        }

        //метод проверки на наличие townTypeId в списке id типов общей классификации
        public bool VerifyTownTypeId(DtoBase dto, int id, ErrorAction action)
        {
            // This int overload is also what the nullable overload below calls once a value is
            // present.
            return _townTypes.TryFind(id,
                                      () => action(dto, "Неверное значение справочника rbdc_TownTypes ({0})", id));
        }

        /// <summary>A record without a town type refers to none, so there is nothing to verify.</summary>
        public bool VerifyTownTypeId(DtoBase dto, int? id, ErrorAction action)
        {
            // id.Value is an int, so this call binds to the int overload and does not recurse into
            // itself. A null id returns true without invoking action.
            return !id.HasValue || VerifyTownTypeId(dto, id.Value, action);
        }

        /// <summary>A record without a township refers to none, so there is nothing to verify.</summary>
        public bool VerifyTownshipId(DtoBase dto, int? id, ErrorAction action)
        {
            // Likewise, id.Value binds to the int overload that checks _townships, and a null id
            // passes without a report.
            return !id.HasValue || VerifyTownshipId(dto, id.Value, action);
        }

        //метод проверки на наличие townshipId в списке id районов, городов областного подчинения
        public bool VerifyTownshipId(DtoBase dto, int id, ErrorAction action)
        {
            // The township check and its error message refer to rbd_Townships, the table this map
            // was loaded from.
            return _townships.TryFind(id,
                                      () => action(dto, "Неверное значение справочника rbd_Townships ({0})", id));
        }

        //метод проверки на наличие workerPositionId в списке id должностей работников ППЭ
        public bool VerifyWorkerPositionId(DtoBase dto, int id, ErrorAction action)
        {
            // Worker positions are keyed by SWorkerPositionID.
            return _workerPositions.TryFind(id,
                                            () => action(dto, "Неверное значение справочника rbdc_SWorkerPositions ({0})", id));
        }

        //метод проверки на наличие workerRoleId в списке id функций работников ППЭ
        public bool VerifyWorkerRoleId(DtoBase dto, int id, ErrorAction action)
        {
            // Worker roles are keyed by Id.
            return _workerRoles.TryFind(id,
                                        () => action(dto, "Неверное значение справочника rbdc_SWorkerRoles ({0})", id));
        }

        //метод проверки на наличие educationTypeId в списке id уровней образования (профессионального)
        public bool VerifyEducationTypeId(DtoBase dto, int id, ErrorAction action)
        {
            // Education types are keyed by EduTypeID.
            return _educationTypes.TryFind(id,
                                           () => action(dto, "Неверное значение справочника rbdc_EducationTypes ({0})", id));
        }

        //метод проверки на наличие educationKindId в списке id видов образования
        public bool VerifyEducatioKindId(DtoBase dto, int id, ErrorAction action)
        {
            // Education kinds are keyed by EduKindID; the method name is used as it stands.
            return _educationKinds.TryFind(id,
                                           () => action(dto, "Неверное значение справочника rbdc_EducationKinds ({0})", id));
        }

        #endregion

//---------- Методы работы с кросс-дампом
        #region Work dats

        //метод проверки на наличие id в списке dat_Exams
        public bool VerifyExam(DtoBase dto, int id, ErrorAction action)
        {
            // All returns true for an empty list, so if the exam table came back empty, every id
            // is reported as invalid. Otherwise the scan stops at the first row whose ExamGlobalID
            // equals id.
            if (_exams.All(c => c.ExamGlobalID != id))
            {
                // The report carries the rejected global id, and the method then returns false.
                action(dto, "Неверное значение справочника dat_Exams (ExamGlobalId='{0}')", id);
                return false;
            }
            return true;
        }

        //метод проверки на наличие code в списке dat_Subjects
        public bool VerifySubject(DtoBase dto, int id, ErrorAction action)
        {
            // This uses the same scan as the exam check, but over subjects and compared on
            // SubjectCode. An empty subject list rejects every code.
            if (_subjects.All(c => c.SubjectCode != id))
            {
                action(dto, "Неверное значение справочника dat_Subjects (SubjectCode='{0}')", id);
                return false;
            }
            return true;
        }

        ///<summary>Найти в таблице соответствие экзамену</summary>
        /// <remarks>значение будут сравниваться на равенство в верхнем регистре</remarks>
        /// <param name="examDate">примеры: "Апр. 12", "Мар. 07 "</param>
        /// <param name="subjectCode">код предмета (например 23)</param>
        public bool VerifyExam(DtoBase dto, string examDate, int subjectCode, ErrorAction action)
        {
            // Both conditions must hold on the same row. With rows ("Апр. 12", 23) and ("Мар. 07",
            // 5), the input ("апр. 12", 23) passes because case is ignored, while ("Апр. 12", 5)
            // fails because no single row has both. The comparison uses the current culture and
            // does not trim, so "Мар. 07 " and "Мар. 07" differ.
            if(!_exams.Any(c => string.Equals(c.ExamDate, examDate, StringComparison.CurrentCultureIgnoreCase)
                && c.SubjectCode == subjectCode))
            {
                // Both the date and the subject code go into the report, so the message shows the
                // whole pair that failed to match.
                action(dto, "Неверное значение справочника dat_Exams (ExamDate='{0}', SubjectCode='{1}')", examDate, subjectCode);
                return false;
            }
            return true;
        }

        #endregion

        #region CurrentRegions
        /// <summary>
        /// The setter is public, and every region method reads this property, so assigning a new
        /// map replaces the one all of them use.
        /// </summary>
        public Dictionary<int, Guid> CurrentRegions { get; set; }//код региона, Id раздела текущий регион - из дампа БД

        /// <summary>
        /// The first registration for a code wins. A second TryAddCurrentRegion for the same code
        /// returns false and leaves the earlier Guid in place, which lets the caller detect
        /// duplicate source rows.
        /// </summary>
        public bool TryAddCurrentRegion(int code, Guid id)
        {
            if (CurrentRegions.ContainsKey(code))
                return false;
            CurrentRegions.Add(code, id);
            return true;
        }

        /// <summary>
        /// The two closures bind the DTO and code to the messages: broke receives the not-found
        /// message, and exclude receives the message about excluded region data. Both are handed to
        /// the TryFind extension, and the resolved Guid comes back through id.
        /// </summary>
        public bool TryFindCurrentRegionId(DtoBase dto, int code, ErrorAction broke, ErrorAction exclude, out Guid id)
        {
            return CurrentRegions.TryFind(code,
                                          () => broke(dto, "Не найдена указанная связка с CurrentRegion ({0})", code),
                                          () => exclude(dto, "Ссылка на исключенную из импорта иформацию о субъекте РФ ({0})", code),
                                          out id);
        }

        /// <summary>
        /// The key stays in the map and only its Guid is overwritten with Guid.Empty. A later
        /// TryAdd for the same code therefore still returns false, so a blanked code cannot be
        /// registered again. A code that is not in the map is ignored rather than added.
        /// </summary>
        public void MarkCurrentRegionAsBroken(int code)
        {
            if (CurrentRegions.ContainsKey(code))
                CurrentRegions[code] = Guid.Empty;
        }

        #endregion

        #region CurrentRegionAddress
            /// <summary>
            /// Region address links are stored and blanked here, but this class offers no lookup
            /// method for them.
            /// </summary>
            public Dictionary<string, Guid> CurrentRegionAddress { get; set; }//код адреса региона, Id адреса

            /// <summary>
            /// The first registration wins and duplicates return false. Keys match case-sensitively
            /// because this map has no comparer.
            /// </summary>
            public bool TryAddCurrentRegionAddress(string code, Guid id)
            {
                if (CurrentRegionAddress.ContainsKey(code))
                    return false;
                CurrentRegionAddress.Add(code, id);
                return true;
            }

        /// <summary>
        /// This overwrites an existing entry with Guid.Empty; an unknown code does nothing.
        /// </summary>
        public void MarkCurrentRegionAddressAsBroken(string code)
        {
            if (CurrentRegionAddress.ContainsKey(code))
                CurrentRegionAddress[code] = Guid.Empty;
        }

        #endregion

        #region Governments
        public Dictionary<string, Guid> Governments { get; set; }//код муниципального образования, Id муниципального образования

        /// <summary>
        /// The first mapping for a code wins, compared ignoring case, and a repeat returns false
        /// without changing the stored Guid.
        /// </summary>
        public bool TryAddGovernment(string code, Guid id)
        {
            if (Governments.ContainsKey(code))
                return false;
            Governments.Add(code, id);
            return true;
        }

        /// <summary>
        /// This resolves a government code to its created Guid. The not-found and excluded cases
        /// each carry their own message, sent to broke and exclude respectively.
        /// </summary>
        public bool TryFindGovernmentId(DtoBase dto, string code, ErrorAction broke, ErrorAction exclude, out Guid id)
        {
            return Governments.TryFind(code,
                                       () => broke(dto, "Не найдена указанная связка с Government ({0})", code),
                                       () => exclude(dto, "Ссылка на исключенное из импорта МСУ ({0})", code),
                                       out id);
        }

        /// <summary>
        /// The government code stays registered with a Guid.Empty value. An unknown code is
        /// ignored.
        /// </summary>
        public void MarkGovernmentAsBroken(string code)
        {
            if (Governments.ContainsKey(code))
                Governments[code] = Guid.Empty;
        }
        #endregion

        #region Address
        public Dictionary<string, Guid> Address { get; set; }//код адреса, Id адреса

        /// <summary>
        /// Address codes match ignoring case, so "A1" and "a1" refer to the same address.
        /// </summary>
        public bool TryAddAddress(string code, Guid id)
        {
            if (Address.ContainsKey(code))
                return false;
            Address.Add(code, id);
            return true;
        }

        /// <summary>
        /// This resolves an address code to its created Guid. The not-found and excluded cases are
        /// reported separately, through broke and exclude.
        /// </summary>
        public bool TryFindAddressId(DtoBase dto, string code, ErrorAction broke, ErrorAction exclude, out Guid id)
        {
            return Address.TryFind(code,
                                   () => broke(dto, "Не найдена указанная связка c rbd_Address ({0})", code),
                                   () => exclude(dto, "Ссылка на исключенный из импорта адрес ({0})", code),
                                   out id);
        }

        /// <summary>
        /// Blanking to Guid.Empty keeps the address code registered, so it cannot be added again.
        /// </summary>
        public void MarkAddressToBroken(string code)
        {
            if (Address.ContainsKey(code))
                Address[code] = Guid.Empty;
        }

        /// <summary>
        /// This reference-type check sits with the address methods. It looks only at the locality
        /// type ids loaded from the reference table.
        /// </summary>
        public bool VerifyLocalityType(DtoBase dto, int id, ErrorAction action)
        {
            return _localityType.TryFind(id,
                                         () => action(dto, "Неверное значение справочника rbdc_LocalityTypes ({0})", id));
        }

        /// <summary>
        /// Street types are checked by Id against the loaded table.
        /// </summary>
        public bool VerifyStreetType(DtoBase dto, int id, ErrorAction action)
        {
            return _streetType.TryFind(id,
                                       () => action(dto, "Неверное значение справочника rbdc_StreetTypes ({0})", id));
        }

        /// <summary>
        /// Address types are checked by Id.
        /// </summary>
        public bool VerifyAddressType(DtoBase dto, int id, ErrorAction action)
        {
            return _addressType.TryFind(id,
                                        () => action(dto, "Неверное значение справочника rbdc_AddressTypes ({0})", id));
        }

        /// <summary>
        /// Building types are checked by Id.
        /// </summary>
        public bool VerifyBuildingTypes(DtoBase dto, int id, ErrorAction action)
        {
            return _buildingType.TryFind(id,
                                         () => action(dto, "Неверное значение справочника rbdc_BuildingTypes ({0})", id));
        }
        #endregion

        #region Areas
        public Dictionary<string, Guid> Areas { get; set; }//код кода АТЕ, Id АТЕ

        /// <summary>
        /// Area codes match ignoring case, and the first Guid registered for a code is kept.
        /// </summary>
        public bool TryAddArea(string code, Guid id)
        {
            if (Areas.ContainsKey(code))
                return false;
            Areas.Add(code, id);
            return true;
        }

        /// <summary>
        /// This resolves an area code to its created Guid, reporting a missing link through broke
        /// and an excluded one through exclude.
        /// </summary>
        public bool TryFindAreaId(DtoBase dto, string code, ErrorAction broke, ErrorAction exclude, out Guid id)
        {
            return Areas.TryFind(code,
                                 () => broke(dto, "Не найдена указанная связка с Area ({0})", code),
                                 () => exclude(dto, "Ссылка на исключенное из импорта АТЕ ({0})", code),
                                 out id);
        }

        /// <summary>
        /// The entry keeps its key and gets Guid.Empty as its value; an unknown code is not added.
        /// </summary>
        public void MarkAreaAsBroken(string code)
        {
            if (Areas.ContainsKey(code))
                Areas[code] = Guid.Empty;
        }
        #endregion

        #region Schools
        public Dictionary<string, Guid> Schools { get; set; }//код кода школы, Id школы

        /// <summary>
        /// The comparer ignores case. TryAddSchool("12a", g1) followed by TryAddSchool("12A", g2)
        /// returns false, and the map keeps g1.
        /// </summary>
        public bool TryAddSchool(string code, Guid id)
        {
            if (Schools.ContainsKey(code))
                return false;
            Schools.Add(code, id);
            return true;
        }

        /// <summary>
        /// This resolves a school code to its created Guid, with broke reporting a missing link and
        /// exclude reporting a link to excluded data.
        /// </summary>
        public bool TryFindSchoolId(DtoBase dto, string code, ErrorAction broke, ErrorAction exclude, out Guid id)
        {
            return Schools.TryFind(code,
                                   () => broke(dto, "Не найдена указанная связка со School ({0})", code),
                                   () => exclude(dto, "Ссылка на исключенную из импорта школу ({0})", code),
                                   out id);
        }

        /// <summary>
        /// The school stays registered with Guid.Empty, so a repeated TryAddSchool for it still
        /// returns false.
        /// </summary>
        public void MarkSchoolAsBroken(string code)
        {
            if (Schools.ContainsKey(code))
                Schools[code] = Guid.Empty;
        }

        #endregion

        #region Stations
        public Dictionary<string, Guid> Stations { get; set; }//код кода школы, Id ППЭ

        /// <summary>
        /// Station codes are compared ignoring case, and a duplicate returns false.
        /// </summary>
        public bool TryAddStation(string code, Guid id)
        {
            if (Stations.ContainsKey(code))
                return false;
            Stations.Add(code, id);
            return true;
        }

        /// <summary>
        /// This resolves a station code. Its messages mirror the school lookup's, but name a
        /// station.
        /// </summary>
        public bool TryFindStationId(DtoBase dto, string code, ErrorAction broke, ErrorAction exclude, out Guid id)
        {
            return Stations.TryFind(code,
                                    () => broke(dto, "Не найдена указанная связка со Station ({0})", code),
                                    () => exclude(dto, "Ссылка на исключенное из импорта ППЭ ({0})", code),
                                    out id);
        }

        /// <summary>
        /// This blanks an existing station entry to Guid.Empty and does nothing for an unknown
        /// code.
        /// </summary>
        public void MarkStationAsBroken(string code)
        {
            if (Stations.ContainsKey(code))
                Stations[code] = Guid.Empty;
        }

        #endregion

        #region Expert
        public Dictionary<string, Guid> Experts { get; set; }//код эксперта, Id эксперта

        /// <summary>
        /// Expert codes match ignoring case, and the first Guid registered wins.
        /// </summary>
        public bool TryAddExpert(string code, Guid id)
        {
            if (Experts.ContainsKey(code))
                return false;
            Experts.Add(code, id);
            return true;
        }

        /// <summary>
        /// This resolves an expert code, with broke and exclude receiving the not-found and
        /// excluded messages respectively.
        /// </summary>
        public bool TryFindExpertId(DtoBase dto, string code, ErrorAction broke, ErrorAction exclude, out Guid id)
        {
            return Experts.TryFind(code,
                                   () => broke(dto, "Не найдена указанная связка с Expert ({0})", code),
                                   () => exclude(dto, "Ссылка на исключенного из импорта эксперта ({0})", code),
                                   out id);
        }

        /// <summary>
        /// The entry keeps its key while its Guid is set to Guid.Empty.
        /// </summary>
        public void MarkExpertAsBroken(string code)
        {
            if (Experts.ContainsKey(code))
                Experts[code] = Guid.Empty;
        }

        #endregion

        #region Participants
        public Dictionary<string, Guid> Participants { get; set; }//PS_ID, Id участника

        /// <summary>
        /// Participant codes match ignoring case. The Guid registered here is what the participant
        /// composite keys below are built around.
        /// </summary>
        public bool TryAddParticipant(string code, Guid id)
        {
            if (Participants.ContainsKey(code))
                return false;
            Participants.Add(code, id);
            return true;
        }

        /// <summary>
        /// This resolves a participant code to the created participant's Guid, reporting a missing
        /// link through broke and an excluded one through exclude.
        /// </summary>
        public bool TryFindParticipantId(DtoBase dto, string code, ErrorAction broke, ErrorAction exclude, out Guid id)
        {
            return Participants.TryFind(code,
                                        () => broke(dto, "Не найдена указанная связка c Participant ({0})", code),
                                        () => exclude(dto, "Ссылка на исключенного из импорта участника ({0})", code),
                                        out id);
        }

        /// <summary>
        /// This blanks an existing participant entry and leaves an unknown code absent.
        /// </summary>
        public void MarkParticipantAsBroken(string code)
        {
            if (Participants.ContainsKey(code))
                Participants[code] = Guid.Empty;
        }
        #endregion
// - начало
#region Слинковки Служебной информации
#region ParticipantsExams
        public Dictionary<GuidIntKey, Guid> ParticipantsExams { get; set; }//PS_ID + ExamGlobalID, Id ParticipantExam.Id

        /// <summary>
        /// The composite key pairs a Guid with an int, and a second add of an equal key returns
        /// false.
        /// </summary>
        public bool TryAddParticipantExam(GuidIntKey key, Guid id)
        {
            if (ParticipantsExams.ContainsKey(key))
                return false;
            ParticipantsExams.Add(key, id);
            return true;
        }

        /// <summary>
        /// The key is formatted into the message through {0}, so what the report shows depends on
        /// how the key type converts to a string.
        /// </summary>
        public bool TryFindParticipantExamId(DtoBase dto, GuidIntKey key, ErrorAction broke, ErrorAction exclude, out Guid id)
        {
            return ParticipantsExams.TryFind(key,
                                             () => broke(dto, "Не найдена указанная связка c ParticipantExam {0}", key),
                                             () => exclude(dto, "Ссылка на исключенный из импорта экзамен участника {0}", key),
                                             out id);
        }

        /// <summary>
        /// This overwrites an existing participant-exam link with Guid.Empty; a missing key is
        /// ignored.
        /// </summary>
        public void MarkParticipantExamAsBroken(GuidIntKey key)
        {
            if (ParticipantsExams.ContainsKey(key))
                ParticipantsExams[key] = Guid.Empty;
        }
        #endregion
#region ParticipantsExamsOnStation
        public Dictionary<GuidGuidIntKey, Guid> ParticipantsExamsOnStation { get; set; }//PS_ID + StationID + ExamGlobalID, Id ParticipantsExamsOnStation.Id

        /// <summary>
        /// The three-part key must match in full, with both Guids and the int, for a duplicate to
        /// be refused.
        /// </summary>
        public bool TryAddParticipantExamsOnStation(GuidGuidIntKey key, Guid id)
        {
            if (ParticipantsExamsOnStation.ContainsKey(key))
                return false;
            ParticipantsExamsOnStation.Add(key, id);
            return true;
        }

        /// <summary>
        /// This resolves a participant's placement at a station, reporting the whole key through
        /// broke or exclude.
        /// </summary>
        public bool TryFindParticipantExamsOnStationId(DtoBase dto, GuidGuidIntKey key, ErrorAction broke, ErrorAction exclude, out Guid id)
        {
            return ParticipantsExamsOnStation.TryFind(key,
                                                      () => broke(dto, "Не найдена указанная связка c ParticipantsExamsOnStation {0}", key),
                                                      () => exclude(dto, "Ссылка на исключенное из импорта распределение участника в ППЭ {0}", key),
                                                      out id);
        }

        /// <summary>
        /// This blanks an existing placement link to Guid.Empty.
        /// </summary>
        public void MarkParticipantExamsOnStationAsBroken(GuidGuidIntKey key)
        {
            if (ParticipantsExamsOnStation.ContainsKey(key))
                ParticipantsExamsOnStation[key] = Guid.Empty;
        }
        #endregion
#region StationExams
        public Dictionary<GuidIntKey, Guid> StationExams { get; set; }//StationID + ExamGlobalID, Id StationExams.Id

        /// <summary>
        /// Station-exam links are keyed by a Guid and an int; the first registration wins.
        /// </summary>
        public bool TryAddStationExam(GuidIntKey key, Guid id)
        {
            if (StationExams.ContainsKey(key))
                return false;
            StationExams.Add(key, id);
            return true;
        }

        /// <summary>
        /// This resolves a station-exam link, reporting the key through broke or exclude.
        /// </summary>
        public bool TryFindStationExamId(DtoBase dto, GuidIntKey key, ErrorAction broke, ErrorAction exclude, out Guid id)
        {
            return StationExams.TryFind(key,
                                        () => broke(dto, "Не найдена указанная связка c StationExams {0}", key),
                                        () => exclude(dto, "Ссылка на исключенный из импорта экзамен в ППЭ {0}", key),
                                        out id);
        }

        /// <summary>
        /// This blanks an existing station-exam entry to Guid.Empty and ignores an unknown key.
        /// </summary>
        public void MarkStationExamAsBroken(GuidIntKey key)
        {
            if (StationExams.ContainsKey(key))
                StationExams[key] = Guid.Empty;
        }
        #endregion


#region ParticipantsProperties
        public Dictionary<GuidIntKey, Guid> ParticipantsProperties { get; set; }//PS_ID + PropertieTypesID, Id ParticipantsProperties.Id

        /// <summary>
        /// Participant properties can be registered and blanked, but this class offers no lookup
        /// method for them.
        /// </summary>
        public bool TryAddParticipantProperty(GuidIntKey key, Guid id)
        {
            if (ParticipantsProperties.ContainsKey(key))
                return false;
            ParticipantsProperties.Add(key, id);
            return true;
        }

        /// <summary>
        /// This overwrites an existing property link with Guid.Empty.
        /// </summary>
        public void MarkParticipantPropertyAsBroken(GuidIntKey key)
        {
            if (ParticipantsProperties.ContainsKey(key))
                ParticipantsProperties[key] = Guid.Empty;
        }
        #endregion
#region Complects
        public Dictionary<string, Guid> Complects { get; set; }//код компоновки, Id компоновки

        /// <summary>
        /// Complect codes match ignoring case, and a duplicate returns false.
        /// </summary>
        public bool TryAddComplect(string code, Guid id)
        {
            if (Complects.ContainsKey(code))
                return false;
            Complects.Add(code, id);
            return true;
        }

        /// <summary>
        /// Both callbacks are passed as null and dto is ignored, so the caller gets only the bool
        /// and the id, with no message for either case.
        /// </summary>
        public bool TryFindComplectId(DtoBase dto, string code, out Guid id)
        {
            return Complects.TryFind(code,
                                     null,
                                     null,
                                     out id);
        }

        #endregion

#region SubComplects
        public Dictionary<string, Guid> SubComplects { get; set; }//код субкомпоновки, Id субкомпоновки

        /// <summary>
        /// Sub-complect codes match ignoring case, and the first registration wins.
        /// </summary>
        public bool TryAddSubComplect(string code, Guid id)
        {
            if (SubComplects.ContainsKey(code))
                return false;
            SubComplects.Add(code, id);
            return true;
        }

        /// <summary>
        /// Like the complect lookup, this passes no callbacks and ignores dto, so any failure is
        /// left to the caller to handle.
        /// </summary>
        public bool TryFindSubComplectId(DtoBase dto, string code, out Guid id)
        {
            return SubComplects.TryFind(code,
                                        null,
                                        null,
                                        out id);
        }

        #endregion

#region HumanTests
        public Dictionary<string, Guid> HumanTests { get; set; }//код человеко-теста, Id человеко-теста

        /// <summary>
        /// Human-test codes match ignoring case, and a repeat returns false.
        /// </summary>
        public bool TryAddHumanTest(string code, Guid id)
        {
            if (HumanTests.ContainsKey(code)) 
                return false;
            HumanTests.Add(code, id);
            return true;
        }

        /// <summary>
        /// This resolves a human-test code, with separate not-found and excluded messages for broke
        /// and exclude.
        /// </summary>
        public bool TryFindHumanTestId(DtoBase dto, string code, ErrorAction broke, ErrorAction exclude, out Guid id)
        {
            return HumanTests.TryFind(code,
                                      () => broke(dto, "Не найдена указанная связка c HumanTest ({0})", code),
                                      () => exclude(dto, "Ссылка на исключенный из импорта человеко-тест ({0})", code),
                                      out id);
        }

        /// <summary>
        /// The human-test code stays registered with Guid.Empty as its value.
        /// </summary>
        public void MarkHumanTestAsBroken(string code)
        {
            if (HumanTests.ContainsKey(code))
                HumanTests[code] = Guid.Empty;
        }

        #endregion

#region Appeals
        public Dictionary<string, Guid> Appeals { get; set; }//код апелляции, Id апелляции апелляция рассмотренная

        /// <summary>
        /// Appeal codes match ignoring case, and the first Guid registered is kept.
        /// </summary>
        public bool TryAddAppeal(string code, Guid id)
        {
            if (Appeals.ContainsKey(code))
                return false;
            Appeals.Add(code, id);
            return true;
        }

        /// <summary>
        /// This resolves an appeal code, reporting a missing link through broke and an excluded one
        /// through exclude.
        /// </summary>
        public bool TryFindAppealId(DtoBase dto, string code, ErrorAction broke, ErrorAction exclude, out Guid id)
        {
            return Appeals.TryFind(code,
                                   () => broke(dto, "Не найдена указанная связка c Appeal ({0})", code),
                                   () => exclude(dto, "Ссылка на исключенную из импорта апелляцию участника ({0})", code),
                                   out id);
        }

        /// <summary>
        /// This blanks an existing appeal entry and does not add an unknown one.
        /// </summary>
        public void MarkAppealAsBroken(string code)
        {
            if (Appeals.ContainsKey(code))
                Appeals[code] = Guid.Empty;
        }
        #endregion

#region SheetsC
        public Dictionary<string, Guid> SheetsC { get; set; }//SH_OUTFORM_AS_TEXT, Id апелляции бланка С

        /// <summary>
        /// Sheet C codes match ignoring case, and a duplicate returns false.
        /// </summary>
        public bool TryAddSheetC(string code, Guid id)
        {
            if (SheetsC.ContainsKey(code))
                return false;
            SheetsC.Add(code, id);
            return true;
        }

        /// <summary>
        /// This resolves a sheet C code, reporting a missing link through broke and an excluded one
        /// through exclude.
        /// </summary>
        public bool TryFindSheetCId(DtoBase dto, string code, ErrorAction broke, ErrorAction exclude, out Guid id)
        {
            return SheetsC.TryFind(code,
                                   () => broke(dto, "Не найдена указанная связка c SheetsC ({0})", code),
                                   () => exclude(dto, "Ссылка на исключенный из импорта бланк С ({0})", code),
                                   out id);
        }

        /// <summary>
        /// This overwrites an existing sheet C entry with Guid.Empty.
        /// </summary>
        public void MarkSheetCAsBroken(string code)
        {
            if (SheetsC.ContainsKey(code))
                SheetsC[code] = Guid.Empty;
        }
        #endregion

#region SheetsD
        public Dictionary<string, Guid> SheetsD { get; set; }//SH_INFORM_BLANK, Id апелляции SheetsD

        /// <summary>
        /// Sheet D codes match ignoring case, and the first registration wins.
        /// </summary>
        public bool TryAddSheetD(string code, Guid id)
        {
            if (SheetsD.ContainsKey(code))
                return false;
            SheetsD.Add(code, id);
            return true;
        }

        /// <summary>
        /// This resolves a sheet D code, with separate not-found and excluded messages.
        /// </summary>
        public bool TryFindSheetDId(DtoBase dto, string code, ErrorAction broke, ErrorAction exclude, out Guid id)
        {
            return SheetsD.TryFind(code,
                                   () => broke(dto, "Не найдена указанная связка c SheetsD ({0})", code),
                                   () => exclude(dto, "Ссылка на исключенный из импорта бланк D ({0})", code),
                                   out id);
        }

        /// <summary>
        /// This blanks an existing sheet D entry to Guid.Empty.
        /// </summary>
        public void MarkSheetDAsBroken(string code)
        {
            if (SheetsD.ContainsKey(code))
                SheetsD[code] = Guid.Empty;
        }
        #endregion

#region DatsGroups
        public Dictionary<string, Guid> DatsGroups { get; set; }//DG_GROUP_ID, Id DatsGroups

        /// <summary>
        /// Group codes match ignoring case, and a repeat add returns false.
        /// </summary>
        public bool TryAddDatsGroup(string code, Guid id)
        {
            if (DatsGroups.ContainsKey(code))
                return false;
            DatsGroups.Add(code, id);
            return true;
        }

        /// <summary>
        /// This resolves a group code, reporting through broke or exclude.
        /// </summary>
        public bool TryFindDatsGroupId(DtoBase dto, string code, ErrorAction broke, ErrorAction exclude, out Guid id)
        {
            return DatsGroups.TryFind(code,
                                      () => broke(dto, "Не найдена указанная связка с DatsGroups ({0})", code),
                                      () => exclude(dto, "Ссылка на исключенный из импорта объект DatsGroups ({0})", code),
                                      out id);
        }

        /// <summary>
        /// This blanks an existing group entry to Guid.Empty.
        /// </summary>
        public void MarkDatsGroupAsBroken(string code)
        {
            if (DatsGroups.ContainsKey(code))
                DatsGroups[code] = Guid.Empty;
        }
        #endregion

#region StationWorkers
        public Dictionary<string, Guid> StationWorkers { get; set; }//код работника, Id работника для StationWorkers

        /// <summary>
        /// Worker codes match ignoring case. The Guid registered here feeds the station-worker
        /// composite keys.
        /// </summary>
        public bool TryAddStationWorker(string code, Guid id)
        {
            if (StationWorkers.ContainsKey(code))
                return false;
            StationWorkers.Add(code, id);
            return true;
        }

        /// <summary>
        /// This resolves a station worker code, reporting a missing link through broke and an
        /// excluded one through exclude.
        /// </summary>
        public bool TryFindStationWorkerId(DtoBase dto, string code, ErrorAction broke, ErrorAction exclude, out Guid id)
        {
            return StationWorkers.TryFind(code,
                                          () => broke(dto, "Не найдена указанная связка с работником ППЭ ({0})", code),
                                          () => exclude(dto, "Ссылка на исключенного из импорта работника ППЭ ({0})", code),
                                          out id);
        }

        /// <summary>
        /// This overwrites an existing worker entry with Guid.Empty.
        /// </summary>
        public void MarkStationWorkerAsBroken(string code)
        {
            if (StationWorkers.ContainsKey(code))
                StationWorkers[code] = Guid.Empty;
        }
        #endregion
#region Auditoriums
        public Dictionary<GuidGuidKey, Guid> Auditoriums { get; set; }//PPOI_ID + ROOM_NUMBER, Id аудитории

        /// <summary>
        /// Auditoriums are keyed by a pair of Guids, so the same room key under a different first
        /// Guid is a separate entry.
        /// </summary>
        public bool TryAddAuditorium(GuidGuidKey key, Guid id)
        {
            if (Auditoriums.ContainsKey(key))
                return false;
            Auditoriums.Add(key, id);
            return true;
        }

        /// <summary>
        /// This resolves an auditorium and formats the whole two-Guid key into the report.
        /// </summary>
        public bool TryFindAuditoriumId(DtoBase dto, GuidGuidKey key, ErrorAction broke, ErrorAction exclude, out Guid id)
        {
            return Auditoriums.TryFind(key,
                                       () => broke(dto, "Не найдена указанная связка с аудиторией {0}", key),
                                       () => exclude(dto, "Ссылка на исключенную из импорта аудиторию {0}", key),
                                       out id);
        }

        /// <summary>
        /// This blanks an existing auditorium link to Guid.Empty.
        /// </summary>
        public void MarkAuditoriumAsBroken(GuidGuidKey key)
        {
            if (Auditoriums.ContainsKey(key))
                Auditoriums[key] = Guid.Empty;
        }
        #endregion
#region Places
        public Dictionary<GuidGuidGuidKey, Guid> Places { get; set; }//AUDITORIUMS_ID + PPOI_ID + PLACE_NUMBER, Id места

        /// <summary>
        /// Places use a three-Guid key, and all three parts must match for an add to be refused as
        /// a duplicate.
        /// </summary>
        public bool TryAddPlace(GuidGuidGuidKey key, Guid id)
        {
            if (Places.ContainsKey(key))
                return false;
            Places.Add(key, id);
            return true;
        }

        /// <summary>
        /// This resolves a seat in an auditorium, reporting the full key.
        /// </summary>
        public bool TryFindPlaceId(DtoBase dto, GuidGuidGuidKey key, ErrorAction broke, ErrorAction exclude, out Guid id)
        {
            return Places.TryFind(key,
                                  () => broke(dto, "Не найдена указанная связка с местом в аудитории {0}", key),
                                  () => exclude(dto, "Ссылка на исключенное из импорта место в аудитории {0}", key),
                                  out id);
        }

        /// <summary>
        /// This overwrites an existing place link with Guid.Empty.
        /// </summary>
        public void MarkPlaceAsBroken(GuidGuidGuidKey key)
        {
            if (Places.ContainsKey(key))
                Places[key] = Guid.Empty;
        }
        #endregion
#region StationExamsAuditory
        public Dictionary<GuidGuidIntKey, Guid> StationExamsAuditory { get; set; }//StationID + AUDITORIUMS_ID + ExamGlobalID, 

        /// <summary>
        /// The key combines two Guids with an exam id, and the first registration wins.
        /// </summary>
        public bool TryAddStationExamAuditory(GuidGuidIntKey key, Guid id)
        {
            if (StationExamsAuditory.ContainsKey(key))
                return false;
            StationExamsAuditory.Add(key, id);
            return true;
        }

        /// <summary>
        /// This resolves an auditorium's assignment to an exam at a station, reporting the key
        /// through broke or exclude.
        /// </summary>
        public bool TryFindStationExamAuditoryId(DtoBase dto, GuidGuidIntKey key, ErrorAction broke, ErrorAction exclude, out Guid id)
        {
            return StationExamsAuditory.TryFind(key,
                                                () => broke(dto, "Не найдена указанная связка c StationExamAuditory {0}", key),
                                                () => exclude(dto, "Ссылка на исключенное из импорта назначение аудитории {0}", key),
                                                out id);
        }

        /// <summary>
        /// This blanks an existing assignment to Guid.Empty.
        /// </summary>
        public void MarkStationExamAuditoryAsBroken(GuidGuidIntKey key)
        {
            if (StationExamsAuditory.ContainsKey(key))
                StationExamsAuditory[key] = Guid.Empty;
        }
        #endregion
#region StationWorkerOnStation
        public Dictionary<GuidGuidKey, Guid> StationWorkerOnStation { get; set; }//StationID + WORKER_ID, Id StationWorkerOnStation

        /// <summary>
        /// Worker-to-station links are keyed by two Guids, and a duplicate returns false.
        /// </summary>
        public bool TryAddStationWorkerOnStation(GuidGuidKey key, Guid id)
        {
            if (StationWorkerOnStation.ContainsKey(key))
                return false;
            StationWorkerOnStation.Add(key, id);
            return true;
        }

        /// <summary>
        /// This resolves a worker's link to a station, with separate not-found and excluded
        /// messages.
        /// </summary>
        public bool TryFindStationWorkerOnStationId(DtoBase dto, GuidGuidKey key, ErrorAction broke, ErrorAction exclude, out Guid id)
        {
            return StationWorkerOnStation.TryFind(key,
                                                  () => broke(dto, "Не найдена указанная связка с StationWorkerOnStation {0}", key),
                                                  () => exclude(dto, "Ссылка на исключенную из импорта привязку работника к ППЭ {0}", key),
                                                  out id);
        }

        /// <summary>
        /// This overwrites an existing worker-station link with Guid.Empty.
        /// </summary>
        public void MarkStationWorkerOnStationAsBroken(GuidGuidKey key)
        {
            if (StationWorkerOnStation.ContainsKey(key))
                StationWorkerOnStation[key] = Guid.Empty;
        }
        #endregion
        
        //связка Schools + Address для заполнения rbd_SchoolAddress
        public Dictionary<GuidGuidKey, Guid> SchoolAddress { get; set; }

        /// <summary>
        /// School-address pairs are only registered; this class offers neither a lookup nor a way
        /// to blank them.
        /// </summary>
        public bool TryAddSchoolAddress(GuidGuidKey key, Guid id)
        {
            if (SchoolAddress.ContainsKey(key))
                return false;
            SchoolAddress.Add(key, id);
            return true;
        }
#region PCenters
        //PPOI_ID, id созданного ППЭ
        public Dictionary<string, Guid> PCenters { get; set; }

        /// <summary>
        /// Keys in this map compare case-sensitively, so "P1" and "p1" can both be registered.
        /// </summary>
        public bool TryAddPcenter(string key, Guid id)
        {
            if (PCenters.ContainsKey(key))
                return false;
            PCenters.Add(key, id);
            return true;
        }

        /// <summary>
        /// This blanks an existing entry to Guid.Empty and ignores an unknown key. Because of the
        /// ordinal comparer, the key must match the registered case exactly.
        /// </summary>
        public void MarkPCentersAsBroken(string code)
        {
            if (PCenters.ContainsKey(code))
                PCenters[code] = Guid.Empty;
        }

        /// <summary>
        /// The lookup is case-sensitive, unlike the station and school lookups. It reports through
        /// broke or exclude.
        /// </summary>
        public bool TryFindPCenteId(DtoBase dto, string code, ErrorAction broke, ErrorAction exclude, out Guid id)
        {
            return PCenters.TryFind(code,
                                    () => broke(dto, "Не найдена указанная связка c rbd_PCenters ({0})", code),
                                    () => exclude(dto, "Ссылка на исключенный из импорта ППОИ ({0})", code),
                                    out id);
        }

        #endregion

        //AUDITORIUM_ID + EXAM_GLOBAL_ID = Id TExamAuditSubject
        public Dictionary<GuidIntKey, Guid> AuditoriumSubject { get; set; }

        /// <summary>
        /// Auditorium-subject links are keyed by a Guid and an exam id. They can be added and
        /// blanked, but this class offers no lookup for them.
        /// </summary>
        public bool TryAddAuditoriumSubject(GuidIntKey key, Guid id)
        {
            if (AuditoriumSubject.ContainsKey(key))
                return false;
            AuditoriumSubject.Add(key, id);
            return true;
        }

        /// <summary>
        /// This overwrites an existing auditorium-subject link with Guid.Empty.
        /// </summary>
        public void MarkAuditoriumSubjectAsBroken(GuidIntKey key)
        {
            if (AuditoriumSubject.ContainsKey(key))
                AuditoriumSubject[key] = Guid.Empty;
        }

#region SubTests 
        //Station_ID + GroupID + DocPPOGlobalID + DocPPONumber + DatsPSID + DatsDocID + DatsDocNumber
        public Dictionary<GuidGuidIntIntStrKey, Guid> SubTests { get; set; }

        /// <summary>
        /// The key has five typed parts, and an add is refused only when an equal key is already
        /// present.
        /// </summary>
        public bool TryAddSubTests(GuidGuidIntIntStrKey key, Guid id)
        {
            if (SubTests.ContainsKey(key))
                return false;
            SubTests.Add(key, id);
            return true;
        }

        /// <summary>
        /// This resolves a sub-test link, formatting the five-part key into whichever message is
        /// reported.
        /// </summary>
        public bool TryFindSubTestsId(DtoBase dto, GuidGuidIntIntStrKey key, ErrorAction broke, ErrorAction exclude, out Guid id)
        {
            return SubTests.TryFind(key,
                                    () => broke(dto, "Не найдена указанная связка с человеко-тестами устной части  {0}", key),
                                    () => exclude(dto, "Ссылка на исключенную из импорта человеко-тест устной части {0}", key),
                                    out id);
        }

        /// <summary>
        /// This blanks an existing sub-test entry to Guid.Empty; the method name is used as it
        /// stands.
        /// </summary>
        public void MarSubTestsAsBroken(GuidGuidIntIntStrKey key)
        {
            if (SubTests.ContainsKey(key))
                SubTests[key] = Guid.Empty;
        }
        #endregion











        #endregion

#region Реализация интерфейса IDisposable
        /// <summary>
        /// SuppressFinalize runs first, so the finalizer does not run for this object once Dispose
        /// has been called explicitly. After the maps are cleared, a full collection is forced and
        /// the caller blocks until pending finalizers complete.
        /// </summary>
        public void Dispose()
        {
            GC.SuppressFinalize(this);
            Dispose(true);
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        /// <summary>
        /// This is reached only when Dispose was never called. It passes false, so the maps, which
        /// are managed objects, are left alone.
        /// </summary>
        ~BulkObjectsLinker()
        {
            Dispose(false);
        }

        /// <summary>
        /// A disposing value of true means the call came from Dispose. Maps are cleared rather than
        /// set to null, so methods called after Dispose still run and simply find no links.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
                return;
            if (disposing)
            {
                // This clears twelve maps: CurrentRegions and eleven string-keyed ones. The other
                // maps, and the reference data, keep their contents.
                CurrentRegions.Clear();
                Governments.Clear();
                Areas.Clear();
                Schools.Clear();
                Experts.Clear();
                Participants.Clear();
                HumanTests.Clear();
                Appeals.Clear();
                SheetsC.Clear();
                SheetsD.Clear();
                DatsGroups.Clear();
                StationWorkers.Clear();
            }
            // The flag is set even when disposing is false, so any later call returns at once.
            _disposed = true;
        }
        #endregion
    }
}
