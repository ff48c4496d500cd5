/*
 * Holds as strings the CREATE TABLE batches for four tables (participant documents and notes,
 * station worker holidays, participant exam properties) and empty strings for the remaining update
 * steps, read through static getters. Each table script is a single CREATE TABLE ending with GO,
 * so on SQL Server it fails if the table already exists and has to run only where the table is
 * absent.
 */
namespace RBD.Client.ApplicationLaunchers.UpdateModules
{
    /// <summary>
    /// SQL Server update scripts of the network version's pre-start actions (batches split on GO by
    /// SqlUtils.SplitSqlScript). The table scripts create what the mappings name, as db/LOCALDB.sql
    /// defines it for the local version. The data scripts (the ЭМ order parameters, the oral exams'
    /// extensions, the exam technology, the station worker clean-ups) and the seating procedure's
    /// change are empty: an empty script runs no batch.
    /// </summary>
    internal static class ResourceUpdatingScripts
    {
        public static string create_rbd_ParticipantDocuments
        {
            get
            {
                // Every table here keys on a uniqueidentifier and requires REGION; apart from the
                // notes table, each also requires CreateDate and leaves UpdateDate and both import
                // dates nullable. Only the primary key constraint is declared.
                return @"CREATE TABLE [dbo].[rbd_ParticipantDocuments] (
    [ParticipantDocID] uniqueidentifier NOT NULL,
    [ParticipantID] uniqueidentifier NOT NULL,
    [DocumentTypeID] int NOT NULL,
    [DocumentName] nvarchar(255) NOT NULL,
    [DocumentDescription] nvarchar(255) NULL,
    [DateFrom] datetime NULL,
    [DateTo] datetime NULL,
    [ImportCreateDate] datetime NULL,
    [ImportUpdateDate] datetime NULL,
    [CreateDate] datetime NOT NULL,
    [UpdateDate] datetime NULL,
    [REGION] int NOT NULL,
    CONSTRAINT [PK_rbd_ParticipantDocuments] PRIMARY KEY ([ParticipantDocID])
)
GO";
            }
        }

        public static string create_rbd_ParticipantsNotes
        {
            get
            {
                // Unlike the others this table has no date columns, and ParticipantId may be NULL.
                return @"CREATE TABLE [dbo].[rbd_ParticipantsNotes] (
    [ParticipantNoteID] uniqueidentifier NOT NULL,
    [ParticipantId] uniqueidentifier NULL,
    [Note] nvarchar(255) NULL,
    [REGION] int NOT NULL,
    CONSTRAINT [PK_rbd_ParticipantsNotes] PRIMARY KEY ([ParticipantNoteID])
)
GO";
            }
        }

        public static string create_rbd_StationWorkersHolidays
        {
            get
            {
                // DateFrom, DateTo and Description are all NOT NULL, so every holiday row needs a
                // full period and a text.
                return @"CREATE TABLE [dbo].[rbd_StationWorkersHolidays] (
    [StationWorkerHolidayID] uniqueidentifier NOT NULL,
    [StationWorkerID] uniqueidentifier NOT NULL,
    [DateFrom] datetime NOT NULL,
    [DateTo] datetime NOT NULL,
    [Description] nvarchar(255) NOT NULL,
    [ImportCreateDate] datetime NULL,
    [ImportUpdateDate] datetime NULL,
    [CreateDate] datetime NOT NULL,
    [UpdateDate] datetime NULL,
    [REGION] int NOT NULL,
    CONSTRAINT [PK_rbd_StationWorkersHolidays] PRIMARY KEY ([StationWorkerHolidayID])
)
GO";
            }
        }

        public static string create_rbd_ParticipantsExamsProperties
        {
            get
            {
                // IsDeleted is a nullable bit, so a row may hold NULL rather than 0; PropertyValue
                // and PropertyDate are both optional.
                return @"CREATE TABLE [dbo].[rbd_ParticipantsExamsProperties] (
    [ParticipantsExamsPropertyID] uniqueidentifier NOT NULL,
    [ParticipantsExamsId] uniqueidentifier NOT NULL,
    [PropertyType] int NOT NULL,
    [PropertyValue] nvarchar(255) NULL,
    [PropertyDate] datetime NULL,
    [IsDeleted] bit NULL,
    [ImportCreateDate] datetime NULL,
    [ImportUpdateDate] datetime NULL,
    [CreateDate] datetime NOT NULL,
    [UpdateDate] datetime NULL,
    [REGION] int NOT NULL,
    CONSTRAINT [PK_rbd_ParticipantsExamsProperties] PRIMARY KEY ([ParticipantsExamsPropertyID])
)
GO";
            }
        }

        public static string alter_usp_SeatingDto_fromXml
        {
            // Empty, so the update leaves the seating procedure in the database as it already is.
            get { return string.Empty; }
        }

        public static string FillScpExamParams
        {
            // Both ЭМ order parameter fills, this one and the Gia9 one, insert nothing.
            get { return string.Empty; }
        }

        public static string FillScpExamParamsGia9
        {
            get { return string.Empty; }
        }

        public static string FillOrlExamsExtensions
        {
            get { return string.Empty; }
        }

        public static string AddVoiceStationExamPrintEvvetiaTechnology
        {
            get { return string.Empty; }
        }

        public static string StationWorkerOnExamСorruptRemove
        {
            // Neither station worker clean-up removes any row, as both return string.Empty.
            get { return string.Empty; }
        }

        public static string StationWorkerParallelsRemoveDoubles
        {
            get { return string.Empty; }
        }
    }
}
