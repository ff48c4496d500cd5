/*
 * Lists the region files linked to one station's exams, one FileEntity per link row. The
 * constructor stores the station id and exam ids in properties marked [Parameter], whose names
 * match the :StationId and :ExamGlobalIds placeholders in the SQL that GetQuery returns.
 */
using RBD.Client.Domain.QueryObject;
using System;

namespace RBD.Client.Domain.Files
{
    public class FilesQuery : QueryObjectBase<FileEntity>
    {
        public FilesQuery(Guid stationId, Int32[] examIds)
        {
            this.StationId = stationId;
            this.ExamGlobalIds = examIds;
        }

        protected override string GetQuery()
        {
            // A file linked to several of the requested exams at this station comes back once per
            // link, each time with its own StationsExamsFileID and ExamGlobalId.
            return @"SELECT f.FileID, 
                        f.FileName,
                        ef.StationsExamsFileID,
                        se.ExamGlobalId,
                        f.FileSize,
                        f.CreateDate
                    FROM rbd_RegionFiles f
                    JOIN rbd_StationsExamsFiles ef ON ef.FileID = f.FileID
                    JOIN rbd_StationsExams se ON se.StationsExamsID = ef.StationsExamsID
                    WHERE se.StationID = :StationId 
	                    AND se.ExamGlobalID IN (:ExamGlobalIds)";
        }

        [Parameter]
        public Guid StationId { get; private set; }

        [Parameter]
        public Int32[] ExamGlobalIds { get; private set; }
    }

    public class FileEntity
    {
        public Guid FileId { get; set; }
        /// <summary>
        /// Id of the link row between the file and the station exam, not of the file itself.
        /// </summary>
        public Guid StationsExamsFileId { get; set; }
        public string FileName { get; set; }
        public Int32 ExamGlobalId { get; set; }
        public Int32 FileSize { get; set; }
        public DateTime CreateDate { get; set; }
    }
}
