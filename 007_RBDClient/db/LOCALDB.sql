/* Schema of the client's local database LOCALDB.FDB (Firebird 3).
   A plain isql script: tables and generators; make-localdb.sh creates the database and runs it.
   Columns come from the entity mappings of 007 (src/Domain and elsewhere: [ActiveRecord] tables with their
   [PrimaryKey]/[CompositeKey], [Property], [BelongsTo] and [Nested] columns, the key columns that [HasMany]
   names in the other table, [HasAndBelongsToMany] join tables) and from the SQL that the code runs against
   them (001 RBD.Client.Updater, 007; "SQL of" in a table's comment: columns that only that SQL reads). Each
   table's comment names the files that map it.
   Types as NHibernate's FirebirdDialect stores them: Guid CHAR(16) CHARACTER SET OCTETS, bool SMALLINT,
   enum INTEGER, DateTime TIMESTAMP, byte[] and binary user types BLOB SUB_TYPE 0, StringClob BLOB SUB_TYPE TEXT;
   a string is VARCHAR of the mapping's Length, else of the property's [SizeValidator] maximum, else 255.
   NOT NULL where the mapping says NotNull, and on keys.
   Not here: rbd_ParticipantsExamsOnRequestDetail (ParticipantsExamRequests.cs; the RCOI requests, hidden in this
   build): its name is longer than Firebird 3's 31 characters; the *_Log history tables, which only the SQL
   Server version has (their queries are T-SQL); the verbal-exam tables (orl_, orlv_) that some seating queries
   join, which no mapping describes.
   rbd_Places."Row": ROW is a reserved word in Firebird 3, so the column is quoted as the mapping spells it. */

SET SQL DIALECT 3;

/* The type the code's SQL casts flags to (CAST(... AS BIT): the experts' lists, the seating queries); Firebird casts
   to a domain. */
CREATE DOMAIN BIT AS SMALLINT;

/* Domain/Version.cs; 001 Downloader (-u, -r) and CastleActiveRecord.UpdateSqlVersion (-p).
   The updater inserts (ID, VER[, PROGRAM]) and sets REGION afterwards from rbd_CurrentRegion. */
CREATE TABLE rbd_Versions (
    ID       CHAR(16) CHARACTER SET OCTETS NOT NULL,
    VER      INTEGER NOT NULL,
    PROGRAM  BLOB SUB_TYPE 0,
    REGION   INTEGER,
    CONSTRAINT PK_rbd_Versions PRIMARY KEY (ID)
);
/* The version of this schema: the client's AssemblyRBDVersion 18.05 (src/Properties/AssemblyInfo.cs) times 100,
   as DbVersionCheck and the updater count it. */
INSERT INTO rbd_Versions (ID, VER) VALUES (GEN_UUID(), 1805);

/* Domain/RbdCurrentRegion.cs (REGION from Domain/Base/BaseGuidKey.cs). */
CREATE TABLE rbd_CurrentRegion (
    ID                  CHAR(16) CHARACTER SET OCTETS NOT NULL,
    REGION              INTEGER NOT NULL,
    Name                VARCHAR(255) NOT NULL,
    VALNORENName        VARCHAR(255),
    VALNORENLawAddress  VARCHAR(255),
    VALNORENAddress     VARCHAR(255),
    VALNORENProperty    VARCHAR(255),
    RCOIDPosition       VARCHAR(150),
    RCOIDFio            VARCHAR(150),
    VALNORENPhones      VARCHAR(80),
    VALNORENFaxs        VARCHAR(80),
    RCOIEMails          VARCHAR(80),
    GEKAddress          VARCHAR(255),
    GEKDFio             VARCHAR(255),
    GEKPhones           VARCHAR(80),
    GEKFaxs             VARCHAR(80),
    GEKEMails           VARCHAR(255),
    EGEWWW              VARCHAR(255),
    CONSTRAINT PK_rbd_CurrentRegion PRIMARY KEY (ID)
);

/* Domain/RbdSearchTemplates.cs; 001 SearchTemplateHelper (-p). */
CREATE TABLE rbd_SearchTemplates (
    SearchTemplateId    CHAR(16) CHARACTER SET OCTETS NOT NULL,
    SearchTemplateType  INTEGER,
    SearchTemplateCode  VARCHAR(255),
    SearchTemplateName  VARCHAR(255) NOT NULL,
    UpdateDate          TIMESTAMP NOT NULL,
    UpdateUserId        CHAR(16) CHARACTER SET OCTETS,
    MainTreeType        INTEGER NOT NULL,
    Template            BLOB SUB_TYPE 0 NOT NULL,
    CONSTRAINT PK_rbd_SearchTemplates PRIMARY KEY (SearchTemplateId)
);

/* Domain/RbdImportTemplates.cs: import templates of the wizard's preview step (the template as XML). */
CREATE TABLE rbd_ImportTemplates (
    ImportTemplateId    CHAR(16) CHARACTER SET OCTETS NOT NULL,
    ImportTemplateCode  VARCHAR(255),
    ImportTemplateName  VARCHAR(255) NOT NULL,
    UpdateDate          TIMESTAMP NOT NULL,
    Template            BLOB SUB_TYPE 0 NOT NULL,
    CONSTRAINT PK_rbd_ImportTemplates PRIMARY KEY (ImportTemplateId)
);

/* Domain/RbdSchools.cs (Where DeleteType; OrderBy SchoolCode). 001 CastleActiveRecord.UpdateIncorrectDates (-p)
   reads the four dates as text and clears those that do not parse as dates: they stay VARCHAR. */
CREATE TABLE rbd_Schools (
    SchoolID              CHAR(16) CHARACTER SET OCTETS NOT NULL,
    REGION                INTEGER NOT NULL,
    GovernmentID          CHAR(16) CHARACTER SET OCTETS,
    TownshipFK            INTEGER,
    SchoolCode            INTEGER,
    DeleteType            INTEGER DEFAULT 0 NOT NULL,
    LicIssueDate          VARCHAR(50),
    LicFinishingDate      VARCHAR(50),
    AccCertIssueDate      VARCHAR(50),
    AccCertFinishingDate  VARCHAR(50),
    AreaFK                CHAR(16) CHARACTER SET OCTETS NOT NULL,
    SchoolKindFK          SMALLINT NOT NULL,
    SchoolPropertyFk      SMALLINT NOT NULL,
    TownTypeFK            INTEGER NOT NULL,
    SchoolName            VARCHAR(500) NOT NULL,
    ShortName             VARCHAR(255),
    LawAddress            VARCHAR(255),
    Address               VARCHAR(255),
    DPosition             VARCHAR(150),
    FIO                   VARCHAR(150),
    Phones                VARCHAR(80),
    Faxs                  VARCHAR(80),
    Mails                 VARCHAR(80),
    People11              INTEGER NOT NULL,
    People9               INTEGER NOT NULL,
    ChargeFIO             VARCHAR(150),
    ChargePhones          VARCHAR(80),
    ChargeMails           VARCHAR(80),
    WWW                   VARCHAR(255),
    LicNum                VARCHAR(255),
    LicRegNo              VARCHAR(255),
    AccCertNum            VARCHAR(255),
    AccCertRegNo          VARCHAR(255),
    isVirtualSchool       SMALLINT NOT NULL,
    IsTOM                 SMALLINT NOT NULL,
    SchoolFlags           INTEGER NOT NULL,
    ImportCreateDate      TIMESTAMP,
    ImportUpdateDate      TIMESTAMP,
    CreateDate            TIMESTAMP NOT NULL,
    UpdateDate            TIMESTAMP,
    CONSTRAINT PK_rbd_Schools PRIMARY KEY (SchoolID)
);

/* Domain/Consolidation/AcAppealDecisions.cs; SQL of the participant's appeals (AppealByParticipantIdQuery): REGION. */
CREATE TABLE ac_AppealDecisions (
    AppealID        CHAR(16) CHARACTER SET OCTETS NOT NULL,
    DecisionNumber  VARCHAR(255),
    DecisionDate    VARCHAR(255),
    Responsible     VARCHAR(255),
    REGION          INTEGER,
    CONSTRAINT PK_ac_AppealDecisions PRIMARY KEY (AppealID)
);

/* Domain/Consolidation/AcAppeals.cs */
CREATE TABLE ac_Appeals (
    AppealID             CHAR(16) CHARACTER SET OCTETS NOT NULL,
    HumanTestFK          CHAR(16) CHARACTER SET OCTETS NOT NULL,
    AppealType           INTEGER NOT NULL,
    DeclinedByCommittee  SMALLINT NOT NULL,
    CreateTime           TIMESTAMP,
    UpdateTime           TIMESTAMP,
    AppealCondition      INTEGER,
    AppealComment        VARCHAR(255),
    REGION               INTEGER NOT NULL,
    CONSTRAINT PK_ac_Appeals PRIMARY KEY (AppealID)
);

/* Domain/Consolidation/AcAppealTasks.cs */
CREATE TABLE ac_AppealTasks (
    AppealTaskID  CHAR(16) CHARACTER SET OCTETS NOT NULL,
    AppealFK      CHAR(16) CHARACTER SET OCTETS NOT NULL,
    TaskType      INTEGER,
    TaskNumber    INTEGER,
    OldValue      VARCHAR(255),
    NewValue      VARCHAR(255),
    REGION        INTEGER NOT NULL,
    CONSTRAINT PK_ac_AppealTasks PRIMARY KEY (AppealTaskID)
);

/* Domain/Consolidation/AcAppealVariants.cs */
CREATE TABLE ac_AppealVariants (
    AppealID        CHAR(16) CHARACTER SET OCTETS NOT NULL,
    OldVariantCode  INTEGER,
    NewVariantCode  INTEGER,
    CONSTRAINT PK_ac_AppealVariants PRIMARY KEY (AppealID)
);

/* Domain/Consolidation/ActiveRecordFakeForNewSession.cs */
CREATE TABLE ActiveRecordFakeForNewSession (
    FakePrimaryKey  CHAR(16) CHARACTER SET OCTETS NOT NULL,
    PRIMARY KEY (FakePrimaryKey)
);

/* Domain/DatExams.cs */
CREATE TABLE dat_Exams (
    ExamGlobalID     INTEGER NOT NULL,
    SchemeVersionID  DECIMAL(18,5),
    TestTypeCode     INTEGER,
    WaveCode         INTEGER,
    ExamDate         VARCHAR(255),
    ExamType         INTEGER,
    SubjectCode      INTEGER NOT NULL,
    CONSTRAINT PK_dat_Exams PRIMARY KEY (ExamGlobalID)
);

/* Domain/DatLockDates.cs */
CREATE TABLE dat_LockDates (
    LockDateID      INTEGER NOT NULL,
    ObjectTypeCode  INTEGER,
    LockDate        TIMESTAMP,
    IsActive        SMALLINT,
    CONSTRAINT PK_dat_LockDates PRIMARY KEY (LockDateID)
);

/* TELBETEC/Client/Domain/DatSchemeVersions.cs */
CREATE TABLE dat_SchemeVersions (
    SchemeVersionID    DECIMAL(18,5) NOT NULL,
    SchemeVersionDate  VARCHAR(255),
    SchemeTypeCode     INTEGER,
    CONSTRAINT PK_dat_SchemeVersions PRIMARY KEY (SchemeVersionID)
);

/* Domain/DatSubjects.cs */
CREATE TABLE dat_Subjects (
    SubjectCode      INTEGER NOT NULL,
    SubjectGlobalID  INTEGER,
    SchemeVersionID  DECIMAL(18,5),
    TestTypeCode     INTEGER,
    SubjectName      VARCHAR(255),
    NeedThirdCheck   SMALLINT,
    TaskAmountA      INTEGER,
    TaskAmountB      INTEGER,
    TaskAmountC      INTEGER,
    TaskAmountD      INTEGER,
    CONSTRAINT PK_dat_Subjects PRIMARY KEY (SubjectCode)
);

/* Domain/DatTestTypes.cs */
CREATE TABLE dat_TestTypes (
    TestTypeGlobalID  INTEGER NOT NULL,
    SchemeVersionId   DECIMAL(18,5),
    TestTypeCode      INTEGER,
    TestTypeName      VARCHAR(255),
    CONSTRAINT PK_dat_TestTypes PRIMARY KEY (TestTypeGlobalID)
);

/* Domain/DatWaves.cs */
CREATE TABLE dat_Waves (
    WaveGlobalID     INTEGER NOT NULL,
    WaveCode         INTEGER,
    SchemeVersionID  DECIMAL(18,5),
    WaveName         VARCHAR(255),
    CONSTRAINT PK_dat_Waves PRIMARY KEY (WaveGlobalID)
);

/* Domain/FbsExamCertificateMarks.cs */
CREATE TABLE fbs_ExamCertificateMarks (
    MarkId         CHAR(16) CHARACTER SET OCTETS NOT NULL,
    CertificateId  CHAR(16) CHARACTER SET OCTETS NOT NULL,
    Subject        INTEGER,
    Mark           VARCHAR(255) NOT NULL,
    Appeal         SMALLINT,
    Pass           INTEGER NOT NULL,
    REGION         INTEGER NOT NULL,
    CONSTRAINT PK_fbs_ExamCertificateMarks PRIMARY KEY (MarkId)
);

/* Domain/FbsExamCertificates.cs */
CREATE TABLE fbs_ExamCertificates (
    CertificateId       CHAR(16) CHARACTER SET OCTETS NOT NULL,
    ParticipantID       CHAR(16) CHARACTER SET OCTETS NOT NULL,
    RegistrationNumber  VARCHAR(255),
    TypographicNumber   VARCHAR(255),
    CYear               INTEGER,
    Status              VARCHAR(255),
    ImportDate          TIMESTAMP NOT NULL,
    REGION              INTEGER NOT NULL,
    CONSTRAINT PK_fbs_ExamCertificates PRIMARY KEY (CertificateId)
);

/* Domain/Stations/OrlAuditoriumBunch.cs */
CREATE TABLE orl_AuditoriumBunch (
    AuditoriumBunchID  CHAR(16) CHARACTER SET OCTETS NOT NULL,
    StationID          CHAR(16) CHARACTER SET OCTETS NOT NULL,
    Priority           INTEGER NOT NULL,
    BunchName          VARCHAR(255) NOT NULL,
    ExamDate           VARCHAR(255) NOT NULL,
    BunchDescription   VARCHAR(255),
    BunchType          INTEGER NOT NULL,
    LimitPotencial     INTEGER,
    ImportCreateDate   TIMESTAMP,
    ImportUpdateDate   TIMESTAMP,
    CreateDate         TIMESTAMP NOT NULL,
    UpdateDate         TIMESTAMP,
    REGION             INTEGER NOT NULL,
    CONSTRAINT PK_orl_AuditoriumBunch PRIMARY KEY (AuditoriumBunchID)
);

/* Domain/Stations/OrlAuditoriumInBunch.cs */
CREATE TABLE orl_AuditoriumInBunch (
    AuditoriumInBunchID  CHAR(16) CHARACTER SET OCTETS NOT NULL,
    AuditoriumBunchID    CHAR(16) CHARACTER SET OCTETS NOT NULL,
    AuditoriumID         CHAR(16) CHARACTER SET OCTETS NOT NULL,
    ExamForm             INTEGER NOT NULL,
    ImportCreateDate     TIMESTAMP,
    ImportUpdateDate     TIMESTAMP,
    CreateDate           TIMESTAMP NOT NULL,
    UpdateDate           TIMESTAMP,
    REGION               INTEGER NOT NULL,
    CONSTRAINT PK_orl_AuditoriumInBunch PRIMARY KEY (AuditoriumInBunchID)
);

/* Domain/OrlExamsExtensions.cs */
CREATE TABLE orl_ExamsExtensions (
    ExamGlobalId           INTEGER NOT NULL,
    WrittenAndVoiceOneDay  SMALLINT,
    IsHidden               SMALLINT,
    CONSTRAINT PK_orl_ExamsExtensions PRIMARY KEY (ExamGlobalId)
);

/* Domain/RbdParticipantsVerbalExamPlacesOnStation.cs */
CREATE TABLE orl_ParticipantsExamPStation (
    PExamPlacesOnStationID        CHAR(16) CHARACTER SET OCTETS NOT NULL,
    StationExamAuditoryID         CHAR(16) CHARACTER SET OCTETS NOT NULL,
    PlacesID                      CHAR(16) CHARACTER SET OCTETS NOT NULL,
    ParticipantsExamsOnStationID  CHAR(16) CHARACTER SET OCTETS NOT NULL,
    AuditoriumID                  CHAR(16) CHARACTER SET OCTETS NOT NULL,
    StationsExamsID               CHAR(16) CHARACTER SET OCTETS NOT NULL,
    IsManual                      SMALLINT,
    QueueNumber                   INTEGER NOT NULL,
    REGION                        INTEGER NOT NULL,
    CONSTRAINT PK_orl_ParticipantsExamPStation PRIMARY KEY (PExamPlacesOnStationID)
);

/* Domain/Consolidation/PrnfCertificatePrintMain.cs ([Nested] Fio) */
CREATE TABLE prnf_CertificatePrintMain (
    CertificatePrintMainID  CHAR(16) CHARACTER SET OCTETS NOT NULL,
    ParticipantFK           CHAR(16) CHARACTER SET OCTETS,
    AreaCode                INTEGER,
    SchoolCode              INTEGER,
    Punkt                   VARCHAR(255),
    Wave                    INTEGER,
    LicenseNumber           VARCHAR(255),
    PrintTime               VARCHAR(255),
    Surname                 VARCHAR(255) NOT NULL,
    Name                    VARCHAR(255) NOT NULL,
    SecondName              VARCHAR(255),
    DocumentSeries          VARCHAR(255),
    DocumentNumber          VARCHAR(255),
    Sex                     INTEGER,
    Graduate                SMALLINT,
    LicenseDouble           SMALLINT,
    REGION                  INTEGER NOT NULL,
    CONSTRAINT PK_prnf_CertificatePrintMain PRIMARY KEY (CertificatePrintMainID)
);

/* Domain/Consolidation/PrnfCertificatePrintMain.cs */
CREATE TABLE prnf_CertificatePrintMainMarks (
    REGION                      INTEGER NOT NULL,
    CertificatePrintMainMarkID  CHAR(16) CHARACTER SET OCTETS NOT NULL,
    CertificatePrintMainFK      CHAR(16) CHARACTER SET OCTETS,
    HumanTestFK                 CHAR(16) CHARACTER SET OCTETS,
    OldLicenseCondition         INTEGER,
    SubjectCode                 INTEGER,
    Mark100                     INTEGER,
    Reserve1                    VARCHAR(255),
    Reserve2                    VARCHAR(255),
    Reserve3                    VARCHAR(255),
    Reserve4                    VARCHAR(255),
    Reserve5                    VARCHAR(255),
    PRIMARY KEY (CertificatePrintMainMarkID)
);

/* Domain/Consolidation/PrnfCertificatePrintMain.cs */
CREATE TABLE prnr_CertificatePrintMinor (
    REGION                   INTEGER NOT NULL,
    CertificatePrintMinorID  CHAR(16) CHARACTER SET OCTETS NOT NULL,
    MainFK                   CHAR(16) CHARACTER SET OCTETS,
    ParticipantFK            CHAR(16) CHARACTER SET OCTETS,
    PrintTime                VARCHAR(255),
    SECAaccordanceFK         INTEGER,
    ReasonPrint              INTEGER,
    VariantPrint             INTEGER,
    ProbableNumber           VARCHAR(255),
    CONSTRAINT PK_prnr_CertificatePrintMinor PRIMARY KEY (CertificatePrintMinorID)
);

/* Domain/RbdAddress.cs */
CREATE TABLE rbd_Address (
    AddressID         CHAR(16) CHARACTER SET OCTETS NOT NULL,
    ZipCode           VARCHAR(255) NOT NULL,
    LocalityTypeID    INTEGER NOT NULL,
    LocalityName      VARCHAR(255) NOT NULL,
    StreetTypeID      INTEGER NOT NULL,
    StreetName        VARCHAR(255) NOT NULL,
    BuildingTypeID    INTEGER NOT NULL,
    BuildingNumber    VARCHAR(255) NOT NULL,
    TownshipID        INTEGER NOT NULL,
    ImportCreateDate  TIMESTAMP,
    ImportUpdateDate  TIMESTAMP,
    CreateDate        TIMESTAMP NOT NULL,
    UpdateDate        TIMESTAMP,
    REGION            INTEGER NOT NULL,
    CONSTRAINT PK_rbd_Address PRIMARY KEY (AddressID)
);

/* Domain/RbdAreas.cs */
CREATE TABLE rbd_Areas (
    AreaID      CHAR(16) CHARACTER SET OCTETS NOT NULL,
    AreaCode    INTEGER NOT NULL,
    AreaName    VARCHAR(255) NOT NULL,
    LawAddress  VARCHAR(255),
    Address     VARCHAR(255),
    ChargeFIO   VARCHAR(150),
    Phones      VARCHAR(80),
    Mails       VARCHAR(255),
    WWW         VARCHAR(255),
    IsDeleted   SMALLINT,
    REGION      INTEGER NOT NULL,
    CONSTRAINT PK_rbd_Areas PRIMARY KEY (AreaID)
);

/* Domain/RbdAuditoriumParallels.cs */
CREATE TABLE rbd_AuditoriumParallels (
    AuditoriumParallelID  CHAR(16) CHARACTER SET OCTETS NOT NULL,
    AuditoriumID          CHAR(16) CHARACTER SET OCTETS NOT NULL,
    ClassParallelID       INTEGER NOT NULL,
    ImportCreateDate      TIMESTAMP,
    ImportUpdateDate      TIMESTAMP,
    CreateDate            TIMESTAMP NOT NULL,
    UpdateDate            TIMESTAMP,
    REGION                INTEGER NOT NULL,
    CONSTRAINT PK_rbd_AuditoriumParallels PRIMARY KEY (AuditoriumParallelID)
);

/* Domain/RbdAuditoriums.cs; SQL of BL/SWorkersSeatingAlgorithms.cs */
CREATE TABLE rbd_Auditoriums (
    AuditoriumID      CHAR(16) CHARACTER SET OCTETS NOT NULL,
    StationID         CHAR(16) CHARACTER SET OCTETS NOT NULL,
    AuditoriumCode    VARCHAR(8) NOT NULL,
    AuditoriumName    VARCHAR(255) NOT NULL,
    RowsCount         INTEGER NOT NULL,
    ColsCount         INTEGER NOT NULL,
    OrganizerOrder    INTEGER,
    DeleteType        INTEGER NOT NULL,
    LimitPotencial    INTEGER,
    ExamForm          INTEGER NOT NULL,
    VideoControl      SMALLINT NOT NULL,
    ImportCreateDate  TIMESTAMP,
    ImportUpdateDate  TIMESTAMP,
    CreateDate        TIMESTAMP NOT NULL,
    UpdateDate        TIMESTAMP,
    REGION            INTEGER NOT NULL,
    IsLab             SMALLINT,
    CONSTRAINT PK_rbd_Auditoriums PRIMARY KEY (AuditoriumID)
);

/* Domain/RbdAuditoriumsSubjects.cs; SQL of Services/ValidatorChecker.cs */
CREATE TABLE rbd_AuditoriumsSubjects (
    ID            CHAR(16) CHARACTER SET OCTETS NOT NULL,
    SubjectCode   INTEGER NOT NULL,
    AuditoriumID  CHAR(16) CHARACTER SET OCTETS NOT NULL,
    REGION        INTEGER NOT NULL,
    IsDeleted     SMALLINT,
    CONSTRAINT PK_rbd_AuditoriumsSubjects PRIMARY KEY (ID)
);

/* Domain/RbdCertificateKeys.cs */
CREATE TABLE rbd_CertificateKeys (
    CertificateKeyID    CHAR(16) CHARACTER SET OCTETS NOT NULL,
    CertificateKeyType  INTEGER NOT NULL,
    CertificateKey      BLOB SUB_TYPE 0 NOT NULL,
    ImportCreateDate    TIMESTAMP,
    ImportUpdateDate    TIMESTAMP,
    CreateDate          TIMESTAMP NOT NULL,
    UpdateDate          TIMESTAMP,
    REGION              INTEGER NOT NULL,
    CONSTRAINT PK_rbd_CertificateKeys PRIMARY KEY (CertificateKeyID)
);

/* Domain/Certificates/TornetorCertificate.cs */
CREATE TABLE rbd_Certificates (
    CertificateID  CHAR(16) CHARACTER SET OCTETS NOT NULL,
    CreateDate     TIMESTAMP NOT NULL,
    RawData        BLOB SUB_TYPE 0 NOT NULL,
    TokenSN        VARCHAR(255) NOT NULL,
    RegNumber      VARCHAR(255) NOT NULL,
    REGION         INTEGER NOT NULL,
    CONSTRAINT PK_rbd_Certificates PRIMARY KEY (CertificateID)
);

/* Domain/Certificates/RbdCertificatesIssued.cs; SQL of Domain/Certificates/ValnorenTokenOgeQuery.cs */
CREATE TABLE rbd_CertificatesIssued (
    CertificateIssuedID  CHAR(16) CHARACTER SET OCTETS NOT NULL,
    CreateDate           TIMESTAMP NOT NULL,
    UpdateDate           TIMESTAMP,
    CertificateID        CHAR(16) CHARACTER SET OCTETS NOT NULL,
    StationWorkerID      CHAR(16) CHARACTER SET OCTETS,
    VALNORENWorkerFIO    VARCHAR(255),
    CertificateStatusID  INTEGER,
    FileID               CHAR(16) CHARACTER SET OCTETS,
    StatusDate           TIMESTAMP,
    Description          VARCHAR(255),
    REGION               INTEGER NOT NULL,
    StationID            CHAR(16) CHARACTER SET OCTETS,
    RawDataToken         BLOB SUB_TYPE 0,
    CONSTRAINT PK_rbd_CertificatesIssued PRIMARY KEY (CertificateIssuedID)
);

/* Domain/RbdCodeRanges.cs */
CREATE TABLE rbd_CodeRanges (
    CodeRangeID        CHAR(16) CHARACTER SET OCTETS NOT NULL,
    StartCode          BIGINT,
    EndCode            BIGINT,
    CurrentCode        BIGINT,
    CodeRangeType      INTEGER,
    CurrentRegionID    CHAR(16) CHARACTER SET OCTETS,
    GovernmentID       CHAR(16) CHARACTER SET OCTETS,
    SchoolID           CHAR(16) CHARACTER SET OCTETS,
    CodeRangeOwner     INTEGER,
    ParentCodeRangeID  CHAR(16) CHARACTER SET OCTETS,
    ImportCreateDate   TIMESTAMP,
    ImportUpdateDate   TIMESTAMP,
    CreateDate         TIMESTAMP NOT NULL,
    UpdateDate         TIMESTAMP,
    REGION             INTEGER NOT NULL,
    CONSTRAINT PK_rbd_CodeRanges PRIMARY KEY (CodeRangeID)
);

/* Domain/RbdCurrentRegionAddress.cs */
CREATE TABLE rbd_CurrentRegionAddress (
    CurrentRegionAddressID  CHAR(16) CHARACTER SET OCTETS NOT NULL,
    CurrentRegionID         CHAR(16) CHARACTER SET OCTETS NOT NULL,
    AddressID               CHAR(16) CHARACTER SET OCTETS NOT NULL,
    AddressTypeID           INTEGER NOT NULL,
    AddressKind             INTEGER,
    ImportCreateDate        TIMESTAMP,
    ImportUpdateDate        TIMESTAMP,
    CreateDate              TIMESTAMP NOT NULL,
    UpdateDate              TIMESTAMP,
    REGION                  INTEGER NOT NULL,
    CONSTRAINT PK_rbd_CurrentRegionAddress PRIMARY KEY (CurrentRegionAddressID)
);

/* Domain/RbdExamPassport.cs; SQL of Services/ValidatorChecker.cs */
CREATE TABLE rbd_ExamPassport (
    ParticipantsExamsPropertyId  INTEGER NOT NULL,
    ParticipantsExamsId          CHAR(16) CHARACTER SET OCTETS,
    ExamPassLastPrintDate        TIMESTAMP,
    ExamPassStatus               INTEGER,
    IsDeleted                    SMALLINT,
    CONSTRAINT PK_rbd_ExamPassport PRIMARY KEY (ParticipantsExamsPropertyId)
);

/* Domain/RbdExpertParallels.cs */
CREATE TABLE rbd_ExpertParallels (
    ExpertParallelID  CHAR(16) CHARACTER SET OCTETS NOT NULL,
    ExpertID          CHAR(16) CHARACTER SET OCTETS NOT NULL,
    ClassParallelID   INTEGER NOT NULL,
    ImportCreateDate  TIMESTAMP,
    ImportUpdateDate  TIMESTAMP,
    CreateDate        TIMESTAMP NOT NULL,
    UpdateDate        TIMESTAMP,
    REGION            INTEGER NOT NULL,
    CONSTRAINT PK_rbd_ExpertParallels PRIMARY KEY (ExpertParallelID)
);

/* Domain/RbdExperts.cs ([Nested] Fio, Document) */
CREATE TABLE rbd_Experts (
    ExpertID              CHAR(16) CHARACTER SET OCTETS NOT NULL,
    ExpertCode            INTEGER NOT NULL,
    Surname               VARCHAR(255) NOT NULL,
    Name                  VARCHAR(255) NOT NULL,
    SecondName            VARCHAR(255),
    DocumentTypeCode      INTEGER,
    DocumentSeries        VARCHAR(255),
    DocumentNumber        VARCHAR(255) NOT NULL,
    Sex                   INTEGER,
    EduTypeFK             INTEGER,
    Seniority             INTEGER,
    Positions             VARCHAR(255),
    PrecedingYear         INTEGER,
    BirthYear             VARCHAR(255),
    ThirdVerifyAcc        SMALLINT,
    EduKindFK             INTEGER,
    IsDeleted             SMALLINT,
    SchoolID              CHAR(16) CHARACTER SET OCTETS,
    NotSchoolJob          VARCHAR(255),
    GovernmentID          CHAR(16) CHARACTER SET OCTETS,
    Qualification         VARCHAR(255),
    InConflictCommission  SMALLINT NOT NULL,
    ExpertCategoryID      INTEGER,
    ImportCreateDate      TIMESTAMP,
    ImportUpdateDate      TIMESTAMP,
    CreateDate            TIMESTAMP NOT NULL,
    UpdateDate            TIMESTAMP,
    REGION                INTEGER NOT NULL,
    CONSTRAINT PK_rbd_Experts PRIMARY KEY (ExpertID)
);

/* Domain/RbdExpertsExams.cs; SQL of Services/ValidatorChecker.cs */
CREATE TABLE rbd_ExpertsExams (
    ID                CHAR(16) CHARACTER SET OCTETS NOT NULL,
    ExpertID          CHAR(16) CHARACTER SET OCTETS NOT NULL,
    ExamGlobalID      INTEGER NOT NULL,
    ImportCreateDate  TIMESTAMP,
    ImportUpdateDate  TIMESTAMP,
    CreateDate        TIMESTAMP NOT NULL,
    UpdateDate        TIMESTAMP,
    REGION            INTEGER NOT NULL,
    IsDeleted         SMALLINT,
    CONSTRAINT PK_rbd_ExpertsExams PRIMARY KEY (ID)
);

/* Domain/RbdExpertsSubjects.cs; SQL of Services/ValidatorChecker.cs */
CREATE TABLE rbd_ExpertsSubjects (
    ID                CHAR(16) CHARACTER SET OCTETS NOT NULL,
    SubjectCode       INTEGER NOT NULL,
    ExpertID          CHAR(16) CHARACTER SET OCTETS NOT NULL,
    ExpertCategoryID  INTEGER,
    ThirdVerifyAcc    SMALLINT,
    CheckForm         INTEGER,
    REGION            INTEGER NOT NULL,
    IsDeleted         SMALLINT,
    CONSTRAINT PK_rbd_ExpertsSubjects PRIMARY KEY (ID)
);

/* Domain/ExportJournal.cs */
CREATE TABLE rbd_ExportJournal (
    Id                    INTEGER NOT NULL,
    ReceiverId            CHAR(16) CHARACTER SET OCTETS,
    CreatorFIO            VARCHAR(255),
    EditorFIO             VARCHAR(255),
    ExportDate            TIMESTAMP,
    ExportFile            BLOB SUB_TYPE 0,
    ExportFileName        VARCHAR(255),
    ExportFileChangeDate  TIMESTAMP,
    ExportFileSize        BIGINT,
    IsFileDeleted         SMALLINT,
    ReceiverType          INTEGER,
    ReceiverCode          INTEGER,
    ReceiverName          VARCHAR(255),
    MOYOCount             INTEGER,
    YOCount               INTEGER,
    ParticipantsCount     INTEGER,
    StationsCount         INTEGER,
    StationWorkersCount   INTEGER,
    ExportResult          INTEGER,
    CONSTRAINT PK_rbd_ExportJournal PRIMARY KEY (Id)
);

/* Domain/RbdGovernments.cs */
CREATE TABLE rbd_Governments (
    GovernmentID      CHAR(16) CHARACTER SET OCTETS NOT NULL,
    RegionID          CHAR(16) CHARACTER SET OCTETS NOT NULL,
    GovernmentCode    INTEGER NOT NULL,
    GovernmentName    VARCHAR(255) NOT NULL,
    LawAddress        VARCHAR(255) NOT NULL,
    Address           VARCHAR(255),
    ChargeFIO         VARCHAR(150) NOT NULL,
    Phones            VARCHAR(80) NOT NULL,
    Mails             VARCHAR(80) NOT NULL,
    WWW               VARCHAR(255),
    ChargePosition    VARCHAR(150) NOT NULL,
    Faxes             VARCHAR(80),
    GType             INTEGER NOT NULL,
    SpecialistFIO     VARCHAR(150) NOT NULL,
    SpecialistMails   VARCHAR(80),
    SpecialistPhones  VARCHAR(255),
    DeleteType        INTEGER,
    ImportCreateDate  TIMESTAMP,
    ImportUpdateDate  TIMESTAMP,
    CreateDate        TIMESTAMP NOT NULL,
    UpdateDate        TIMESTAMP,
    REGION            INTEGER NOT NULL,
    CONSTRAINT PK_rbd_Governments PRIMARY KEY (GovernmentID)
);

/* Domain/RbdImportBackup.cs */
CREATE TABLE rbd_ImportBackup (
    ID                 INTEGER NOT NULL,
    ImportDate         TIMESTAMP,
    ImportPreviosFile  VARCHAR(255) NOT NULL,
    ImportFile         BLOB SUB_TYPE 0 NOT NULL,
    CONSTRAINT PK_rbd_ImportBackup PRIMARY KEY (ID)
);

/* Domain/ImportJournal.cs */
CREATE TABLE rbd_ImportJournal (
    Id                    INTEGER NOT NULL,
    CreatorFIO            VARCHAR(255),
    EditorFIO             VARCHAR(255),
    ImportDate            TIMESTAMP,
    ImportFile            BLOB SUB_TYPE 0,
    ImportFileName        VARCHAR(255),
    ImportFileChangeDate  TIMESTAMP,
    ImportFileSize        BIGINT,
    IsFileDeleted         SMALLINT,
    SenderType            INTEGER,
    SenderCode            VARCHAR(255),
    SenderName            VARCHAR(255),
    MOYOCount             INTEGER,
    YOCount               INTEGER,
    ParticipantsCount     INTEGER,
    StationsCount         INTEGER,
    StationWorkersCount   INTEGER,
    ImportResult          INTEGER,
    CONSTRAINT PK_rbd_ImportJournal PRIMARY KEY (Id)
);

/* Domain/RbdLocks.cs */
CREATE TABLE rbd_Locks (
    LockId          CHAR(16) CHARACTER SET OCTETS NOT NULL,
    LockStatusCode  INTEGER,
    ObjectTypeCode  INTEGER,
    DocumentNumber  VARCHAR(2000),
    LockComment     VARCHAR(2000),
    ExamGlobalID    INTEGER,
    ObjectId        CHAR(16) CHARACTER SET OCTETS,
    CreateDate      TIMESTAMP NOT NULL,
    UpdateDate      TIMESTAMP,
    REGION          INTEGER NOT NULL,
    CONSTRAINT PK_rbd_Locks PRIMARY KEY (LockId)
);

/* Domain/RbdOrganizationRoles.cs; SQL of Services/ValidatorChecker.cs */
CREATE TABLE rbd_OrganizationRoles (
    OrgRoleID    CHAR(16) CHARACTER SET OCTETS NOT NULL,
    OrgRoleCode  INTEGER NOT NULL,
    OrgRoleName  VARCHAR(255) NOT NULL,
    REGION       INTEGER NOT NULL,
    IsDeleted    SMALLINT,
    CONSTRAINT PK_rbd_OrganizationRoles PRIMARY KEY (OrgRoleID)
);

/* Domain/RbdParticipantClasses.cs */
CREATE TABLE rbd_ParticipantClasses (
    ParticipantClassID  CHAR(16) CHARACTER SET OCTETS NOT NULL,
    ParticipantID       CHAR(16) CHARACTER SET OCTETS NOT NULL,
    SchoolClassID       CHAR(16) CHARACTER SET OCTETS NOT NULL,
    ImportCreateDate    TIMESTAMP,
    ImportUpdateDate    TIMESTAMP,
    CreateDate          TIMESTAMP NOT NULL,
    UpdateDate          TIMESTAMP,
    REGION              INTEGER NOT NULL,
    CONSTRAINT PK_rbd_ParticipantClasses PRIMARY KEY (ParticipantClassID)
);

/* Domain/RbdParticipantDocuments.cs */
CREATE TABLE rbd_ParticipantDocuments (
    ParticipantDocID     CHAR(16) CHARACTER SET OCTETS NOT NULL,
    ParticipantID        CHAR(16) CHARACTER SET OCTETS NOT NULL,
    DocumentTypeID       INTEGER NOT NULL,
    DocumentName         VARCHAR(255) NOT NULL,
    DocumentDescription  VARCHAR(255),
    DateFrom             TIMESTAMP,
    DateTo               TIMESTAMP,
    ImportCreateDate     TIMESTAMP,
    ImportUpdateDate     TIMESTAMP,
    CreateDate           TIMESTAMP NOT NULL,
    UpdateDate           TIMESTAMP,
    REGION               INTEGER NOT NULL,
    CONSTRAINT PK_rbd_ParticipantDocuments PRIMARY KEY (ParticipantDocID)
);

/* Domain/RbdParticipantExamDecisions.cs */
CREATE TABLE rbd_ParticipantExamDecisions (
    DecisionID           CHAR(16) CHARACTER SET OCTETS NOT NULL,
    ParticipantID        CHAR(16) CHARACTER SET OCTETS,
    ExamGlobalID         INTEGER NOT NULL,
    DecisionValue        SMALLINT,
    Cause                VARCHAR(2000) NOT NULL,
    ParticipantsExamsID  CHAR(16) CHARACTER SET OCTETS NOT NULL,
    CreateDate           TIMESTAMP NOT NULL,
    UpdateDate           TIMESTAMP,
    REGION               INTEGER NOT NULL,
    CONSTRAINT PK_rbd_ParticipantExamDecisions PRIMARY KEY (DecisionID)
);

/* Domain/RbdParticipantProperties.cs; SQL of Services/ValidatorChecker.cs */
CREATE TABLE rbd_ParticipantProperties (
    PropertyID     CHAR(16) CHARACTER SET OCTETS NOT NULL,
    ParticipantID  CHAR(16) CHARACTER SET OCTETS NOT NULL,
    Property       INTEGER NOT NULL,
    PValue         VARCHAR(255),
    REGION         INTEGER NOT NULL,
    IsDeleted      SMALLINT,
    CONSTRAINT PK_rbd_ParticipantProperties PRIMARY KEY (PropertyID)
);

/* Domain/RbdParticipants.cs ([Nested] Fio, Document); SQL of Domain/RbdParticipants.cs */
CREATE TABLE rbd_Participants (
    ParticipantID          CHAR(16) CHARACTER SET OCTETS NOT NULL,
    ParticipantDouble      CHAR(16) CHARACTER SET OCTETS,
    ParticipantCode        VARCHAR(255),
    Surname                VARCHAR(255) NOT NULL,
    Name                   VARCHAR(255) NOT NULL,
    SecondName             VARCHAR(255),
    DocumentTypeCode       INTEGER,
    DocumentSeries         VARCHAR(255),
    DocumentNumber         VARCHAR(255) NOT NULL,
    Sex                    INTEGER NOT NULL,
    Gia                    INTEGER NOT NULL,
    GiaAccept              INTEGER NOT NULL,
    pClass                 VARCHAR(255) NOT NULL,
    BirthDay               TIMESTAMP NOT NULL,
    LimitPotencial         INTEGER NOT NULL,
    FinishRegion           INTEGER,
    ParticipantCategoryFK  INTEGER NOT NULL,
    DeleteType             INTEGER,
    CitizenshipID          INTEGER NOT NULL,
    SchoolRegistration     CHAR(16) CHARACTER SET OCTETS NOT NULL,
    SchoolOutcoming        CHAR(16) CHARACTER SET OCTETS,
    SchoolOutcomingName    VARCHAR(255),
    Study                  INTEGER,
    ImportCreateDate       TIMESTAMP,
    ImportUpdateDate       TIMESTAMP,
    CreateDate             TIMESTAMP NOT NULL,
    UpdateDate             TIMESTAMP,
    REGION                 INTEGER NOT NULL,
    Reserve1               VARCHAR(255),
    Reserve2               VARCHAR(255),
    CONSTRAINT PK_rbd_Participants PRIMARY KEY (ParticipantID)
);

/* Domain/RbdParticipantsHistory.cs ([Nested] Fio, Document) */
CREATE TABLE rbd_Participants_History (
    LogId                  INTEGER NOT NULL,
    ParticipantID          CHAR(16) CHARACTER SET OCTETS,
    ParticipantCode        VARCHAR(255),
    Surname                VARCHAR(255) NOT NULL,
    Name                   VARCHAR(255) NOT NULL,
    SecondName             VARCHAR(255),
    DocumentTypeCode       INTEGER,
    DocumentSeries         VARCHAR(255),
    DocumentNumber         VARCHAR(255) NOT NULL,
    Sex                    INTEGER NOT NULL,
    Gia                    INTEGER NOT NULL,
    GiaAccept              INTEGER NOT NULL,
    pClass                 VARCHAR(255) NOT NULL,
    BirthDay               TIMESTAMP NOT NULL,
    Reserve1               VARCHAR(255),
    Reserve2               VARCHAR(255),
    DeleteType             INTEGER,
    LimitPotencial         INTEGER NOT NULL,
    ParticipantDouble      CHAR(16) CHARACTER SET OCTETS,
    FinishRegion           INTEGER,
    ParticipantCategoryFK  INTEGER NOT NULL,
    SchoolRegistration     CHAR(16) CHARACTER SET OCTETS NOT NULL,
    SchoolOutcoming        CHAR(16) CHARACTER SET OCTETS,
    Study                  INTEGER NOT NULL,
    CitizenshipID          INTEGER NOT NULL,
    HistoryDate            TIMESTAMP,
    CreateDate             TIMESTAMP NOT NULL,
    UpdateDate             TIMESTAMP,
    ImportCreateDate       TIMESTAMP,
    ImportUpdateDate       TIMESTAMP,
    AppLogin               VARCHAR(255),
    REGION                 INTEGER NOT NULL,
    CONSTRAINT PK_rbd_Participants_History PRIMARY KEY (LogId)
);

/* Domain/RbdParticipantsExamPlacesOnStation.cs; SQL of Services/ValidatorChecker.cs */
CREATE TABLE RBD_PARTICIPANTSEXAMPSTATION (
    PExamPlacesOnStationID        CHAR(16) CHARACTER SET OCTETS NOT NULL,
    StationExamAuditoryID         CHAR(16) CHARACTER SET OCTETS NOT NULL,
    StationsExamsID               CHAR(16) CHARACTER SET OCTETS NOT NULL,
    PlacesID                      CHAR(16) CHARACTER SET OCTETS NOT NULL,
    AuditoriumID                  CHAR(16) CHARACTER SET OCTETS NOT NULL,
    ParticipantsExamsOnStationID  CHAR(16) CHARACTER SET OCTETS NOT NULL,
    IsManual                      SMALLINT,
    REGION                        INTEGER NOT NULL,
    IsDeleted                     SMALLINT,
    CONSTRAINT PK_RBD_PARTICIPANTSEXAMPSTATION PRIMARY KEY (PExamPlacesOnStationID)
);

/* Domain/RbdParticipantsExams.cs; SQL of Services/ValidatorChecker.cs */
CREATE TABLE rbd_ParticipantsExams (
    ParticipantsExamsID  CHAR(16) CHARACTER SET OCTETS NOT NULL,
    ParticipantID        CHAR(16) CHARACTER SET OCTETS,
    ExamGlobalID         INTEGER NOT NULL,
    ExamFormatCode       INTEGER,
    ImportCreateDate     TIMESTAMP,
    ImportUpdateDate     TIMESTAMP,
    CreateDate           TIMESTAMP NOT NULL,
    UpdateDate           TIMESTAMP,
    REGION               INTEGER NOT NULL,
    IsDeleted            SMALLINT,
    CONSTRAINT PK_rbd_ParticipantsExams PRIMARY KEY (ParticipantsExamsID)
);

/* Domain/RbdParticipantsExamsHistory.cs; SQL of Reporting/PassReport.cs */
CREATE TABLE rbd_ParticipantsExams_History (
    HistoryID            INTEGER NOT NULL,
    ParticipantsExamsID  CHAR(16) CHARACTER SET OCTETS NOT NULL,
    ParticipantID        CHAR(16) CHARACTER SET OCTETS NOT NULL,
    ExamGlobalID         INTEGER NOT NULL,
    HistoryDate          TIMESTAMP,
    ActionType           INTEGER,
    CreateDate           TIMESTAMP NOT NULL,
    UpdateDate           TIMESTAMP,
    ImportCreateDate     TIMESTAMP,
    ImportUpdateDate     TIMESTAMP,
    REGION               INTEGER NOT NULL,
    ExamFormatCode       INTEGER,
    PRIMARY KEY (HistoryID)
);

/* Domain/ParticipantsExamRequests.cs */
CREATE TABLE rbd_ParticipantsExamsOnRequest (
    ParticipantsExamsOnRequestID  CHAR(16) CHARACTER SET OCTETS NOT NULL,
    RequestID                     CHAR(16) CHARACTER SET OCTETS NOT NULL,
    ParentID                      CHAR(16) CHARACTER SET OCTETS,
    Code                          VARCHAR(255) NOT NULL,
    Author                        VARCHAR(255) NOT NULL,
    Responsible                   VARCHAR(255),
    CreateDate                    TIMESTAMP NOT NULL,
    UpdateDate                    TIMESTAMP,
    REGION                        INTEGER NOT NULL,
    PRIMARY KEY (ParticipantsExamsOnRequestID)
);

/* Domain/RbdParticipantsExamsOnSchool.cs */
CREATE TABLE rbd_ParticipantsExamsOnSchool (
    ParticipantsExamsOnSchoolID  CHAR(16) CHARACTER SET OCTETS NOT NULL,
    ParticipantsExamsID          CHAR(16) CHARACTER SET OCTETS NOT NULL,
    SchoolID                     CHAR(16) CHARACTER SET OCTETS NOT NULL,
    ImportCreateDate             TIMESTAMP,
    ImportUpdateDate             TIMESTAMP,
    CreateDate                   TIMESTAMP NOT NULL,
    UpdateDate                   TIMESTAMP,
    REGION                       INTEGER NOT NULL,
    PRIMARY KEY (ParticipantsExamsOnSchoolID)
);

/* Domain/RbdParticipantsExamsOnStation.cs; SQL of Services/ValidatorChecker.cs */
CREATE TABLE rbd_ParticipantsExamsOnStation (
    ParticipantsExamsOnStationID  CHAR(16) CHARACTER SET OCTETS NOT NULL,
    ExamGlobalID                  INTEGER,
    ParticipantsExamsID           CHAR(16) CHARACTER SET OCTETS NOT NULL,
    StationsExamsID               CHAR(16) CHARACTER SET OCTETS NOT NULL,
    ImportCreateDate              TIMESTAMP,
    ImportUpdateDate              TIMESTAMP,
    CreateDate                    TIMESTAMP NOT NULL,
    UpdateDate                    TIMESTAMP,
    REGION                        INTEGER NOT NULL,
    IsDeleted                     SMALLINT,
    PRIMARY KEY (ParticipantsExamsOnStationID)
);

/* Domain/RbdParticipantsExamsProperty.cs */
CREATE TABLE rbd_ParticipantsExamsProperties (
    ParticipantsExamsPropertyID  CHAR(16) CHARACTER SET OCTETS NOT NULL,
    ParticipantsExamsId          CHAR(16) CHARACTER SET OCTETS NOT NULL,
    PropertyType                 INTEGER NOT NULL,
    PropertyValue                VARCHAR(255),
    PropertyDate                 TIMESTAMP,
    IsDeleted                    SMALLINT,
    ImportCreateDate             TIMESTAMP,
    ImportUpdateDate             TIMESTAMP,
    CreateDate                   TIMESTAMP NOT NULL,
    UpdateDate                   TIMESTAMP,
    REGION                       INTEGER NOT NULL,
    PRIMARY KEY (ParticipantsExamsPropertyID)
);

/* Domain/RbdParticipantsGiaSubject.cs */
CREATE TABLE rbd_ParticipantsGiaSubjects (
    ID             CHAR(16) CHARACTER SET OCTETS NOT NULL,
    ParticipantID  CHAR(16) CHARACTER SET OCTETS NOT NULL,
    SubjectCode    INTEGER NOT NULL,
    REGION         INTEGER NOT NULL,
    CONSTRAINT PK_rbd_ParticipantsGiaSubjects PRIMARY KEY (ID)
);

/* Domain/Participants/RbdParticipantsNotes.cs */
CREATE TABLE rbd_ParticipantsNotes (
    ParticipantNoteID  CHAR(16) CHARACTER SET OCTETS NOT NULL,
    ParticipantId      CHAR(16) CHARACTER SET OCTETS,
    Note               VARCHAR(255),
    REGION             INTEGER NOT NULL,
    CONSTRAINT PK_rbd_ParticipantsNotes PRIMARY KEY (ParticipantNoteID)
);

/* Domain/RbdParticipantsProfilingSubject.cs; SQL of Services/ValidatorChecker.cs */
CREATE TABLE rbd_ParticipantsProfSubject (
    ID             CHAR(16) CHARACTER SET OCTETS NOT NULL,
    ParticipantID  CHAR(16) CHARACTER SET OCTETS NOT NULL,
    SubjectCode    INTEGER NOT NULL,
    REGION         INTEGER NOT NULL,
    IsDeleted      SMALLINT,
    CONSTRAINT PK_rbd_ParticipantsProfSubject PRIMARY KEY (ID)
);

/* Domain/RbdParticipantsSubject.cs; SQL of Services/ValidatorChecker.cs */
CREATE TABLE rbd_ParticipantsSubject (
    ID             CHAR(16) CHARACTER SET OCTETS NOT NULL,
    ParticipantID  CHAR(16) CHARACTER SET OCTETS NOT NULL,
    SubjectCode    INTEGER NOT NULL,
    REGION         INTEGER NOT NULL,
    IsDeleted      SMALLINT,
    CONSTRAINT PK_rbd_ParticipantsSubject PRIMARY KEY (ID)
);

/* Domain/RbdPCenters.cs */
CREATE TABLE rbd_PCenters (
    PCenterID         CHAR(16) CHARACTER SET OCTETS NOT NULL,
    PCenterCode       INTEGER NOT NULL,
    PCenterName       VARCHAR(255) NOT NULL,
    PCenterAddress    VARCHAR(255),
    Phones            VARCHAR(80),
    Mails             VARCHAR(255),
    ChargeFIO         VARCHAR(150),
    IsDeleted         SMALLINT,
    ImportCreateDate  TIMESTAMP,
    ImportUpdateDate  TIMESTAMP,
    CreateDate        TIMESTAMP NOT NULL,
    UpdateDate        TIMESTAMP,
    REGION            INTEGER NOT NULL,
    CONSTRAINT PK_rbd_PCenters PRIMARY KEY (PCenterID)
);

/* Domain/RbdcPlaces.cs; SQL of Reporting/ReportQueries/Reporting.StationPlacesReportQuery.cs */
CREATE TABLE rbd_Places (
    PlacesID      CHAR(16) CHARACTER SET OCTETS NOT NULL,
    AuditoriumID  CHAR(16) CHARACTER SET OCTETS NOT NULL,
    "Row"         INTEGER NOT NULL,
    Col           INTEGER NOT NULL,
    IsBad         SMALLINT,
    PlaceType     INTEGER NOT NULL,
    REGION        INTEGER NOT NULL,
    IsDeleted     SMALLINT,
    CONSTRAINT PK_rbd_Places PRIMARY KEY (PlacesID)
);

/* Domain/RbdRegionFiles.cs */
CREATE TABLE rbd_RegionFiles (
    FileID            CHAR(16) CHARACTER SET OCTETS NOT NULL,
    FileName          VARCHAR(255) NOT NULL,
    FileData          BLOB SUB_TYPE 0 NOT NULL,
    FileSize          BIGINT NOT NULL,
    ImportCreateDate  TIMESTAMP,
    ImportUpdateDate  TIMESTAMP,
    CreateDate        TIMESTAMP NOT NULL,
    UpdateDate        TIMESTAMP,
    REGION            INTEGER NOT NULL,
    CONSTRAINT PK_rbd_RegionFiles PRIMARY KEY (FileID)
);

/* Domain/RbdRegionRequisites.cs */
CREATE TABLE rbd_RegionRequisites (
    RegionRequisiteID  CHAR(16) CHARACTER SET OCTETS NOT NULL,
    RequisiteType      INTEGER NOT NULL,
    RequisiteDetail    VARCHAR(7168) NOT NULL,
    ImportCreateDate   TIMESTAMP,
    ImportUpdateDate   TIMESTAMP,
    CreateDate         TIMESTAMP NOT NULL,
    UpdateDate         TIMESTAMP,
    REGION             INTEGER NOT NULL,
    CONSTRAINT PK_rbd_RegionRequisites PRIMARY KEY (RegionRequisiteID)
);

/* Domain/RbdRegionSettings.cs */
CREATE TABLE rbd_RegionSettings (
    RegionSettingID   CHAR(16) CHARACTER SET OCTETS NOT NULL,
    SettingName       VARCHAR(255) NOT NULL,
    SettingValue      VARCHAR(255),
    ImportCreateDate  TIMESTAMP,
    ImportUpdateDate  TIMESTAMP,
    CreateDate        TIMESTAMP NOT NULL,
    UpdateDate        TIMESTAMP,
    REGION            INTEGER NOT NULL,
    CONSTRAINT PK_rbd_RegionSettings PRIMARY KEY (RegionSettingID)
);

/* Domain/Reporting/RbdReportJournal.cs */
CREATE TABLE rbd_ReportJournal (
    ReportJournalID    CHAR(16) CHARACTER SET OCTETS NOT NULL,
    ReportCode         INTEGER NOT NULL,
    ExamGlobalID       INTEGER,
    StationID          CHAR(16) CHARACTER SET OCTETS,
    StationWorkerID    CHAR(16) CHARACTER SET OCTETS,
    ExamDate           VARCHAR(255),
    SubjectCode        INTEGER,
    TestTypeCode       INTEGER,
    RegistrationCode   INTEGER,
    CreateDate         TIMESTAMP NOT NULL,
    RandomCode         VARCHAR(255),
    StationWorkerName  VARCHAR(255),
    REGION             INTEGER NOT NULL,
    CONSTRAINT PK_rbd_ReportJournal PRIMARY KEY (ReportJournalID)
);

/* Domain/RbdSchoolAddress.cs */
CREATE TABLE rbd_SchoolAddress (
    SchoolAddressID   CHAR(16) CHARACTER SET OCTETS NOT NULL,
    SchoolID          CHAR(16) CHARACTER SET OCTETS NOT NULL,
    AddressID         CHAR(16) CHARACTER SET OCTETS NOT NULL,
    AddressTypeID     INTEGER NOT NULL,
    AddressKind       INTEGER NOT NULL,
    ImportCreateDate  TIMESTAMP,
    ImportUpdateDate  TIMESTAMP,
    CreateDate        TIMESTAMP NOT NULL,
    UpdateDate        TIMESTAMP,
    REGION            INTEGER NOT NULL,
    CONSTRAINT PK_rbd_SchoolAddress PRIMARY KEY (SchoolAddressID)
);

/* Domain/RbdSchoolClasses.cs */
CREATE TABLE rbd_SchoolClasses (
    SchoolClassID           CHAR(16) CHARACTER SET OCTETS NOT NULL,
    SchoolID                CHAR(16) CHARACTER SET OCTETS NOT NULL,
    ClassProfileID          INTEGER NOT NULL,
    YearID                  INTEGER NOT NULL,
    SchoolClassCode         VARCHAR(255) NOT NULL,
    SchoolClassDescription  VARCHAR(255),
    DeleteType              INTEGER,
    IsActive                SMALLINT,
    ClassParallelID         INTEGER NOT NULL,
    ImportCreateDate        TIMESTAMP,
    ImportUpdateDate        TIMESTAMP,
    CreateDate              TIMESTAMP NOT NULL,
    UpdateDate              TIMESTAMP,
    REGION                  INTEGER NOT NULL,
    CONSTRAINT PK_rbd_SchoolClasses PRIMARY KEY (SchoolClassID)
);

/* Domain/RbdSchoolParticipant.cs; SQL of Services/ValidatorChecker.cs */
CREATE TABLE rbd_SchoolParticipant (
    ID                CHAR(16) CHARACTER SET OCTETS NOT NULL,
    SchoolID          CHAR(16) CHARACTER SET OCTETS NOT NULL,
    ParticipantID     CHAR(16) CHARACTER SET OCTETS NOT NULL,
    RegistrationDate  TIMESTAMP,
    REGION            INTEGER NOT NULL,
    IsDeleted         SMALLINT,
    CONSTRAINT PK_rbd_SchoolParticipant PRIMARY KEY (ID)
);

/* Domain/RbdSeatingProperty.cs; SQL of Services/ValidatorChecker.cs */
CREATE TABLE rbd_SeatingProperty (
    SeatingId               CHAR(16) CHARACTER SET OCTETS NOT NULL,
    PExamPlacesOnStationID  CHAR(16) CHARACTER SET OCTETS NOT NULL,
    RegistrationCode        INTEGER,
    ImportCreateDate        TIMESTAMP,
    ImportUpdateDate        TIMESTAMP,
    CreateDate              TIMESTAMP NOT NULL,
    UpdateDate              TIMESTAMP,
    REGION                  INTEGER NOT NULL,
    IsDeleted               SMALLINT,
    CONSTRAINT PK_rbd_SeatingProperty PRIMARY KEY (SeatingId)
);

/* Domain/RbdStationExamAuditory.cs; SQL of Domain/SeatingQueries/CancelAutoAppointAuditoriumsQuery.cs, Services/ValidatorChecker.cs */
CREATE TABLE rbd_StationExamAuditory (
    StationExamAuditoryID  CHAR(16) CHARACTER SET OCTETS NOT NULL,
    StationsExamsID        CHAR(16) CHARACTER SET OCTETS NOT NULL,
    StationID              CHAR(16) CHARACTER SET OCTETS NOT NULL,
    AuditoriumID           CHAR(16) CHARACTER SET OCTETS NOT NULL,
    PlacesCount            INTEGER,
    IsPreparation          SMALLINT,
    ExamFormatCode         INTEGER,
    LimitPotencial         INTEGER,
    ImportCreateDate       TIMESTAMP,
    ImportUpdateDate       TIMESTAMP,
    CreateDate             TIMESTAMP NOT NULL,
    UpdateDate             TIMESTAMP,
    REGION                 INTEGER NOT NULL,
    IsAutoAppoint          SMALLINT,
    IsDeleted              SMALLINT,
    CONSTRAINT PK_rbd_StationExamAuditory PRIMARY KEY (StationExamAuditoryID)
);

/* Domain/RbdStationExamAuditoryProperty.cs */
CREATE TABLE rbd_StationExamAuditoryProps (
    StationExamAuditoryPropertyID  CHAR(16) CHARACTER SET OCTETS NOT NULL,
    StationExamAuditoryId          CHAR(16) CHARACTER SET OCTETS NOT NULL,
    PropertyType                   INTEGER NOT NULL,
    PropertyValue                  VARCHAR(255),
    PropertyDate                   TIMESTAMP,
    IsDeleted                      SMALLINT,
    ImportCreateDate               TIMESTAMP,
    ImportUpdateDate               TIMESTAMP,
    CreateDate                     TIMESTAMP NOT NULL,
    UpdateDate                     TIMESTAMP,
    REGION                         INTEGER NOT NULL,
    CONSTRAINT PK_rbd_StationExamAuditoryProps PRIMARY KEY (StationExamAuditoryPropertyID)
);

/* Domain/RbdStationParallels.cs */
CREATE TABLE rbd_StationParallels (
    StationParallelID  CHAR(16) CHARACTER SET OCTETS NOT NULL,
    StationID          CHAR(16) CHARACTER SET OCTETS NOT NULL,
    ClassParallelID    INTEGER NOT NULL,
    ImportCreateDate   TIMESTAMP,
    ImportUpdateDate   TIMESTAMP,
    CreateDate         TIMESTAMP NOT NULL,
    UpdateDate         TIMESTAMP,
    REGION             INTEGER NOT NULL,
    CONSTRAINT PK_rbd_StationParallels PRIMARY KEY (StationParallelID)
);

/* Domain/RbdStationPropeties.cs */
CREATE TABLE rbd_StationProperties (
    StationPropertyId  CHAR(16) CHARACTER SET OCTETS NOT NULL,
    StationID          CHAR(16) CHARACTER SET OCTETS NOT NULL,
    PropertyType       INTEGER NOT NULL,
    PropertyValue      VARCHAR(255),
    PropertyDate       TIMESTAMP,
    IsDeleted          SMALLINT,
    ImportCreateDate   TIMESTAMP,
    ImportUpdateDate   TIMESTAMP,
    CreateDate         TIMESTAMP NOT NULL,
    UpdateDate         TIMESTAMP,
    REGION             INTEGER NOT NULL,
    CONSTRAINT PK_rbd_StationProperties PRIMARY KEY (StationPropertyId)
);

/* Domain/RbdStations.cs */
CREATE TABLE rbd_Stations (
    StationID         CHAR(16) CHARACTER SET OCTETS NOT NULL,
    AreaID            CHAR(16) CHARACTER SET OCTETS NOT NULL,
    StationCode       INTEGER NOT NULL,
    StationName       VARCHAR(255) NOT NULL,
    StationAddress    VARCHAR(255) NOT NULL,
    SchoolFK          CHAR(16) CHARACTER SET OCTETS,
    AuditoriumsCount  INTEGER,
    GovernmentID      CHAR(16) CHARACTER SET OCTETS NOT NULL,
    sVolume           INTEGER,
    IsActive          SMALLINT,
    Phones            VARCHAR(80),
    Mails             VARCHAR(255),
    PCenterID         CHAR(16) CHARACTER SET OCTETS,
    DeleteType        INTEGER NOT NULL,
    IsTOM             SMALLINT NOT NULL,
    VideoControl      SMALLINT NOT NULL,
    ExamForm          INTEGER NOT NULL,
    AddressID         CHAR(16) CHARACTER SET OCTETS,
    StationFlags      INTEGER NOT NULL,
    TimeZoneId        INTEGER,
    ImportCreateDate  TIMESTAMP,
    ImportUpdateDate  TIMESTAMP,
    CreateDate        TIMESTAMP NOT NULL,
    UpdateDate        TIMESTAMP,
    REGION            INTEGER NOT NULL,
    CONSTRAINT PK_rbd_Stations PRIMARY KEY (StationID)
);

/* Domain/RbdStationsExams.cs; SQL of Services/ValidatorChecker.cs */
CREATE TABLE rbd_StationsExams (
    StationsExamsID   CHAR(16) CHARACTER SET OCTETS NOT NULL,
    ExamGlobalID      INTEGER NOT NULL,
    StationID         CHAR(16) CHARACTER SET OCTETS NOT NULL,
    IsAutoAppoint     SMALLINT,
    PlacesCount       INTEGER,
    LockOnStation     SMALLINT,
    ImportCreateDate  TIMESTAMP,
    ImportUpdateDate  TIMESTAMP,
    CreateDate        TIMESTAMP NOT NULL,
    UpdateDate        TIMESTAMP,
    REGION            INTEGER NOT NULL,
    IsDeleted         SMALLINT,
    CONSTRAINT PK_rbd_StationsExams PRIMARY KEY (StationsExamsID)
);

/* Domain/RbdStationsExamsFiles.cs */
CREATE TABLE rbd_StationsExamsFiles (
    StationsExamsFileID  CHAR(16) CHARACTER SET OCTETS NOT NULL,
    StationsExamsID      CHAR(16) CHARACTER SET OCTETS NOT NULL,
    FileID               CHAR(16) CHARACTER SET OCTETS NOT NULL,
    StationExamFileType  INTEGER NOT NULL,
    ImportCreateDate     TIMESTAMP,
    ImportUpdateDate     TIMESTAMP,
    CreateDate           TIMESTAMP NOT NULL,
    UpdateDate           TIMESTAMP,
    REGION               INTEGER NOT NULL,
    CONSTRAINT PK_rbd_StationsExamsFiles PRIMARY KEY (StationsExamsFileID)
);

/* Domain/RbdStationsExamsProperties.cs */
CREATE TABLE rbd_StationsExamsProperties (
    StationsExamsPropertyID  CHAR(16) CHARACTER SET OCTETS NOT NULL,
    StationsExamsID          CHAR(16) CHARACTER SET OCTETS NOT NULL,
    PropertyType             INTEGER NOT NULL,
    PropertyValue            VARCHAR(255),
    PropertyDate             TIMESTAMP,
    IsDeleted                SMALLINT,
    ImportCreateDate         TIMESTAMP,
    ImportUpdateDate         TIMESTAMP,
    CreateDate               TIMESTAMP NOT NULL,
    UpdateDate               TIMESTAMP,
    REGION                   INTEGER NOT NULL,
    CONSTRAINT PK_rbd_StationsExamsProperties PRIMARY KEY (StationsExamsPropertyID)
);

/* Domain/RbdStationWorkerDocuments.cs */
CREATE TABLE rbd_StationWorkerDocuments (
    StationWorkerDocID   CHAR(16) CHARACTER SET OCTETS NOT NULL,
    StationWorkerID      CHAR(16) CHARACTER SET OCTETS NOT NULL,
    DocumentTypeID       INTEGER NOT NULL,
    DocumentName         VARCHAR(255) NOT NULL,
    DocumentDescription  VARCHAR(255),
    DateFrom             TIMESTAMP,
    DateTo               TIMESTAMP,
    ImportCreateDate     TIMESTAMP,
    ImportUpdateDate     TIMESTAMP,
    CreateDate           TIMESTAMP NOT NULL,
    UpdateDate           TIMESTAMP,
    REGION               INTEGER NOT NULL,
    CONSTRAINT PK_rbd_StationWorkerDocuments PRIMARY KEY (StationWorkerDocID)
);

/* Domain/RbdStationWorkerOnExam.cs; SQL of Services/ValidatorChecker.cs */
CREATE TABLE rbd_StationWorkerOnExam (
    StationWorkerOnExamID     CHAR(16) CHARACTER SET OCTETS NOT NULL,
    StationWorkerOnStationID  CHAR(16) CHARACTER SET OCTETS NOT NULL,
    StationWorkerID           CHAR(16) CHARACTER SET OCTETS NOT NULL,
    SWorkerPositionID         INTEGER NOT NULL,
    StationID                 CHAR(16) CHARACTER SET OCTETS NOT NULL,
    StationsExamsID           CHAR(16) CHARACTER SET OCTETS NOT NULL,
    AuditoriumID              CHAR(16) CHARACTER SET OCTETS,
    StationExamAuditoryID     CHAR(16) CHARACTER SET OCTETS,
    OrganizationRolesID       CHAR(16) CHARACTER SET OCTETS,
    SworkerRoleID             INTEGER,
    ImportCreateDate          TIMESTAMP,
    ImportUpdateDate          TIMESTAMP,
    CreateDate                TIMESTAMP NOT NULL,
    UpdateDate                TIMESTAMP,
    REGION                    INTEGER NOT NULL,
    IsDeleted                 SMALLINT,
    CONSTRAINT PK_rbd_StationWorkerOnExam PRIMARY KEY (StationWorkerOnExamID)
);

/* Domain/RbdStationWorkerOnStation.cs; SQL of Services/ValidatorChecker.cs */
CREATE TABLE rbd_StationWorkerOnStation (
    StationWorkerOnStationID  CHAR(16) CHARACTER SET OCTETS NOT NULL,
    StationId                 CHAR(16) CHARACTER SET OCTETS NOT NULL,
    StationWorkerId           CHAR(16) CHARACTER SET OCTETS NOT NULL,
    WorkerType                INTEGER NOT NULL,
    SWorkerPositionID         INTEGER NOT NULL,
    ImportCreateDate          TIMESTAMP,
    ImportUpdateDate          TIMESTAMP,
    CreateDate                TIMESTAMP NOT NULL,
    UpdateDate                TIMESTAMP,
    REGION                    INTEGER NOT NULL,
    IsDeleted                 SMALLINT,
    CONSTRAINT PK_rbd_StationWorkerOnStation PRIMARY KEY (StationWorkerOnStationID)
);

/* Domain/RbdStationWorkerParallels.cs */
CREATE TABLE rbd_StationWorkerParallels (
    StationWorkerParallelID  CHAR(16) CHARACTER SET OCTETS NOT NULL,
    StationWorkerID          CHAR(16) CHARACTER SET OCTETS NOT NULL,
    ClassParallelID          INTEGER NOT NULL,
    ImportCreateDate         TIMESTAMP,
    ImportUpdateDate         TIMESTAMP,
    CreateDate               TIMESTAMP NOT NULL,
    UpdateDate               TIMESTAMP,
    REGION                   INTEGER NOT NULL,
    CONSTRAINT PK_rbd_StationWorkerParallels PRIMARY KEY (StationWorkerParallelID)
);

/* Domain/Certificates/RbdStationWorkerProperties.cs */
CREATE TABLE rbd_StationWorkerProperties (
    StationWorkerParamID  CHAR(16) CHARACTER SET OCTETS NOT NULL,
    CreateDate            TIMESTAMP NOT NULL,
    UpdateDate            TIMESTAMP,
    StationWorkerID       CHAR(16) CHARACTER SET OCTETS,
    PropertyType          INTEGER,
    PropertyValue         VARCHAR(255),
    PropertyDate          TIMESTAMP,
    IsDeleted             SMALLINT,
    REGION                INTEGER NOT NULL,
    CONSTRAINT PK_rbd_StationWorkerProperties PRIMARY KEY (StationWorkerParamID)
);

/* Domain/RbdStationWorkers.cs ([Nested] Fio, Document) */
CREATE TABLE rbd_StationWorkers (
    StationWorkerID    CHAR(16) CHARACTER SET OCTETS NOT NULL,
    StationWorkerCode  INTEGER,
    Surname            VARCHAR(255) NOT NULL,
    Name               VARCHAR(255) NOT NULL,
    SecondName         VARCHAR(255),
    DocumentTypeCode   INTEGER,
    DocumentSeries     VARCHAR(255),
    DocumentNumber     VARCHAR(255) NOT NULL,
    Sex                INTEGER,
    BirthYear          INTEGER NOT NULL,
    SchoolPosition     VARCHAR(255),
    NotSchoolJob       VARCHAR(255),
    GovernmentID       CHAR(16) CHARACTER SET OCTETS,
    SchoolID           CHAR(16) CHARACTER SET OCTETS,
    WorkerPositionID   INTEGER,
    EducationTypeID    INTEGER,
    PrecedingYear      INTEGER,
    Seniority          INTEGER,
    SWorkerCategory    INTEGER NOT NULL,
    Phones             VARCHAR(80),
    Mails              VARCHAR(80),
    Snils              VARCHAR(255),
    DeleteType         INTEGER NOT NULL,
    ImportCreateDate   TIMESTAMP,
    ImportUpdateDate   TIMESTAMP,
    CreateDate         TIMESTAMP NOT NULL,
    UpdateDate         TIMESTAMP,
    REGION             INTEGER NOT NULL,
    CONSTRAINT PK_rbd_StationWorkers PRIMARY KEY (StationWorkerID)
);

/* Domain/RbdStationWorkersAccreditation.cs */
CREATE TABLE rbd_StationWorkersAccreditation (
    SWorkerAccreditationID      CHAR(16) CHARACTER SET OCTETS NOT NULL,
    StationWorkerID             CHAR(16) CHARACTER SET OCTETS NOT NULL,
    GovernmentID                CHAR(16) CHARACTER SET OCTETS,
    NotGovernmentAccreditation  VARCHAR(255),
    DocumentNumber              VARCHAR(255) NOT NULL,
    IsFamily                    INTEGER,
    DateFrom                    TIMESTAMP NOT NULL,
    DateTo                      TIMESTAMP,
    ImportCreateDate            TIMESTAMP,
    ImportUpdateDate            TIMESTAMP,
    CreateDate                  TIMESTAMP NOT NULL,
    UpdateDate                  TIMESTAMP,
    REGION                      INTEGER NOT NULL,
    PRIMARY KEY (SWorkerAccreditationID)
);

/* Domain/RbdStationWorkerskersHolidays.cs */
CREATE TABLE rbd_StationWorkersHolidays (
    StationWorkerHolidayID  CHAR(16) CHARACTER SET OCTETS NOT NULL,
    StationWorkerID         CHAR(16) CHARACTER SET OCTETS NOT NULL,
    DateFrom                TIMESTAMP NOT NULL,
    DateTo                  TIMESTAMP NOT NULL,
    Description             VARCHAR(255) NOT NULL,
    ImportCreateDate        TIMESTAMP,
    ImportUpdateDate        TIMESTAMP,
    CreateDate              TIMESTAMP NOT NULL,
    UpdateDate              TIMESTAMP,
    REGION                  INTEGER NOT NULL,
    CONSTRAINT PK_rbd_StationWorkersHolidays PRIMARY KEY (StationWorkerHolidayID)
);

/* Domain/RbdStationWorkersPositions.cs */
CREATE TABLE rbd_StationWorkersPositions (
    StationWorkersPositionID  CHAR(16) CHARACTER SET OCTETS NOT NULL,
    SWorkerPositionID         INTEGER NOT NULL,
    StationWorkerID           CHAR(16) CHARACTER SET OCTETS NOT NULL,
    ImportCreateDate          TIMESTAMP,
    ImportUpdateDate          TIMESTAMP,
    CreateDate                TIMESTAMP NOT NULL,
    UpdateDate                TIMESTAMP,
    REGION                    INTEGER NOT NULL,
    CONSTRAINT PK_rbd_StationWorkersPositions PRIMARY KEY (StationWorkersPositionID)
);

/* Domain/RbdStationWorkersSubjects.cs; SQL of Reporting/SWorkerExReport.cs */
CREATE TABLE rbd_StationWorkersSubjects (
    ID               CHAR(16) CHARACTER SET OCTETS NOT NULL,
    SubjectCode      INTEGER NOT NULL,
    StationWorkerID  CHAR(16) CHARACTER SET OCTETS NOT NULL,
    REGION           INTEGER NOT NULL,
    IsDeleted        SMALLINT,
    CONSTRAINT PK_rbd_StationWorkersSubjects PRIMARY KEY (ID)
);

/* Domain/Certificates/ValnorenTokenOgeQuery.cs */
CREATE TABLE rbd_Tokens (
    TokenID        CHAR(16) CHARACTER SET OCTETS NOT NULL,
    Thumbprint     VARCHAR(255) NOT NULL,
    SerialNumber   VARCHAR(255) NOT NULL,
    RegNumber      VARCHAR(255) NOT NULL,
    RawData        BLOB SUB_TYPE 0 NOT NULL,
    CertificateID  CHAR(16) CHARACTER SET OCTETS NOT NULL,
    CreateDate     TIMESTAMP NOT NULL,
    REGION         INTEGER NOT NULL,
    CONSTRAINT PK_rbd_Tokens PRIMARY KEY (TokenID)
);

/* Domain/RbdTownships.cs */
CREATE TABLE rbd_Townships (
    TownshipID    INTEGER NOT NULL,
    REGION        INTEGER,
    OCATO         VARCHAR(255),
    TownshipName  VARCHAR(255),
    TimeZoneID    INTEGER,
    CONSTRAINT PK_rbd_Townships PRIMARY KEY (TownshipID)
);

/* Domain/RbdUsedWorkCodes.cs */
CREATE TABLE rbd_UsedWorkCodes (
    UsedCodeID     CHAR(16) CHARACTER SET OCTETS NOT NULL,
    UsedCodeValue  BIGINT,
    CodeRangeID    CHAR(16) CHARACTER SET OCTETS,
    CreateDate     TIMESTAMP NOT NULL,
    UpdateDate     TIMESTAMP,
    REGION         INTEGER NOT NULL,
    CONSTRAINT PK_rbd_UsedWorkCodes PRIMARY KEY (UsedCodeID)
);

/* BL/UserKey.cs */
CREATE TABLE rbd_UserKey (
    UserKeyID  CHAR(16) CHARACTER SET OCTETS NOT NULL,
    KeyCode    BLOB SUB_TYPE TEXT NOT NULL,
    CONSTRAINT PK_rbd_UserKey PRIMARY KEY (UserKeyID)
);

/* Domain/RbdValnorenWorkers.cs ([Nested] Fio, Document) */
CREATE TABLE rbd_ValnorenWorkers (
    ValnorenWorkerID  CHAR(16) CHARACTER SET OCTETS NOT NULL,
    Surname           VARCHAR(255) NOT NULL,
    Name              VARCHAR(255) NOT NULL,
    SecondName        VARCHAR(255),
    DocumentTypeCode  INTEGER,
    DocumentSeries    VARCHAR(255),
    DocumentNumber    VARCHAR(255) NOT NULL,
    Sex               INTEGER,
    BirthYear         INTEGER NOT NULL,
    ValnorenPosition  VARCHAR(255),
    Phones            VARCHAR(255),
    Mails             VARCHAR(255),
    Snils             VARCHAR(255),
    DeleteType        INTEGER NOT NULL,
    REGION            INTEGER NOT NULL,
    CONSTRAINT PK_rbd_ValnorenWorkers PRIMARY KEY (ValnorenWorkerID)
);

/* Domain/Dictionaries/RbdcAddressTypes.cs */
CREATE TABLE rbdc_AddressTypes (
    AddressTypeID    INTEGER NOT NULL,
    AddressTypeCode  INTEGER NOT NULL,
    AddressTypeName  VARCHAR(255) NOT NULL,
    SortBy           INTEGER,
    CONSTRAINT PK_rbdc_AddressTypes PRIMARY KEY (AddressTypeID)
);

/* Domain/Consolidation/RbdcAppealCondition.cs */
CREATE TABLE rbdc_AppealConditions (
    AppealConditionID    INTEGER NOT NULL,
    AppealConditionCode  INTEGER NOT NULL,
    AppealConditionName  VARCHAR(255) NOT NULL,
    AppealTypeCode       INTEGER NOT NULL,
    SortBy               INTEGER,
    CONSTRAINT PK_rbdc_AppealConditions PRIMARY KEY (AppealConditionID)
);

/* Domain/Consolidation/RbdcAppealType.cs */
CREATE TABLE rbdc_AppealTypes (
    AppealTypeID    INTEGER NOT NULL,
    AppealTypeCode  INTEGER NOT NULL,
    AppealTypeName  VARCHAR(255) NOT NULL,
    SortBy          INTEGER,
    CONSTRAINT PK_rbdc_AppealTypes PRIMARY KEY (AppealTypeID)
);

/* Domain/Dictionaries/RbdcBuildingTypes.cs */
CREATE TABLE rbdc_BuildingTypes (
    BuildingTypeID      INTEGER NOT NULL,
    BuildingTypeCode    INTEGER NOT NULL,
    BuildingTypeName    VARCHAR(255) NOT NULL,
    BuildingTypeShName  VARCHAR(255) NOT NULL,
    SortBy              INTEGER,
    CONSTRAINT PK_rbdc_BuildingTypes PRIMARY KEY (BuildingTypeID)
);

/* Domain/Dictionaries/RbdcCertificateStatuses.cs */
CREATE TABLE rbdc_CertificateStatuses (
    CertificateStatusID    INTEGER NOT NULL,
    CertificateStatusCode  INTEGER NOT NULL,
    CertificateStatusName  VARCHAR(255) NOT NULL,
    SortBy                 INTEGER,
    CONSTRAINT PK_rbdc_CertificateStatuses PRIMARY KEY (CertificateStatusID)
);

/* Domain/RbdcCitizenship.cs */
CREATE TABLE rbdc_Citizenship (
    CitizenshipID    INTEGER NOT NULL,
    CitizenshipCode  INTEGER NOT NULL,
    CitizenshipName  VARCHAR(255) NOT NULL,
    OksmNumber       VARCHAR(255),
    SortBy           INTEGER,
    CONSTRAINT PK_rbdc_Citizenship PRIMARY KEY (CitizenshipID)
);

/* Domain/RbdcClassParallels.cs */
CREATE TABLE rbdc_ClassParallels (
    ClassParallelID    INTEGER NOT NULL,
    ClassParallelCode  INTEGER NOT NULL,
    ClassParallelName  VARCHAR(255) NOT NULL,
    ClientFormID       INTEGER NOT NULL,
    SortBy             INTEGER,
    CONSTRAINT PK_rbdc_ClassParallels PRIMARY KEY (ClassParallelID)
);

/* Domain/RbdcClassProfiles.cs */
CREATE TABLE rbdc_ClassProfiles (
    ClassProfileID    INTEGER NOT NULL,
    ClassProfileCode  INTEGER NOT NULL,
    ClassProfileName  VARCHAR(255) NOT NULL,
    SortBy            INTEGER,
    CONSTRAINT PK_rbdc_ClassProfiles PRIMARY KEY (ClassProfileID)
);

/* Domain/RbdcDocumentTypes.cs */
CREATE TABLE rbdc_DocumentTypes (
    DocumentTypeCode  INTEGER NOT NULL,
    DocumentTypeName  VARCHAR(255),
    SortBy            INTEGER,
    CONSTRAINT PK_rbdc_DocumentTypes PRIMARY KEY (DocumentTypeCode)
);

/* Domain/RbdcEducationKinds.cs */
CREATE TABLE rbdc_EducationKinds (
    EduKindID    INTEGER NOT NULL,
    EduKindCode  INTEGER NOT NULL,
    EduKindName  VARCHAR(255) NOT NULL,
    SortBy       INTEGER,
    CONSTRAINT PK_rbdc_EducationKinds PRIMARY KEY (EduKindID)
);

/* Domain/RbdcEducationTypes.cs */
CREATE TABLE rbdc_EducationTypes (
    EduTypeID    INTEGER NOT NULL,
    EduTypeCode  INTEGER NOT NULL,
    EduTypeName  VARCHAR(255) NOT NULL,
    SortBy       INTEGER,
    CONSTRAINT PK_rbdc_EducationTypes PRIMARY KEY (EduTypeID)
);

/* Domain/Dictionaries/RbdcExamTechnologies.cs */
CREATE TABLE rbdc_ExamTechnologies (
    TechnologyID    INTEGER NOT NULL,
    TechnologyCode  INTEGER NOT NULL,
    TechnologyName  VARCHAR(255) NOT NULL,
    IsSpecial       SMALLINT NOT NULL,
    SortBy          INTEGER,
    CONSTRAINT PK_rbdc_ExamTechnologies PRIMARY KEY (TechnologyID)
);

/* Domain/Dictionaries/RbdcExpertCategories.cs */
CREATE TABLE rbdc_ExpertCategories (
    ExpertCategoryID    INTEGER NOT NULL,
    ExpertCategoryCode  INTEGER NOT NULL,
    ExpertCategoryName  VARCHAR(255) NOT NULL,
    SortBy              INTEGER,
    CONSTRAINT PK_rbdc_ExpertCategories PRIMARY KEY (ExpertCategoryID)
);

/* Domain/Dictionaries/RbdcLocalityTypes.cs */
CREATE TABLE rbdc_LocalityTypes (
    LocalityTypeID      INTEGER NOT NULL,
    LocalityTypeCode    INTEGER NOT NULL,
    LocalityTypeName    VARCHAR(255) NOT NULL,
    LocalityTypeShName  VARCHAR(255) NOT NULL,
    SortBy              INTEGER,
    CONSTRAINT PK_rbdc_LocalityTypes PRIMARY KEY (LocalityTypeID)
);

/* Domain/RbdcParticipantCategories.cs */
CREATE TABLE rbdc_ParticipantCategories (
    CategoryID    INTEGER NOT NULL,
    CategoryCode  INTEGER NOT NULL,
    CategoryName  VARCHAR(255) NOT NULL,
    SchoolTypeFK  INTEGER,
    SortBy        INTEGER,
    CONSTRAINT PK_rbdc_ParticipantCategories PRIMARY KEY (CategoryID)
);

/* Domain/Consolidation/RbdcProcessCondition.cs */
CREATE TABLE rbdc_ProcessConditions (
    ProcessConditionID    INTEGER NOT NULL,
    ProcessConditionCode  INTEGER NOT NULL,
    ProcessConditionName  VARCHAR(255) NOT NULL,
    SortBy                INTEGER,
    CONSTRAINT PK_rbdc_ProcessConditions PRIMARY KEY (ProcessConditionID)
);

/* Domain/RbdRegions.cs */
CREATE TABLE rbdc_Regions (
    REGION      INTEGER NOT NULL,
    RegionName  VARCHAR(255),
    CONSTRAINT PK_rbdc_Regions PRIMARY KEY (REGION)
);

/* Domain/RbdcSchoolKinds.cs */
CREATE TABLE rbdc_SchoolKinds (
    SchoolKindID    SMALLINT NOT NULL,
    SchoolTypeFK    INTEGER NOT NULL,
    SchoolKindCode  INTEGER NOT NULL,
    SchoolKindName  VARCHAR(255),
    SortBy          INTEGER,
    CONSTRAINT PK_rbdc_SchoolKinds PRIMARY KEY (SchoolKindID)
);

/* Domain/RbdcSchoolProperties.cs */
CREATE TABLE rbdc_SchoolProperties (
    SchoolPropertyID    SMALLINT NOT NULL,
    SchoolPropertyCode  SMALLINT,
    SchoolPropertyName  VARCHAR(255),
    SortBy              INTEGER,
    CONSTRAINT PK_rbdc_SchoolProperties PRIMARY KEY (SchoolPropertyID)
);

/* Domain/RbdcSchoolTypes.cs */
CREATE TABLE rbdc_SchoolTypes (
    SchoolTypeID    INTEGER NOT NULL,
    SchoolTypeCode  INTEGER,
    SchoolTypeName  VARCHAR(255),
    SortBy          INTEGER,
    CONSTRAINT PK_rbdc_SchoolTypes PRIMARY KEY (SchoolTypeID)
);

/* Domain/Dictionaries/RbdcStationFormsFieldsHelper.cs */
CREATE TABLE rbdc_StationFormsFieldsHelper (
    StationFormsFieldsHelperId  CHAR(16) CHARACTER SET OCTETS NOT NULL,
    StationFormType             INTEGER,
    StationFormNumber           INTEGER,
    StationFormName             VARCHAR(255),
    SortBy                      INTEGER,
    PRIMARY KEY (StationFormsFieldsHelperId)
);

/* Domain/Dictionaries/RbdcStreetTypes.cs */
CREATE TABLE rbdc_StreetTypes (
    StreetTypeID      INTEGER NOT NULL,
    StreetTypeCode    INTEGER NOT NULL,
    StreetTypeName    VARCHAR(255) NOT NULL,
    StreetTypeShName  VARCHAR(255) NOT NULL,
    SortBy            INTEGER,
    CONSTRAINT PK_rbdc_StreetTypes PRIMARY KEY (StreetTypeID)
);

/* Domain/RbdcStudy.cs */
CREATE TABLE rbdc_Study (
    Code    INTEGER NOT NULL,
    Name    VARCHAR(255),
    SortBy  INTEGER,
    CONSTRAINT PK_rbdc_Study PRIMARY KEY (Code)
);

/* Domain/RbdcSWorkerPositions.cs */
CREATE TABLE rbdc_SWorkerPositions (
    SWorkerPositionID    INTEGER NOT NULL,
    SWorkerPositionCode  INTEGER NOT NULL,
    SWorkerPositionName  VARCHAR(255),
    SortBy               INTEGER,
    CONSTRAINT PK_rbdc_SWorkerPositions PRIMARY KEY (SWorkerPositionID)
);

/* Domain/RbdcSWorkerRoles.cs */
CREATE TABLE rbdc_SWorkerRoles (
    SWorkerRoleID      INTEGER NOT NULL,
    SWorkerRoleCode    INTEGER NOT NULL,
    SWorkerRoleName    VARCHAR(255) NOT NULL,
    SWorkerPositionID  INTEGER NOT NULL,
    SortBy             INTEGER,
    CONSTRAINT PK_rbdc_SWorkerRoles PRIMARY KEY (SWorkerRoleID)
);

/* Domain/Dictionaries/RbdcTimeZones.cs */
CREATE TABLE rbdc_TimeZones (
    TimeZoneID    INTEGER NOT NULL,
    TimeZoneCode  INTEGER NOT NULL,
    TimeZoneName  VARCHAR(255) NOT NULL,
    TimeZoneNum   DECIMAL(18,5) NOT NULL,
    SortBy        INTEGER,
    CONSTRAINT PK_rbdc_TimeZones PRIMARY KEY (TimeZoneID)
);

/* Domain/RbdcTownTypes.cs */
CREATE TABLE rbdc_TownTypes (
    TownTypeID    INTEGER NOT NULL,
    TownTypeCode  INTEGER,
    TownTypeName  VARCHAR(255),
    SortBy        INTEGER,
    CONSTRAINT PK_rbdc_TownTypes PRIMARY KEY (TownTypeID)
);

/* Domain/RbdcYears.cs */
CREATE TABLE rbdc_Years (
    YearID    INTEGER NOT NULL,
    YearCode  VARCHAR(255) NOT NULL,
    YearName  VARCHAR(255) NOT NULL,
    IsActive  SMALLINT NOT NULL,
    SortBy    INTEGER,
    CONSTRAINT PK_rbdc_Years PRIMARY KEY (YearID)
);

/* Domain/Consolidation/ResAnswers.cs */
CREATE TABLE res_Answers (
    AnswerID       CHAR(16) CHARACTER SET OCTETS NOT NULL,
    HumanTestFK    CHAR(16) CHARACTER SET OCTETS NOT NULL,
    TaskTypeCode   INTEGER,
    TaskNumber     INTEGER,
    AnswerValue    VARCHAR(255),
    ReplaceValue   VARCHAR(255),
    CategoryValue  INTEGER,
    REGION         INTEGER NOT NULL,
    CONSTRAINT PK_res_Answers PRIMARY KEY (AnswerID)
);

/* Domain/Consolidation/ResComplects.cs; SQL of the blanks search, tree and cards: ExchangedID; of the answers
   cards: SheetFK_D. */
CREATE TABLE res_Complects (
    ComplectID      CHAR(16) CHARACTER SET OCTETS NOT NULL,
    Barcode_AB      VARCHAR(255),
    Barcode_C       VARCHAR(255),
    Barcode_R       VARCHAR(255),
    SheetFK_AB      CHAR(16) CHARACTER SET OCTETS,
    SheetFK_C       CHAR(16) CHARACTER SET OCTETS,
    SheetFK_R       CHAR(16) CHARACTER SET OCTETS,
    SheetFK_D       CHAR(16) CHARACTER SET OCTETS,
    ExchangedID     CHAR(16) CHARACTER SET OCTETS,
    RegionCode      INTEGER,
    DepartmentCode  VARCHAR(255),
    TestTypeCode    INTEGER,
    SubjectCode     INTEGER,
    ExamDate        VARCHAR(255),
    ZoneCode        INTEGER,
    StuffCode       VARCHAR(255),
    VariantCode     INTEGER,
    IsTom           SMALLINT,
    REGION          INTEGER NOT NULL,
    CONSTRAINT PK_res_Complects PRIMARY KEY (ComplectID)
);

/* Domain/Private/HumanTests.cs; SQL of the participant search and exam registration: ProcessCondition; SQL of the
   results and answers searches and trees, the answers, blanks and appeals cards: TestTypeCode, StationCode,
   AuditoriumCode, VariantCode, REGION. */
CREATE TABLE res_HumanTests (
    HumanTestID    CHAR(16) CHARACTER SET OCTETS NOT NULL,
    ParticipantFK  CHAR(16) CHARACTER SET OCTETS,
    ExamDate       VARCHAR(255),
    SubjectCode    INTEGER,
    ProcessCondition INTEGER,
    TestTypeCode   INTEGER,
    StationCode    INTEGER,
    AuditoriumCode VARCHAR(255),
    VariantCode    INTEGER,
    REGION         INTEGER NOT NULL,
    CONSTRAINT PK_res_HumanTests PRIMARY KEY (HumanTestID)
);

/* Domain/Consolidation/ResMarks.cs; SQL of the answers search and cards and PResultReport: Mark100. */
CREATE TABLE res_Marks (
    HumanTestID   CHAR(16) CHARACTER SET OCTETS NOT NULL,
    PrimaryMark   INTEGER,
    PercentMark   INTEGER,
    Mark5         INTEGER,
    Mark100       INTEGER,
    PrimaryMarkA  INTEGER,
    TestResultA   VARCHAR(255),
    PrimaryMarkB  INTEGER,
    TestResultB   VARCHAR(255),
    PrimaryMarkC  INTEGER,
    TestResultC   VARCHAR(255),
    PrimaryMarkD  INTEGER,
    TestResultD   VARCHAR(255),
    REGION        INTEGER NOT NULL,
    CONSTRAINT PK_res_Marks PRIMARY KEY (HumanTestID)
);

/* Domain/StuffOrder/ScpExamParamEntity.cs */
CREATE TABLE scp_ExamParams (
    ExamID          INTEGER NOT NULL,
    TechnologyCode  INTEGER NOT NULL,
    PackVolume1     INTEGER,
    PackVolume2     INTEGER,
    AdditionalData  INTEGER,
    CONSTRAINT PK_scp_ExamParams PRIMARY KEY (ExamID, TechnologyCode)
);

/* Domain/StuffOrder/ScpExamQuery.cs */
CREATE TABLE scp_ExamQueries (
    ExamQueryID         CHAR(16) CHARACTER SET OCTETS NOT NULL,
    RegionQueryFK       CHAR(16) CHARACTER SET OCTETS NOT NULL,
    TestTypeCode        INTEGER NOT NULL,
    SubjectCode         INTEGER NOT NULL,
    ExamDate            VARCHAR(255) NOT NULL,
    ZoneCode            INTEGER NOT NULL,
    Quantity1           INTEGER,
    Quantity2           INTEGER,
    SendedQuantity      INTEGER NOT NULL,
    Reserve1            VARCHAR(255),
    Reserve2            VARCHAR(255),
    Reserve3            VARCHAR(255),
    Reserve4            VARCHAR(255),
    Reserve5            VARCHAR(255),
    RegionQueryGroupID  CHAR(16) CHARACTER SET OCTETS NOT NULL,
    RecomQuery          INTEGER,
    ManualQuery         INTEGER,
    REGION              INTEGER NOT NULL,
    CONSTRAINT PK_scp_ExamQueries PRIMARY KEY (ExamQueryID)
);

/* Domain/StuffOrder/ScpRegionQuery.cs */
CREATE TABLE scp_RegionQueries (
    RegionQueryID       CHAR(16) CHARACTER SET OCTETS NOT NULL,
    QueryDate           VARCHAR(255) NOT NULL,
    WaveCode            INTEGER NOT NULL,
    TechnologyCode      INTEGER NOT NULL,
    Packs               INTEGER NOT NULL,
    AddSheetsTwo        INTEGER NOT NULL,
    ReturnPacks         INTEGER NOT NULL,
    BlockName           INTEGER,
    RegionQueryType     INTEGER NOT NULL,
    RegionQueryGroupID  CHAR(16) CHARACTER SET OCTETS,
    ConsigneeAdressID   CHAR(16) CHARACTER SET OCTETS,
    REGION              INTEGER NOT NULL,
    CONSTRAINT PK_scp_RegionQueries PRIMARY KEY (RegionQueryID)
);

/* Domain/StuffOrder/ScpRegionQueryGroup.cs; SQL of Domain/StuffOrder/Queries/StuffOrderListQuery.cs */
CREATE TABLE scp_RegionQueryGroups (
    CreateDate          TIMESTAMP NOT NULL,
    UpdateDate          TIMESTAMP,
    RegionQueryGroupID  CHAR(16) CHARACTER SET OCTETS NOT NULL,
    ExamGlobalID        INTEGER NOT NULL,
    OrderTypeCode       INTEGER NOT NULL,
    OrderStatusCode     INTEGER NOT NULL,
    TechnologyCode      INTEGER NOT NULL,
    RegionQueryType     INTEGER NOT NULL,
    Comment             VARCHAR(255),
    REGION              INTEGER NOT NULL,
    Code                INTEGER,
    CONSTRAINT PK_scp_RegionQueryGroups PRIMARY KEY (RegionQueryGroupID)
);

/* Domain/StuffOrder/ScpStationQuery.cs */
CREATE TABLE scp_StationQueries (
    RegionQueryID   CHAR(16) CHARACTER SET OCTETS NOT NULL,
    StationCode     INTEGER NOT NULL,
    StationFK       CHAR(16) CHARACTER SET OCTETS NOT NULL,
    StationName     VARCHAR(255),
    StationAddress  VARCHAR(255),
    AddressFK       CHAR(16) CHARACTER SET OCTETS,
    REGION          INTEGER NOT NULL,
    CONSTRAINT PK_scp_StationQueries PRIMARY KEY (RegionQueryID)
);

/* Domain/StuffOrder/ScpWaveQueries.cs; SQL of Domain/StuffOrder/Queries/WaveOrderListQuery.cs (Code: the order's
   number, given by the database) */
CREATE TABLE scp_WaveQueries (
    WaveQueryID        CHAR(16) CHARACTER SET OCTETS NOT NULL,
    WaveCode           INTEGER NOT NULL,
    AddSheetsTwo       INTEGER NOT NULL,
    ReturnPacks        INTEGER NOT NULL,
    SecurePacks        INTEGER NOT NULL,
    SecurePacks1       INTEGER NOT NULL,
    OrderTypeCode      INTEGER NOT NULL,
    OrderStatusCode    INTEGER NOT NULL,
    ConsigneeAdressID  CHAR(16) CHARACTER SET OCTETS,
    CreateDate         TIMESTAMP NOT NULL,
    UpdateDate         TIMESTAMP,
    Comment            VARCHAR(255),
    REGION             INTEGER NOT NULL,
    Code               INTEGER GENERATED BY DEFAULT AS IDENTITY,
    CONSTRAINT PK_scp_WaveQueries PRIMARY KEY (WaveQueryID)
);

/* Domain/Consolidation/ShtAlts.cs */
CREATE TABLE sht_Alts (
    AltID         CHAR(16) CHARACTER SET OCTETS NOT NULL,
    SheetFK       CHAR(16) CHARACTER SET OCTETS,
    Barcode       VARCHAR(255),
    ProtocolCode  VARCHAR(255),
    ExpertFK      CHAR(16) CHARACTER SET OCTETS,
    ExpertCode    INTEGER,
    IsThird       INTEGER,
    DeleteType    INTEGER,
    REGION        INTEGER NOT NULL,
    CONSTRAINT PK_sht_Alts PRIMARY KEY (AltID)
);

/* Domain/Consolidation/Marks_AB.cs */
CREATE TABLE sht_Marks_AB (
    MarkID        CHAR(16) CHARACTER SET OCTETS NOT NULL,
    SheetFK       CHAR(16) CHARACTER SET OCTETS,
    TaskTypeCode  INTEGER,
    TaskNumber    INTEGER,
    AnswerValue   VARCHAR(255),
    ReplaceValue  VARCHAR(255),
    REGION        INTEGER NOT NULL,
    CONSTRAINT PK_sht_Marks_AB PRIMARY KEY (MarkID)
);

/* Domain/Consolidation/Marks_C.cs */
CREATE TABLE sht_Marks_C (
    MarkID        CHAR(16) CHARACTER SET OCTETS NOT NULL,
    SheetFK       CHAR(16) CHARACTER SET OCTETS,
    ProtocolFile  VARCHAR(255),
    ProtocolCode  VARCHAR(255),
    ProtocolCRC   VARCHAR(255),
    ThirdCheck    SMALLINT,
    RowNumber     INTEGER,
    TaskNumber    INTEGER,
    MarkValue     VARCHAR(255),
    REGION        INTEGER NOT NULL,
    CONSTRAINT PK_sht_Marks_C PRIMARY KEY (MarkID)
);

/* Domain/Consolidation/Sheets_AB.cs */
CREATE TABLE sht_Sheets_AB (
    SheetID         CHAR(16) CHARACTER SET OCTETS NOT NULL,
    PackageFK       CHAR(16) CHARACTER SET OCTETS,
    FileName        VARCHAR(255),
    RegionCode      INTEGER,
    DepartmentCode  VARCHAR(255),
    TestTypeCode    INTEGER,
    ExamDate        VARCHAR(255),
    SubjectCode     INTEGER,
    StationCode     INTEGER NOT NULL,
    AuditoriumCode  VARCHAR(255),
    Barcode         VARCHAR(255),
    CRC             VARCHAR(255),
    ImageNumber     INTEGER,
    VariantCode     INTEGER,
    HasSignature    SMALLINT,
    Condition       INTEGER,
    ProjectBatchID  INTEGER,
    REGION          INTEGER NOT NULL,
    CONSTRAINT PK_sht_Sheets_AB PRIMARY KEY (SheetID)
);

/* Domain/Consolidation/Sheets_C.cs; SQL of the blanks search, tree and cards: DeleteType. */
CREATE TABLE sht_Sheets_C (
    SheetID          CHAR(16) CHARACTER SET OCTETS NOT NULL,
    PackageFK        CHAR(16) CHARACTER SET OCTETS,
    FileName         VARCHAR(255),
    RegionCode       INTEGER,
    DepartmentCode   VARCHAR(255),
    TestTypeCode     INTEGER,
    ExamDate         VARCHAR(255),
    SubjectCode      INTEGER,
    StationCode      INTEGER NOT NULL,
    AuditoriumCode   VARCHAR(255),
    Barcode          VARCHAR(255),
    CRC              VARCHAR(255),
    SheetCode        INTEGER,
    ResponsibleCode  VARCHAR(255),
    IsEmpty          SMALLINT,
    ImageNumber      INTEGER,
    VariantCode      INTEGER,
    ImagePaths       VARCHAR(255),
    ProtocolCodes    VARCHAR(255),
    Condition        INTEGER,
    ProjectBatchID   INTEGER,
    DeleteType       INTEGER,
    REGION           INTEGER NOT NULL,
    CONSTRAINT PK_sht_Sheets_C PRIMARY KEY (SheetID)
);

/* Domain/Consolidation/Sheets_R.cs ([Nested] Fio) */
CREATE TABLE sht_Sheets_R (
    SheetID         CHAR(16) CHARACTER SET OCTETS NOT NULL,
    ParticipantID   CHAR(16) CHARACTER SET OCTETS,
    PackageFK       CHAR(16) CHARACTER SET OCTETS,
    FileName        VARCHAR(255),
    RegionCode      INTEGER,
    ExamDate        VARCHAR(255),
    SubjectCode     INTEGER,
    TestTypeCode    INTEGER,
    StationCode     INTEGER NOT NULL,
    DepartmentCode  INTEGER,
    AuditoriumCode  VARCHAR(255),
    Barcode         VARCHAR(255),
    CRC             VARCHAR(255),
    SchoolCode      INTEGER,
    Surname         VARCHAR(255) NOT NULL,
    Name            VARCHAR(255) NOT NULL,
    SecondName      VARCHAR(255),
    DocumentSeries  VARCHAR(255),
    DocumentNumber  VARCHAR(255),
    DocumentHash    VARCHAR(255),
    Sex             INTEGER,
    ImageNumber     INTEGER,
    VariantCode     INTEGER,
    HasSignature    SMALLINT,
    Condition       INTEGER,
    Reserve01       VARCHAR(255),
    Reserve02       VARCHAR(255),
    Reserve03       VARCHAR(255),
    Reserve04       VARCHAR(255),
    Reserve05       VARCHAR(255),
    Reserve06       VARCHAR(255),
    Reserve07       VARCHAR(255),
    Reserve08       VARCHAR(255),
    Reserve09       VARCHAR(255),
    Reserve10       VARCHAR(255),
    REGION          INTEGER NOT NULL,
    CONSTRAINT PK_sht_Sheets_R PRIMARY KEY (SheetID)
);

/* Domain/AuditEntries.cs */
CREATE TABLE usr_AuditEntries (
    EntryID     CHAR(16) CHARACTER SET OCTETS NOT NULL,
    AuditDate   TIMESTAMP NOT NULL,
    UserLogin   CHAR(16) CHARACTER SET OCTETS NOT NULL,
    Action      INTEGER NOT NULL,
    Object      INTEGER NOT NULL,
    ObjectId    CHAR(16) CHARACTER SET OCTETS NOT NULL,
    ObjectCode  INTEGER,
    Attribute   VARCHAR(255),
    OldVal      VARCHAR(255),
    NewVal      VARCHAR(255),
    REGION      INTEGER NOT NULL,
    CONSTRAINT PK_usr_AuditEntries PRIMARY KEY (EntryID)
);

/* Domain/UsrData.cs */
CREATE TABLE usr_Data (
    ID           CHAR(16) CHARACTER SET OCTETS NOT NULL,
    UsrDataType  INTEGER NOT NULL,
    Data         BLOB SUB_TYPE 0 NOT NULL,
    REGION       INTEGER NOT NULL,
    CONSTRAINT PK_usr_Data PRIMARY KEY (ID)
);

/* TELBETEC/Client/Domain/Profiles.cs; ParameterValue: the settings XML that ProfileService.SerializeToXML keeps (ПЛ-05: over 1000 characters) */
CREATE TABLE usr_Profiles (
    ID              INTEGER NOT NULL,
    ProfileId       VARCHAR(255),
    ParameterId     VARCHAR(255),
    ParameterValue  BLOB SUB_TYPE TEXT,
    CONSTRAINT PK_usr_Profiles PRIMARY KEY (ID)
);

/* Domain/Roles.cs */
CREATE TABLE usr_Roles (
    RoleId             CHAR(16) CHARACTER SET OCTETS NOT NULL,
    Name               VARCHAR(255),
    AccessPermissions  BLOB SUB_TYPE 0,
    REGION             INTEGER NOT NULL,
    CONSTRAINT PK_usr_Roles PRIMARY KEY (RoleId)
);

/* Domain/Users.cs */
CREATE TABLE usr_Users (
    UserId    CHAR(16) CHARACTER SET OCTETS NOT NULL,
    Login     VARCHAR(255) NOT NULL,
    Pass      VARCHAR(255) NOT NULL,
    UserName  VARCHAR(255),
    JobTitle  VARCHAR(255),
    Phone     VARCHAR(255),
    Email     VARCHAR(255),
    IsActive  SMALLINT,
    TRUserId  VARCHAR(255),
    REGION    INTEGER NOT NULL,
    CONSTRAINT PK_usr_Users PRIMARY KEY (UserId)
);

/* Domain/Users.cs, Domain/Roles.cs: join table of Users.Roles and Roles.Users ([HasAndBelongsToMany]) */
CREATE TABLE usr_UsersRoles (
    RoleId  CHAR(16) CHARACTER SET OCTETS NOT NULL,
    UserId  CHAR(16) CHARACTER SET OCTETS NOT NULL,
    CONSTRAINT PK_usr_UsersRoles PRIMARY KEY (UserId, RoleId)
);

/* Domain/UsrWorkerLoginPpe.cs */
CREATE TABLE usr_WorkerLoginPPE (
    WorkerLoginPPEID  CHAR(16) CHARACTER SET OCTETS NOT NULL,
    StationWorkerID   CHAR(16) CHARACTER SET OCTETS,
    ValnorenWorkerID  CHAR(16) CHARACTER SET OCTETS,
    Login             VARCHAR(255) NOT NULL,
    Pass              VARCHAR(255) NOT NULL,
    IsActive          SMALLINT NOT NULL,
    REGION            INTEGER NOT NULL,
    CONSTRAINT PK_usr_WorkerLoginPPE PRIMARY KEY (WorkerLoginPPEID)
);

/* Domain/UsrWorkerPassPpe.cs */
CREATE TABLE usr_WorkerPassPPE (
    WorkerPassPPEID   CHAR(16) CHARACTER SET OCTETS NOT NULL,
    WorkerLoginPPEID  CHAR(16) CHARACTER SET OCTETS NOT NULL,
    Pass              VARCHAR(255) NOT NULL,
    REGION            INTEGER NOT NULL,
    CONSTRAINT PK_usr_WorkerPassPPE PRIMARY KEY (WorkerPassPPEID)
);

/* Domain/Consolidation/vResMarks.cs */
CREATE TABLE v_MarksResult (
    ID             VARCHAR(255) NOT NULL,
    ParticipantID  VARCHAR(255),
    ExamGlobalID   INTEGER,
    ExamDate       VARCHAR(255),
    SubjectCode    INTEGER,
    Mark100        INTEGER,
    MarkType       INTEGER,
    PrimaryMarkA   INTEGER,
    PrimaryMarkB   INTEGER,
    PrimaryMarkC   INTEGER,
    TestResultC    VARCHAR(255),
    CONSTRAINT PK_v_MarksResult PRIMARY KEY (ID)
);

/* Generators of the keys that NHibernate takes from a sequence: PrimaryKeyType.Native with SequenceName
   (GEN_RBD_ID, GEN_TELBETEC_ID), and without one (FirebirdDialect's native generator uses HIBERNATE_SEQUENCE:
   rbdc_EducationTypes, rbdc_SWorkerPositions). */
/* Domain/View/SchoolCard.cs; Reporting/IntegrityControl/VirtualSchool.cs */
CREATE VIEW v_SchoolCard (SchoolID, REGION, isVirtualSchool, GovernmentCode, GovernmentName, AreaCode, ParticipantCount) AS
SELECT s.SchoolID, s.REGION, s.isVirtualSchool, COALESCE(g.GovernmentCode, 0), g.GovernmentName, COALESCE(a.AreaCode, 0),
       (SELECT COUNT(*) FROM rbd_Participants p WHERE p.SchoolRegistration = s.SchoolID AND p.DeleteType = 0)
FROM rbd_Schools s
LEFT JOIN rbd_Governments g ON g.GovernmentID = s.GovernmentID
LEFT JOIN rbd_Areas a ON a.AreaID = s.AreaFK
WHERE s.DeleteType = 0;

CREATE SEQUENCE GEN_RBD_ID;
CREATE SEQUENCE GEN_TELBETEC_ID;
CREATE SEQUENCE HIBERNATE_SEQUENCE;

COMMIT;
