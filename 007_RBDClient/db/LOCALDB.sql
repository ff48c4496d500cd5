/* Schema of the client's local database LOCALDB.FDB (Firebird 3).
   A plain isql script: it holds the tables only; make-localdb.sh creates the database and runs it.
   Columns come from the entity mappings of 007 (src/Domain: [ActiveRecord]/[PrimaryKey]/[Property])
   and from the SQL that the code runs against them (001 RBD.Client.Updater, 007).
   A Guid column is CHAR(16) CHARACTER SET OCTETS (how the Firebird ADO.NET client stores System.Guid). */

SET SQL DIALECT 3;

/* Domain/Version.cs; 001 Downloader (-u, -r) and CastleActiveRecord.UpdateSqlVersion (-p).
   The updater inserts (ID, VER[, PROGRAM]) and sets REGION afterwards from rbd_CurrentRegion. */
CREATE TABLE rbd_Versions (
    ID       CHAR(16) CHARACTER SET OCTETS NOT NULL,
    VER      INTEGER NOT NULL,
    PROGRAM  BLOB SUB_TYPE 0,
    REGION   INTEGER,
    CONSTRAINT PK_rbd_Versions PRIMARY KEY (ID)
);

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

/* rbd_Schools: the columns named by 007's mappings onto it (HasMany keys GovernmentID, TownshipFK;
   Where DeleteType; OrderBy SchoolCode) and by 001 CastleActiveRecord.UpdateIncorrectDates (-p), which
   reads the four dates as text and clears those that do not parse as dates. */
CREATE TABLE rbd_Schools (
    SchoolID              CHAR(16) CHARACTER SET OCTETS NOT NULL,
    REGION                INTEGER NOT NULL,
    GovernmentID          CHAR(16) CHARACTER SET OCTETS,
    TownshipFK            CHAR(16) CHARACTER SET OCTETS,
    SchoolCode            INTEGER,
    DeleteType            INTEGER DEFAULT 0 NOT NULL,
    LicIssueDate          VARCHAR(50),
    LicFinishingDate      VARCHAR(50),
    AccCertIssueDate      VARCHAR(50),
    AccCertFinishingDate  VARCHAR(50),
    CONSTRAINT PK_rbd_Schools PRIMARY KEY (SchoolID)
);

COMMIT;
