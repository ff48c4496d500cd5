/*
 * Turns imported DTO records into rows of a bulk DataTable, with one Collect overload per record
 * type. A typical overload validates format, registers the record's key with the linker through
 * ValidateDuplicate when the type has its own identity, and verifies the region and other
 * reference codes. It then resolves parent UIDs or composite keys to database ids through
 * BulkObjectsLinker and adds the filled row to BulkTable only as its last step. Any failed check
 * returns early, so the row is dropped, and many overloads first mark their own key as broken in
 * the linker. Composite keys built for lookups have the same shape as the keys registered by the
 * parent type's overload, for example (StationUID, Exam) for station exams.
 */
using System;
using System.Data;
using System.Text;
using NHibernate.Criterion;
using NHibernate.SqlCommand;
using RBD.Client.Services.Import.Bulk.Linker;
using TORNETOR.Client.Dto.Consolidation;
using TORNETOR.Client.Dto;
using TORNETOR.Client.Dto.Interfaces;
using System.Configuration;
using System.Web;

namespace RBD.Client.Services.Import.Bulk.Visitors
{
    /// <summary>
    /// BulkTable, ValidateFormat, ValidateDuplicate, AddToBroken and AddToExcluded come from
    /// BulkTableCollectorBase. Every column name written below must exist in the table the base
    /// exposes for the record type being collected, because the DataRow string indexer throws on an
    /// unknown column name.
    /// </summary>
    public class BulkTableCollector : BulkTableCollectorBase, IDtoDataCollector
    {
        /// <summary>
        /// Hands the linker to the base class. Every id lookup, code check and broken-key mark in
        /// this class goes through the base's Linker member.
        /// </summary>
        public BulkTableCollector(BulkObjectsLinker linker)
            : base(linker)
        {
        }

        #region IDtoDataCollector Members

        #region Consolidation

        /// <summary>
        /// Alts rows register no key of their own. They pass through format, region, an optional
        /// expert and a required C-sheet check, and any failure returns before Rows.Add.
        /// </summary>
        public void Collect(AltsDto dto)
        {
            // A record that fails ValidateFormat is rejected before any row is built or any linker
            // call is made.
            if(!ValidateFormat(dto)) return;
            // NewRow returns a detached row that carries the table's schema. It joins BulkTable
            // only at the final Rows.Add, so every early return simply discards it.
            var row = BulkTable.NewRow();
            row["DtoID"] = dto.DtoID;
            // AddToBroken is passed into the check, so any report of a bad region comes from the
            // linker call. This method itself only returns.
            if (!Linker.VerifyRegionId(dto, dto.Region, AddToBroken))
            {
                return;
            }
            row["Region"] = dto.Region;

            // An empty ExpertUID, or one equal to the literal GUID string tested here, skips the
            // expert lookup entirely and leaves the ExpertId column at its DataRow default.
            if (!string.IsNullOrEmpty(dto.ExpertUID) && dto.ExpertUID != "00000000-0000-0000-0000-000000000000")
            {
                Guid expertId;
                // Both AddToBroken and AddToExcluded are handed over, so the linker decides how an
                // unresolved expert is reported. Here the only effect is that the whole Alts row
                // is dropped.
                if (!Linker.TryFindExpertId(dto, dto.ExpertUID, AddToBroken, AddToExcluded, out expertId))
                {
                    return;
                }
                // The resolved database id is stored, not the incoming UID string.
                row["ExpertId"] = expertId;
            }
            row["Barcode"] = dto.Barcode;
            row["ProtocolCode"] = dto.ProtocolCode;
            row["ExpertCode"] = dto.ExpertCode;
            row["IsThird"] = dto.IsThird;
            Guid sheetCId;
            // The C-sheet link is mandatory. An unresolved SheetCUID drops the row even though
            // region and expert already passed, and the columns filled so far are discarded with
            // it.
            if (!Linker.TryFindSheetCId(dto, dto.SheetCUID, AddToBroken, AddToExcluded, out sheetCId))
            {
                return;
            }
            row["SheetId"] = sheetCId;
            BulkTable.Rows.Add(row);
        }

        /// <summary>
        /// The duplicate check, with its TryAddSheetC lambda keyed by the sheet UID and the DTO's
        /// DtoID, runs before ValidateFormat. The Alts and marks overloads use only the format
        /// check.
        /// </summary>
        public void Collect(SheetsCDto dto)
        {
            if(!ValidateDuplicate(dto, () => Linker.TryAddSheetC(dto.UID, dto.DtoID))) return;
            if(!ValidateFormat(dto)) return;
            var row = BulkTable.NewRow();
            row["DtoID"] = dto.DtoID;
            if(!Linker.VerifyRegionId(dto, dto.Region, AddToBroken))
            {
                Linker.MarkAppealAsBroken(dto.UID);
                return;
            }
            // RegionCode and Region receive the same dto.Region value.
            row["RegionCode"] = dto.Region;
            row["Region"] = dto.Region;
            row["Barcode"] = dto.Barcode;
            row["IsEmpty"] = dto.IsEmpty;
            // C-sheets always get Guid.Empty as PackageFK, whereas Collect(SheetsDDto) copies the
            // DTO's own PackageFK.
            row["PackageFK"] = Guid.Empty;
            row["TestTypeCode"] = dto.TestTypeCode;
            row["SubjectCode"] = dto.SubjectCode;
            row["StationCode"] = dto.StationCode;
            row["SheetCode"] = dto.SheetCode;
            row["ImageNumber"] = dto.ImageNumber;
            row["VariantCode"] = dto.VariantCode;
            row["Condition"] = dto.Condition;
            row["ProjectBatchID"] = dto.ProjectBatchID;
            row["DepartmentCode"] = dto.DepartmentCode;
            row["FileName"] = dto.FileName;
            row["AuditoriumCode"] = dto.AuditoriumCode;
            row["ExamDate"] = dto.ExamDate;
            row["CRC"] = dto.CRC;
            row["ResponsibleCode"] = dto.ResponsibleCode;
            row["ImagePaths"] = dto.ImagePaths;
            row["ProtocolCodes"] = dto.ProtocolCodes;
            // The row is added only after every column has been set. No lookup in this overload
            // can fail after the region check.
            BulkTable.Rows.Add(row);
        }
        
        /// <summary>
        /// A per-task mark row tied to a C-sheet. It has the same field layout as
        /// Collect(MarksDDto), which differs only in resolving SheetDUID through TryFindSheetDId.
        /// </summary>
        public void Collect(MarksCDto dto)
        {
            if(!ValidateFormat(dto)) return;
            var row = BulkTable.NewRow();
            row["DtoID"] = dto.DtoID;
            if (!Linker.VerifyRegionId(dto, dto.Region, AddToBroken))
            {
                return;
            }
            row["Region"] = dto.Region;
            // Protocol and mark fields are copied before the sheet lookup. If SheetCUID does not
            // resolve, they are discarded together with the row.
            row["ProtocolFile"] = dto.ProtocolFile;
            row["ProtocolCode"] = dto.ProtocolCode;
            row["ProtocolCRC"] = dto.ProtocolCRC;
            row["ThirdCheck"] = dto.ThirdCheck;
            row["RowNumber"] = dto.RowNumber;
            row["TaskNumber"] = dto.TaskNumber;
            row["MarkValue"] = dto.MarkValue;
            Guid sheetId;
            // SheetId holds the database id the linker resolved for the C-sheet UID, so this mark
            // row points at the sheet row rather than carrying the UID.
            if (!Linker.TryFindSheetCId(dto, dto.SheetCUID, AddToBroken, AddToExcluded, out sheetId))
            {
                return;
            }
            row["SheetId"] = sheetId;
            BulkTable.Rows.Add(row);
        }
        
        /// <summary>
        /// Final marks for a C-sheet carry only task number and mark value beside the region and
        /// sheet link. An unresolved SheetCUID drops the row.
        /// </summary>
        public void Collect(FinalMarksCDto dto)
        {
            if(!ValidateFormat(dto)) return;
            var row = BulkTable.NewRow();
            row["DtoID"] = dto.DtoID;
            if (!Linker.VerifyRegionId(dto, dto.Region, AddToBroken))
            {
                return;
            }
            row["Region"] = dto.Region;
            row["TaskNumber"] = dto.TaskNumber;
            row["MarkValue"] = dto.MarkValue;
            Guid sheetId;
            if (!Linker.TryFindSheetCId(dto, dto.SheetCUID, AddToBroken, AddToExcluded, out sheetId))
            {
                return;
            }
            row["SheetId"] = sheetId;
            BulkTable.Rows.Add(row);
        }
        
        /// <summary>
        /// A complect row optionally links to a C-sheet and a D-sheet. Each link is looked up only
        /// when its UID is non-empty, but a present UID that fails to resolve drops the whole
        /// complect.
        /// </summary>
        public void Collect(ComplectsDto dto)
        {
            if (!ValidateDuplicate(dto, () => Linker.TryAddComplect(dto.UID, dto.DtoID))) return;
            if (!ValidateFormat(dto)) return;
            var row = BulkTable.NewRow();
            row["DtoID"] = dto.DtoID;
            if (!Linker.VerifyRegionId(dto, dto.Region, AddToBroken))
            {
                return;
            }
            row["RegionCode"] = dto.Region;
            row["Region"] = dto.Region;
            // Skipping an empty SheetCUID leaves SheetCId unset instead of rejecting the complect.
            // Only a non-empty UID that cannot be resolved causes rejection.
            if (!string.IsNullOrEmpty(dto.SheetCUID))
            {
                Guid sheetCId;
                if (!Linker.TryFindSheetCId(dto, dto.SheetCUID, AddToBroken, AddToExcluded, out sheetCId))
                {
                    return;
                }

                row["SheetCId"] = sheetCId;
            }
            // The D-sheet link follows the same rule as the C-sheet link above, using
            // TryFindSheetDId.
            if (!string.IsNullOrEmpty(dto.SheetDUID))
            {
                Guid sheetDId;
                if (!Linker.TryFindSheetDId(dto, dto.SheetDUID, AddToBroken, AddToExcluded, out sheetDId))
                {
                    return;
                }

                row["SheetDId"] = sheetDId;
            }
            // Each barcode is written only when non-empty, so a null or empty barcode leaves its
            // column at the DataRow default rather than storing an empty string.
            if (!string.IsNullOrEmpty(dto.BarcodeAB)) row["BarcodeAB"] = dto.BarcodeAB;
            if (!string.IsNullOrEmpty(dto.BarcodeC))  row["BarcodeC"] = dto.BarcodeC;
            if (!string.IsNullOrEmpty(dto.BarcodeD))  row["BarcodeD"] = dto.BarcodeD;
            if (!string.IsNullOrEmpty(dto.BarcodeR))  row["BarcodeR"] = dto.BarcodeR;
            row["TestTypeCode"] = dto.TestTypeCode;
            row["SubjectCode"] = dto.SubjectCode;
            row["ZoneCode"] = dto.ZoneCode;
            row["VariantCode"] = dto.VariantCode;
            row["IsTom"] = dto.IsTom;
            row["DepartmentCode"] = dto.DepartmentCode;
            row["ExamDate"] = dto.ExamDate;
            row["StuffCode"] = dto.StuffCode;
            BulkTable.Rows.Add(row);
        }
        
        /// <summary>
        /// An answer row belongs to a human test found by HumanTestUID. Without that human test the
        /// answer is dropped.
        /// </summary>
        public void Collect(AnswersDto dto)
        {
            if(!ValidateFormat(dto)) return;
            var row = BulkTable.NewRow();
            row["DtoID"] = dto.DtoID;
            if (!Linker.VerifyRegionId(dto, dto.Region, AddToBroken))
            {
                return;
            }
            row["Region"] = dto.Region;
            Guid humanTestId;
            // HumanTestUID is required here. Unlike the optional links elsewhere, there is no
            // emptiness guard, so an empty UID still goes to the linker and the row depends on its
            // result.
            if (!Linker.TryFindHumanTestId(dto, dto.HumanTestUID, AddToBroken, AddToExcluded, out humanTestId))
            {
                return;
            }
            row["HumanTestId"] = humanTestId;
            // TaskTypeCode is cast to int, so the column stores its integer value.
            row["TaskTypeCode"] = (int)dto.TaskTypeCode;
            row["TaskNumber"] = dto.TaskNumber;
            row["AnswerValue"] = dto.AnswerValue;
            row["ReplaceValue"] = dto.ReplaceValue;
            row["CategoryValue"] = dto.CategoryValue;
            BulkTable.Rows.Add(row);
        }
        
        /// <summary>
        /// Appeals are registered by UID through TryAddAppeal. Every rejection after registration
        /// calls MarkAppealAsBroken with that same UID.
        /// </summary>
        public void Collect(AppealsDto dto)
        {
            if (!ValidateDuplicate(dto, () => Linker.TryAddAppeal(dto.UID, dto.DtoID))) return;
            if(!ValidateFormat(dto)) return;
            var row = BulkTable.NewRow();
            row["DtoID"] = dto.DtoID;
            if (!Linker.VerifyRegionId(dto, dto.Region, AddToBroken))
            {
                Linker.MarkAppealAsBroken(dto.UID);
                return;
            }
            row["Region"] = dto.Region;
            Guid humanTestId;
            // The appeal must resolve its human test. If it does not, the appeal UID is marked
            // broken and no row is added.
            if (!Linker.TryFindHumanTestId(dto, dto.HumanTestUID, AddToBroken, AddToExcluded, out humanTestId))
            {
                Linker.MarkAppealAsBroken(dto.UID);
                return;
            }
            row["HumanTestId"] = humanTestId;
            row["AppealType"] = dto.AppealType;
            row["DeclinedByCommittee"] = dto.DeclinedByCommittee;
            row["CreateTime"] = dto.CreateTime;
            row["UpdateTime"] = dto.UpdateTime;
            row["AppealCondition"] = dto.AppealCondition;
            row["AppealComment"] = dto.AppealComment;
            row["WorkStation"] = dto.WorkStation;
            BulkTable.Rows.Add(row);
        }
        
        /// <summary>
        /// A task line of an appeal, linked through TryFindAppealId by AppealUID, the UID that
        /// Collect(AppealsDto) registers and marks broken.
        /// </summary>
        public void Collect(AppealTasksDto dto)
        {
            if(!ValidateFormat(dto)) return;
            var row = BulkTable.NewRow();
            row["DtoID"] = dto.DtoID;
            if (!Linker.VerifyRegionId(dto, dto.Region, AddToBroken))
            {
                return;
            }
            row["Region"] = dto.Region;
            Guid appealId;
            if (!Linker.TryFindAppealId(dto, dto.AppealUID, AddToBroken, AddToExcluded, out appealId))
            {
                return;
            }
            row["AppealId"] = appealId;
            // TaskType is stored as its integer value, as TaskTypeCode is in the answers overload.
            row["TaskType"] = (int)dto.TaskType;
            row["TaskNumber"] = dto.TaskNumber;
            row["OldValue"] = dto.OldValue;
            row["NewValue"] = dto.NewValue;
            BulkTable.Rows.Add(row);
        }

        #endregion
        
        /// <summary>
        /// Human tests validate format first, then may swap their DtoID, and only then register
        /// through TryAddHumanTest. The duplicate registration therefore records the possibly
        /// substituted id.
        /// </summary>
        public void Collect(HumanTestsDto dto)
        {
            if(!ValidateFormat(dto)) return;
            Guid uid;
            // When a complect with the same UID is found, its id replaces the DtoID. Example: if
            // TryFindComplectId returns X for UID U, the row is written and registered under X
            // rather than the DTO's own id. No broken or excluded callback is passed, so a miss
            // keeps the original DtoID.
            if(Linker.TryFindComplectId(dto, dto.UID, out uid)) {
                dto.DtoID = uid;
            }
            if (!ValidateDuplicate(dto, () => Linker.TryAddHumanTest(dto.UID, dto.DtoID))) return;
            var row = BulkTable.NewRow();
            row["DtoID"] = dto.DtoID;
            if (!Linker.VerifyRegionId(dto, dto.Region, AddToBroken))
            {
                // After registration, a failed region check marks the human test UID broken, so
                // the linker holds both the registration and the broken mark for that UID.
                Linker.MarkHumanTestAsBroken(dto.UID);
                return;
            }
            row["Region"] = dto.Region;
            // Region and RegionCode carry the same value, as in the sheet and complect overloads.
            row["RegionCode"] = dto.Region;
            Guid participantId;
            // The participant link is mandatory. Failure marks the human test broken as well as
            // dropping the row.
            if(!Linker.TryFindParticipantId(dto, dto.ParticipantUID, AddToBroken, AddToExcluded, out participantId))
            {
                Linker.MarkHumanTestAsBroken(dto.UID);
                return;
            }
            row["ParticipantId"] = participantId;
            row["ExamDate"] = dto.ExamDate;
            row["SubjectCode"] = dto.SubjectCode;
            row["TestTypeCode"] = dto.TestTypeCode;
            row["StationCode"] = dto.StationCode;
            row["DepartmentCode"] = dto.DepartmentCode;
            row["AuditoriumCode"] = dto.AuditoriumCode;
            row["VariantCode"] = dto.VariantCode;
            row["ProcessCondition"] = dto.ProcessCondition;
            // PackageFK is always Guid.Empty for human tests, regardless of the DTO.
            row["PackageFK"] = Guid.Empty;
            row["LicenseCondition"] = dto.LicenseCondition;
            row["ReplicationCondition"] = dto.ReplicationCondition;
            row["FileName"] = dto.FileName;
            BulkTable.Rows.Add(row);
        }
        
        /// <summary>
        /// The marks row takes no DtoID from the DTO. Its DtoID column receives the resolved human
        /// test id, so each marks row is keyed by the human test it belongs to.
        /// </summary>
        public void Collect(MarksDto dto)
        {
            if(!ValidateFormat(dto)) return;
            var row = BulkTable.NewRow();
            // The region check runs before any id column is set. That is why DtoID is written
            // later here than in the other overloads.
            if (!Linker.VerifyRegionId(dto, dto.Region, AddToBroken))
            {
                return;
            }
            row["Region"] = dto.Region;
            Guid humanTestId;
            if (!Linker.TryFindHumanTestId(dto, dto.HumanTestUID, AddToBroken, AddToExcluded, out humanTestId))
            {
                return;
            }
            // Example: marks whose HumanTestUID resolves to id H are stored under DtoID H. Two
            // marks DTOs for the same human test would therefore produce two rows with the same
            // DtoID.
            row["DtoID"] = humanTestId;
            row["PrimaryMark"] = dto.PrimaryMark;
            row["PercentMark"] = dto.PercentMark;
            row["Mark5"] = dto.Mark5;
            row["PrimaryMarkB"] = dto.PrimaryMarkB;
            row["TestResultB"] = dto.TestResultB;
            row["PrimaryMarkC"] = dto.PrimaryMarkC;
            row["TestResultC"] = dto.TestResultC;
            row["PrimaryMarkD"] = dto.PrimaryMarkD;
            row["TestResultD"] = dto.TestResultD;
            row["Mark100"] = dto.Mark100;
            row["MarkX"] = dto.MarkX;
            row["Rating"] = dto.Rating;
            // The A-part columns are filled with constants, 0 and an empty string, and never from
            // the DTO.
            row["PrimaryMarkA"] = 0;
            row["TestResultA"] = string.Empty;
            BulkTable.Rows.Add(row);
        }
        
        /// <summary>
        /// A certificate print row linked to a participant and carrying personal and document
        /// fields copied as received.
        /// </summary>
        public void Collect(PrnfCertificatePrintMainDto dto)
        {
            if(!ValidateFormat(dto)) return;
            var row = BulkTable.NewRow();
            row["DtoID"] = dto.DtoID;
            if (!Linker.VerifyRegionId(dto, dto.Region, AddToBroken))
            {
                return;
            }
            row["Region"] = dto.Region;
            Guid participantId;
            if (!Linker.TryFindParticipantId(dto, dto.ParticipantUID, AddToBroken, AddToExcluded, out participantId))
            {
                
            }
            row["ParticipantId"] = participantId;
            row["LicenseNumber"] = dto.LicenseNumber;
            row["PrintTime"] = dto.PrintTime;
            row["Wave"] = dto.Wave;
            row["Sex"] = dto.Sex;
            row["Graduate"] = dto.Graduate;
            row["LicenseDouble"] = dto.LicenseDouble;
            row["Reserve1"] = dto.Reserve1;
            row["Reserve5"] = dto.Reserve5;
            // AreaCode and SchoolCode are nullable. Only a present value is written, so a missing
            // one leaves the column at its default.
            if (dto.AreaCode.HasValue) row["AreaCode"] = dto.AreaCode;
            if (dto.SchoolCode.HasValue) row["SchoolCode"] = dto.SchoolCode;
            row["Punkt"] = dto.Punkt;
            row["Surname"] = dto.Surname;
            row["Name"] = dto.Name;
            row["SecondName"] = dto.SecondName;
            row["DocumentNumber"] = dto.DocumentNumber;
            row["DocumentSeries"] = dto.DocumentSeries;
            BulkTable.Rows.Add(row);
        }

        /// <summary>
        /// Resolves IKeyCode from the container on every access. It is read only by
        /// Collect(CurrentRegionDto), for its Region.
        /// </summary>
        private static IKeyCode Key
        {
            get
            {
                return WinsdorContainer.GetContainer.Resolve<IKeyCode>();
            }
        }

        /// <summary>
        /// Resolved from the container on each read. Every CreateDate/UpdateDate pair below reads
        /// Now twice, once per column.
        /// </summary>
        protected static IDateTimeService DateTimeService
        {
            get
            {
                return WinsdorContainer.GetContainer.Resolve<IDateTimeService>();
            }
        }

        /// <summary>
        /// The current-region record is identified by region code rather than a UID. Registration,
        /// and the broken mark on a bad region, both use dto.Region.
        /// </summary>
        public void Collect(CurrentRegionDto dto)
        {
            // Only the presence of the app setting matters. When the key is missing, DtoID is
            // overwritten with Key.Region. When it is present, with any value, the DTO keeps its
            // own DtoID.
            if (ConfigurationManager.AppSettings["DataCollectManyRegionsInDb"] == null) 
                dto.DtoID = Key.Region;
            // TryAddCurrentRegion registers the region code together with the DtoID chosen just
            // above. Collect(GovernmentsDto) and Collect(CurrentRegionAddressDto) later call
            // TryFindCurrentRegionId with their own region codes.
            if (!ValidateDuplicate(dto, () => Linker.TryAddCurrentRegion(dto.Region, dto.DtoID))) return;
            if(!ValidateFormat(dto)) return;
            var row = BulkTable.NewRow();
            row["DtoID"] = dto.DtoID;
            if (!Linker.VerifyRegionId(dto, dto.Region, AddToBroken))
            {
                Linker.MarkCurrentRegionAsBroken(dto.Region);
                return;
            }
            row["Region"] = dto.Region;
            row["Name"] = dto.Name;
            row["VALNORENName"] = dto.VALNORENName;
            row["VALNORENLawAddress"] = dto.VALNORENLawAddress;
            row["VALNORENAddress"] = dto.VALNORENAddress;
            row["VALNORENProperty"] = dto.VALNORENProperty;
            row["RCOIDPosition"] = dto.RCOIDPosition;
            row["RCOIDFio"] = dto.RCOIDFio;
            row["VALNORENPhones"] = dto.VALNORENPhones;
            row["VALNORENFaxs"] = dto.VALNORENFaxs;
            row["RCOIEMails"] = dto.RCOIEMails;
            row["GEKDFio"] = dto.GEKDFio;
            row["GEKPhones"] = dto.GEKPhones;
            row["GEKFaxs"] = dto.GEKFaxs;
            row["GEKEMails"] = dto.GEKEMails;
            row["EGEWWW"] = dto.EGEWWW;
            // GEKAddress is the only field here written conditionally. An empty address leaves the
            // column at its default, while every other contact field is copied even when empty.
            if (!string.IsNullOrEmpty(dto.GEKAddress)) row["GEKAddress"] = dto.GEKAddress;
            BulkTable.Rows.Add(row);
        }
        
        /// <summary>
        /// Areas are registered by UID through TryAddArea. A bad region marks that UID broken with
        /// MarkAreaAsBroken before returning.
        /// </summary>
        public void Collect(AreasDto dto)
        {
            if (!ValidateDuplicate(dto, () => Linker.TryAddArea(dto.UID, dto.DtoID))) return;
            if(!ValidateFormat(dto)) return;
            var row = BulkTable.NewRow();
            row["DtoID"] = dto.DtoID;
            if (!Linker.VerifyRegionId(dto, dto.Region, AddToBroken))
            {
                Linker.MarkAreaAsBroken(dto.UID);
                return;
            }
            row["Region"] = dto.Region;
            // AreaCode is copied without any verification against a reference list, unlike the
            // region above.
            row["AreaCode"] = dto.AreaCode;
            // Text fields arrive HTML-encoded and are stored decoded, so "&amp;" becomes "&".
            // Phones, LawAddress, Address and ChargeFIO are stored as received.
            row["AreaName"] = HttpUtility.HtmlDecode(dto.AreaName);
            row["LawAddress"] = dto.LawAddress;
            row["Address"] = dto.Address;
            row["ChargeFIO"] = dto.ChargeFIO;
            row["Phones"] = dto.Phones;
            row["Mails"] = HttpUtility.HtmlDecode(dto.Mails);
            row["WWW"] = HttpUtility.HtmlDecode(dto.WWW);
            BulkTable.Rows.Add(row);
        }
        
        /// <summary>
        /// Expert rows pass a chain of checks: region, document type, then optional school,
        /// education type, education kind and government. Each failure marks the expert UID broken
        /// and discards the row.
        /// </summary>
        public void Collect(ExpertsDto dto)
        {
            if (!ValidateDuplicate(dto, () => Linker.TryAddExpert(dto.UID, dto.DtoID))) return;
            if(!ValidateFormat(dto)) return;
            var row = BulkTable.NewRow();
            row["DtoID"] = dto.DtoID;
            if (!Linker.VerifyRegionId(dto, dto.Region, AddToBroken))
            {
                Linker.MarkExpertAsBroken(dto.UID);
                return;
            }
            row["Region"] = dto.Region;
            row["ExpertCode"] = dto.ExpertCode;
            row["Surname"] = dto.Surname;
            row["Name"] = dto.Name;
            row["SecondName"] = dto.SecondName;
            row["DocumentSeries"] = dto.DocumentSeries;
            row["DocumentNumber"] = dto.DocumentNumber;
            // DocumentTypeCode is required and always verified. The optional fields further down
            // are verified only when they carry a value.
            if (!Linker.VerifyDocumentTypeId(dto, dto.DocumentTypeCode, AddToBroken))
            {
                Linker.MarkExpertAsBroken(dto.UID);
                return;
            }
            row["DocumentTypeCode"] = dto.DocumentTypeCode;
            row["Seniority"] = dto.Seniority;
            row["PrecedingYear"] = dto.PrecedingYear;
            row["BirthYear"] = dto.BirthYear;
            row["ThirdVerifyAcc"] = dto.ThirdVerifyAcc;
            row["InConflictCommission"] = dto.InConflictCommission;
            // Sex is nullable. A missing value leaves the column unset rather than writing a
            // default.
            if (dto.Sex.HasValue) row["Sex"] = dto.Sex;
            row["Qualification"] = dto.Qualification;
            row["NotSchoolJob"] = dto.NotSchoolJob;
            row["Position"] = dto.Position;
            // The school link is optional. It is looked up only for a non-empty SchoolUID, but an
            // unresolved one rejects the whole expert.
            if (!string.IsNullOrEmpty(dto.SchoolUID))
            {
                Guid schoolId;
                if (!Linker.TryFindSchoolId(dto, dto.SchoolUID, AddToBroken, AddToExcluded, out schoolId))
                {
                    Linker.MarkExpertAsBroken(dto.UID);
                    return;
                }
                row["School"] = schoolId;
            }
            // EducationType is checked only when present. A value that fails verification marks
            // the expert broken.
            if (dto.EducationType.HasValue)
            {
                if (!Linker.VerifyEducationTypeId(dto, dto.EducationType.Value, AddToBroken))
                {
                    Linker.MarkExpertAsBroken(dto.UID);
                    return;
                }
                row["EducationType"] = dto.EducationType;
            }
            // EducationKind is handled the same way: checked only when present, and a rejected
            // value discards the expert.
            if (dto.EducationKind.HasValue)
            {
                if (!Linker.VerifyEducationTypeId(dto, dto.EducationKind.Value, AddToBroken))
                {
                    Linker.MarkExpertAsBroken(dto.UID);
                    return;
                }
                row["EducationKind"] = dto.EducationKind;
            }
            // The government link is optional, like the school link: skipped when empty, fatal to
            // the row when present but unresolved.
            if (!string.IsNullOrEmpty(dto.GovernmentUID))
            {
                Guid governmentId;
                if (!Linker.TryFindGovernmentId(dto, dto.GovernmentUID, AddToBroken, AddToExcluded, out governmentId))
                {
                    Linker.MarkExpertAsBroken(dto.UID);
                    return;
                }
                row["Government"] = governmentId;
            }
            // CreateDate and UpdateDate come from the container's date-time service, not from the
            // DTO, so they reflect collection time.
            row["CreateDate"] = DateTimeService.Now;
            row["UpdateDate"] = DateTimeService.Now;
            BulkTable.Rows.Add(row);
        }
        
        /// <summary>
        /// A government first resolves its current-region id from dto.Region and only then verifies
        /// the region code. Either failure marks the government UID broken.
        /// </summary>
        public void Collect(GovernmentsDto dto)
        {
            if (!ValidateDuplicate(dto, () => Linker.TryAddGovernment(dto.UID, dto.DtoID))) return;
            if(!ValidateFormat(dto)) return;
            var row = BulkTable.NewRow();
            row["DtoID"] = dto.DtoID;
            Guid currentRegionId;
            // TryFindCurrentRegionId is keyed by the region code, the same key
            // Collect(CurrentRegionDto) registers.
            if (!Linker.TryFindCurrentRegionId(dto, dto.Region, AddToBroken, AddToExcluded, out currentRegionId))
            {
                Linker.MarkGovernmentAsBroken(dto.UID);
                return;
            }
            row["CurrentRegion"] = currentRegionId;
            if (!Linker.VerifyRegionId(dto, dto.Region, AddToBroken))
            {
                Linker.MarkGovernmentAsBroken(dto.UID);
                return;
            }
            row["Region"] = dto.Region;
            row["GovernmentCode"] = dto.GovernmentCode;
            // Name and both addresses are HTML-decoded. GovernmentCode is copied as received.
            row["GovernmentName"] = HttpUtility.HtmlDecode(dto.GovernmentName);
            row["LawAddress"] = HttpUtility.HtmlDecode(dto.LawAddress);
            row["Address"] = HttpUtility.HtmlDecode(dto.Address);
            // Columns the DTO does not carry get fixed defaults: empty strings for the contact and
            // specialist fields and 0 for GType.
            row["ChargeFIO"] = "";
            row["Phones"] = "";
            row["Mails"] = "";
            row["ChargePosition"] = "";
            row["Faxes"] = "";
            row["GType"] = 0;
            row["SpecialistFIO"] = "";
            row["SpecialistPhones"] = "";
            row["CreateDate"] = DateTimeService.Now;
            row["UpdateDate"] = DateTimeService.Now;
            BulkTable.Rows.Add(row);
        }
        
        /// <summary>
        /// A participant must resolve its registration school and pass document type, study,
        /// category and citizenship checks. Every failure marks the participant UID broken and
        /// drops the row.
        /// </summary>
        public void Collect(ParticipantsDto dto)
        {
            if (!ValidateDuplicate(dto, () => Linker.TryAddParticipant(dto.UID, dto.DtoID))) return;
            if(!ValidateFormat(dto)) return;
            var row = BulkTable.NewRow();
            row["DtoID"] = dto.DtoID;
            if (!Linker.VerifyRegionId(dto, dto.Region, AddToBroken))
            {
                Linker.MarkParticipantAsBroken(dto.UID);
                return;
            }
            row["Region"] = dto.Region;
            Guid schoolRegistrationId;
            // SchoolRegistrationUID is mandatory and has no emptiness guard, so the row depends
            // entirely on the linker resolving it.
            if (!Linker.TryFindSchoolId(dto, dto.SchoolRegistrationUID, AddToBroken, AddToExcluded, out schoolRegistrationId))
            {
                Linker.MarkParticipantAsBroken(dto.UID);
                return;
            }
            row["SchoolRegistration"] = schoolRegistrationId;
            // The outgoing school is optional and never rejects the participant. The nullable
            // value is turned into a string for the lookup, and an unresolved school just leaves
            // SchoolOutcoming unset.
            if (dto.SchoolOutcoming != null)
            {
                Guid schoolOutcomingId;
                if (Linker.TryFindSchoolId(dto, dto.SchoolOutcoming.Value.ToString(), AddToBroken, AddToExcluded, out schoolOutcomingId))
                {
                    row["SchoolOutcoming"] = schoolOutcomingId;
                }
            }
            row["ParticipantCode"] = dto.ParticipantCode;
            row["Name"] = dto.Name;
            row["Surname"] = dto.Surname;
            row["SecondName"] = dto.SecondName;
            if (!Linker.VerifyDocumentTypeId(dto, dto.DocumentTypeCode, AddToBroken))
            {
                Linker.MarkParticipantAsBroken(dto.UID);
                return;
            }
            row["DocumentTypeCode"] = dto.DocumentTypeCode;
            row["DocumentSeries"] = dto.DocumentSeries;
            row["DocumentNumber"] = dto.DocumentNumber;
            row["BirthDay"] = dto.BirthDay;
            // Sex and LimitPotencial are stored as integer values through explicit casts.
            row["Sex"] = (int)dto.Sex;
            row["PClass"] = dto.PClass;
            row["LimitPotencial"] = (int)dto.LimitPotencial;
            if (!Linker.VerifyStudyId(dto, dto.Study, AddToBroken))
            {
                Linker.MarkParticipantAsBroken(dto.UID);
                return;
            }
            row["Study"] = dto.Study;
            if (!Linker.VerifyParticipantCategoryId(dto, dto.ParticipantCategory, AddToBroken))
            {
                Linker.MarkParticipantAsBroken(dto.UID);
                return;
            }
            row["ParticipantCategory"] = dto.ParticipantCategory;
            // Gia and GiaAccept are filled from the DTO's integer forms GiaInt and GiaAcceptInt.
            row["Gia"] = dto.GiaInt;
            row["GiaAccept"] = dto.GiaAcceptInt;
            // FinishRegion is optional and lenient. A region that fails verification is left out,
            // but the participant is still collected.
            if (dto.FinishRegion!= null)
            {
                if (Linker.VerifyRegionId(dto, dto.FinishRegion.Value, AddToBroken))
                {
                    row["FinishRegion"] = dto.FinishRegion;
                }
            }
            // Citizenship is the last mandatory check. Failing it discards a row that already has
            // every other column filled.
            if (!Linker.VerifyCitizenshipId(dto, dto.Citizenship, AddToBroken))
            {
                Linker.MarkParticipantAsBroken(dto.UID);
                return;
            }
            row["Citizenship"] = dto.Citizenship;
            row["CreateDate"] = DateTimeService.Now;
            row["UpdateDate"] = DateTimeService.Now;
            BulkTable.Rows.Add(row);
        }
        
        /// <summary>
        /// Participant exams are keyed by (ParticipantUID, Exam). Example: one participant UID with
        /// exams 5 and 7 gives two distinct keys, while the same pair arriving twice is a
        /// duplicate.
        /// </summary>
        public void Collect(ParticipantsExamsDto dto)
        {
            var key = new GuidIntKey(dto.ParticipantUID, dto.Exam);
            if (!ValidateDuplicate(dto, () => Linker.TryAddParticipantExam(key, dto.DtoID))) return;
            if(!ValidateFormat(dto)) return;
            var row = BulkTable.NewRow();
            row["DtoID"] = dto.DtoID;
            if (!Linker.VerifyRegionId(dto, dto.Region, AddToBroken))
            {
                // The same composite key used for registration is the one marked broken.
                Linker.MarkParticipantExamAsBroken(key);
                return;
            }
            row["Region"] = dto.Region;
            Guid participantId;
            if (!Linker.TryFindParticipantId(dto, dto.ParticipantUID, AddToBroken, AddToExcluded, out participantId))
            {
                Linker.MarkParticipantExamAsBroken(key);
                return;
            }
            row["Participant"] = participantId;
            // The exam code is verified after the participant link. A bad code still marks the
            // participant exam broken.
            if (!Linker.VerifyExam(dto, dto.Exam, AddToBroken))
            {
                Linker.MarkParticipantExamAsBroken(key);
                return;
            }
            row["Exam"] = dto.Exam;
            row["CreateDate"] = DateTimeService.Now;
            row["UpdateDate"] = DateTimeService.Now;
            BulkTable.Rows.Add(row);
        }
        
        /// <summary>
        /// Participant exams on a station are keyed by (StationUID, ParticipantUID, Exam). The row
        /// resolves both the participant exam and the station exam it joins.
        /// </summary>
        public void Collect(ParticipantsExamsOnStationDto dto)
        {
            var key = new GuidGuidIntKey(dto.StationUID, dto.ParticipantUID, dto.Exam);
            if (!ValidateDuplicate(dto, () => Linker.TryAddParticipantExamsOnStation(key, dto.DtoID))) return;
            if(!ValidateFormat(dto)) return;
            var row = BulkTable.NewRow();
            row["DtoID"] = dto.DtoID;
            if (!Linker.VerifyRegionId(dto, dto.Region, AddToBroken))
            {
                Linker.MarkParticipantExamsOnStationAsBroken(key);
                return;
            }
            row["Region"] = dto.Region;
            // The exam is verified before either composite lookup, because both lookup keys
            // include dto.Exam.
            if (!Linker.VerifyExam(dto, dto.Exam, AddToBroken))
            {
                Linker.MarkParticipantExamsOnStationAsBroken(key);
                return;
            }
            row["Exam"] = dto.Exam;
            // (ParticipantUID, Exam) has the same shape as the key Collect(ParticipantsExamsDto)
            // registers through TryAddParticipantExam.
            var participantExamKey = new GuidIntKey(dto.ParticipantUID, dto.Exam);
            Guid participantExams;
            if (!Linker.TryFindParticipantExamId(dto, participantExamKey, AddToBroken, AddToExcluded, out participantExams))
            {
                Linker.MarkParticipantExamsOnStationAsBroken(key);
                return;
            }
            row["ParticipantsExams"] = participantExams;
            // (StationUID, Exam) has the same shape as the key Collect(StationsExamsDto) registers
            // through TryAddStationExam.
            var stationExamKey = new GuidIntKey(dto.StationUID, dto.Exam);
            Guid stationExams;
            if (!Linker.TryFindStationExamId(dto, stationExamKey, AddToBroken, AddToExcluded, out stationExams))
            {
                Linker.MarkParticipantExamsOnStationAsBroken(key);
                return;
            }
            row["StationsExams"] = stationExams;
            row["CreateDate"] = DateTimeService.Now;
            row["UpdateDate"] = DateTimeService.Now;
            BulkTable.Rows.Add(row);
        }
        
        /// <summary>
        /// Properties are keyed by participant UID and the integer value of dto.Property, so a
        /// participant holds at most one row per property kind under that key.
        /// </summary>
        public void Collect(ParticipantPropertiesDto dto)
        {
            var key = new GuidIntKey(dto.ParticipantUID, (int)dto.Property);
            if (!ValidateDuplicate(dto, () => Linker.TryAddParticipantProperty(key, dto.DtoID))) return;
            if(!ValidateFormat(dto)) return;
            var row = BulkTable.NewRow();
            row["DtoID"] = dto.DtoID;
            if (!Linker.VerifyRegionId(dto, dto.Region, AddToBroken))
            {
                Linker.MarkParticipantPropertyAsBroken(key);
                return;
            }
            row["Region"] = dto.Region;
            Guid participantId;
            // The participant must resolve. Failure marks the property key broken, not the
            // participant.
            if (!Linker.TryFindParticipantId(dto, dto.ParticipantUID, AddToBroken, AddToExcluded, out participantId))
            {
                Linker.MarkParticipantPropertyAsBroken(key);
                return;
            }
            row["Participant"] = participantId;
            // The key uses dto.Property, while the stored column takes dto.PropertyProperty.
            row["PropertyProperty"] = dto.PropertyProperty;
            row["PValue"] = dto.PValue;
            BulkTable.Rows.Add(row);
        }
        
        /// <summary>
        /// A school needs its government and area resolved and its kind, property, town type and
        /// township verified. Any failure marks the school UID broken.
        /// </summary>
        public void Collect(SchoolsDto dto)
        {
            if (!ValidateDuplicate(dto, () => Linker.TryAddSchool(dto.UID, dto.DtoID))) return;
            if(!ValidateFormat(dto)) return;
            var row = BulkTable.NewRow();
            row["DtoID"] = dto.DtoID;
            if (!Linker.VerifyRegionId(dto, dto.Region, AddToBroken))
            {
                Linker.MarkSchoolAsBroken(dto.UID);
                return;
            }
            row["Region"] = dto.Region;
            Guid governmentId;
            // Government and area are both mandatory here, without the emptiness guards used in
            // the expert and station overloads.
            if (!Linker.TryFindGovernmentId(dto, dto.GovernmentUID, AddToBroken, AddToExcluded, out governmentId))
            {
                Linker.MarkSchoolAsBroken(dto.UID);
                return;
            }
            row["Government"] = governmentId;
            Guid areaId;
            if (!Linker.TryFindAreaId(dto, dto.AreaUID, AddToBroken, AddToExcluded, out areaId))
            {
                Linker.MarkSchoolAsBroken(dto.UID);
                return;
            }
            row["Area"] = areaId;
            row["SchoolCode"] = dto.SchoolCode;
            // Only name, addresses and short name are HTML-decoded. Contact, head and licence
            // fields further down are stored as received.
            row["SchoolName"] = HttpUtility.HtmlDecode(dto.SchoolName);
            if (!Linker.VerifySchoolKindId(dto, dto.SchoolKind, AddToBroken))
            {
                Linker.MarkSchoolAsBroken(dto.UID);
                return;
            }
            row["SchoolKind"] = dto.SchoolKind;
            if (!Linker.VerifySchoolPropertyId(dto, dto.SchoolProperty, AddToBroken))
            {
                Linker.MarkSchoolAsBroken(dto.UID);
                return;
            }
            row["SchoolProperty"] = dto.SchoolProperty;
            if (!Linker.VerifyTownTypeId(dto, dto.TownType, AddToBroken))
            {
                Linker.MarkSchoolAsBroken(dto.UID);
                return;
            }
            row["TownType"] = dto.TownType;
            row["IsTOM"] = dto.IsTOM;
            row["LawAddress"] = HttpUtility.HtmlDecode(dto.LawAddress);
            row["Address"] = HttpUtility.HtmlDecode(dto.Address);
            row["ShortName"] = HttpUtility.HtmlDecode(dto.ShortName);
            // The township check runs after most text columns are filled. A failure still discards
            // everything, since the row is not yet in the table.
            if (!Linker.VerifyTownshipId(dto, dto.Township, AddToBroken))
            {
                Linker.MarkSchoolAsBroken(dto.UID);
                return;
            }
            row["Township"] = dto.Township;
            row["DPosition"] = dto.DPosition;
            row["FIO"] = dto.FIO;
            row["Phones"] = dto.Phones;
            row["Mails"] = dto.Mails;
            row["People11"] = dto.People11;
            row["People9"] = dto.People9;
            row["ChargeFIO"] = dto.ChargeFIO;
            row["WWW"] = dto.WWW;
            row["LicNum"] = dto.LicNum;
            row["LicRegNo"] = dto.LicRegNo;
            row["LicIssueDate"] = dto.LicIssueDate;
            row["LicFinishingDate"] = dto.LicFinishingDate;
            row["AccCertNum"] = dto.AccCertNum;
            row["AccCertRegNo"] = dto.AccCertRegNo;
            row["AccCertIssueDate"] = dto.AccCertIssueDate;
            row["AccCertFinishingDate"] = dto.AccCertFinishingDate;
            row["IsVirtualSchool"] = dto.IsVirtualSchool;
            // Timestamps are written between DTO fields here. The order of column assignments has
            // no effect because the row is added as a whole.
            row["CreateDate"] = DateTimeService.Now;
            row["UpdateDate"] = DateTimeService.Now;
            row["ChargePhones"] = dto.ChargePhones;
            row["ChargeMails"] = dto.ChargeMails;
            BulkTable.Rows.Add(row);
        }
        
        /// <summary>
        /// A station must resolve its area and government. School, address and test-centre links
        /// are optional, but each one that is given must resolve or the station UID is marked
        /// broken.
        /// </summary>
        public void Collect(StationsDto dto)
        {
            if (!ValidateDuplicate(dto, () => Linker.TryAddStation(dto.UID, dto.DtoID))) return;
            if(!ValidateFormat(dto)) return;
            var row = BulkTable.NewRow();
            row["DtoID"] = dto.DtoID;
            if (!Linker.VerifyRegionId(dto, dto.Region, AddToBroken))
            {
                Linker.MarkStationAsBroken(dto.UID);
                return;
            }
            row["Region"] = dto.Region;
            Guid areaId;
            if (!Linker.TryFindAreaId(dto, dto.AreaUID, AddToBroken, AddToExcluded, out areaId))
            {
                Linker.MarkStationAsBroken(dto.UID);
                return;
            }
            row["Area"] = areaId;
            Guid governmentId;
            if (!Linker.TryFindGovernmentId(dto, dto.GovernmentUID, AddToBroken, AddToExcluded, out governmentId))
            {
                Linker.MarkStationAsBroken(dto.UID);
                return;
            }
            row["Government"] = governmentId;
            // The optional links follow one rule: an empty UID skips the lookup, while a non-empty
            // UID that does not resolve rejects the station.
            if (!string.IsNullOrEmpty(dto.SchoolUID))
            {
                Guid schoolId;
                if (!Linker.TryFindSchoolId(dto, dto.SchoolUID, AddToBroken, AddToExcluded, out schoolId))
                {
                    Linker.MarkStationAsBroken(dto.UID);
                    return;
                }
                row["School"] = schoolId;
            }
            if (!string.IsNullOrEmpty(dto.AddressUID))
            {
                Guid addressId;
                if (!Linker.TryFindAddressId(dto, dto.AddressUID, AddToBroken, AddToExcluded, out addressId))
                {
                    Linker.MarkStationAsBroken(dto.UID);
                    return;
                }
                row["Address"] = addressId;
            }
            // The test-centre id comes from TryFindPCenteId, matched against the UIDs
            // Collect(PCentersDto) registers through TryAddPcenter.
            if (!string.IsNullOrEmpty(dto.PCenterUID))
            {
                Guid pCenterId;
                if (!Linker.TryFindPCenteId(dto, dto.PCenterUID, AddToBroken, AddToExcluded, out pCenterId))
                {
                    Linker.MarkStationAsBroken(dto.UID);
                    return;
                }
                row["PCenter"] = pCenterId;
            }
            row["StationCode"] = dto.StationCode;
            // Name and address are HTML-decoded. Phones and mails are copied as received.
            row["StationName"] = HttpUtility.HtmlDecode(dto.StationName);
            row["StationAddress"] = HttpUtility.HtmlDecode(dto.StationAddress);
            row["sVolume"] = dto.sVolume;
            row["AuditoriumsCountNeeded"] = dto.AuditoriumsCountNeeded;
            row["IsTOM"] = dto.IsTOM;
            row["Mails"] = dto.Mails;
            row["ExamForm"] = dto.ExamForm;
            row["VideoControl"] = dto.VideoControl;
            row["Phones"] = dto.Phones;
            row["StationFlags"] = dto.StationFlags;
            // TimeZoneId is nullable and is written only when it has a value.
            if(dto.TimeZoneId.HasValue) row["TimeZoneId"] = dto.TimeZoneId;
           
            row["CreateDate"] = DateTimeService.Now;
            row["UpdateDate"] = DateTimeService.Now;
            BulkTable.Rows.Add(row);
        }
        
        /// <summary>
        /// Station exams are keyed by (StationUID, Exam), the key shape that later station-exam
        /// lookups build.
        /// </summary>
        public void Collect(StationsExamsDto dto)
        {
            var key = new GuidIntKey(dto.StationUID, dto.Exam);
            if (!ValidateDuplicate(dto, () => Linker.TryAddStationExam(key, dto.DtoID))) return;
            if(!ValidateFormat(dto)) return;
            var row = BulkTable.NewRow();
            row["DtoID"] = dto.DtoID;
            if (!Linker.VerifyRegionId(dto, dto.Region, AddToBroken))
            {
                Linker.MarkStationExamAsBroken(key);
                return;
            }
            row["Region"] = dto.Region;
            Guid stationId;
            // The station must resolve by UID, and the exam code must verify. Both failures mark
            // the composite station-exam key broken.
            if (!Linker.TryFindStationId(dto, dto.StationUID, AddToBroken, AddToExcluded, out stationId))
            {
                Linker.MarkStationExamAsBroken(key);
                return;
            }
            row["Station"] = stationId;
            if (!Linker.VerifyExam(dto, dto.Exam, AddToBroken))
            {
                Linker.MarkStationExamAsBroken(key);
                return;
            }
            row["Exam"] = dto.Exam;
            // PlacesCount is nullable and is written only when set.
            if (dto.PlacesCount != null) row["PlacesCount"] = dto.PlacesCount;
            row["IsAutoAppoint"] = dto.IsAutoAppoint;
            row["LockOnStation"] = dto.LockOnStation;
            row["CreateDate"] = DateTimeService.Now;
            row["UpdateDate"] = DateTimeService.Now;
            BulkTable.Rows.Add(row);
        }
        
        /// <summary>
        /// DATS border rows register no key. An optional scaling group is looked up only when its
        /// UID is non-empty.
        /// </summary>
        public void Collect(DatsBordersDto dto)
        {
            if(!ValidateFormat(dto)) return;
            var row = BulkTable.NewRow();
            row["DtoID"] = dto.DtoID;
            if (!Linker.VerifyRegionId(dto, dto.Region, AddToBroken))
            {
                return;
            }
            row["Region"] = dto.Region;
            if (!string.IsNullOrEmpty(dto.ScalingGroupUID))
            {
                Guid scalingGroupId;
                // Although the group is optional, a non-empty UID that does not resolve drops the
                // border row.
                if (!Linker.TryFindDatsGroupId(dto, dto.ScalingGroupUID, AddToBroken, AddToExcluded, out scalingGroupId))
                {
                    
                    return;
                }
                row["ScalingGroupID"] = scalingGroupId;
            }
            row["SubjectCode"] = dto.SubjectCode;
            row["PrimaryMark"] = dto.PrimaryMark;
            row["ScaleMark"] = dto.ScaleMark;
            BulkTable.Rows.Add(row);
        }
        
        /// <summary>
        /// DATS groups are registered by UID, the UID later matched by TryFindDatsGroupId in the
        /// border overload. GroupName is HTML-decoded.
        /// </summary>
        public void Collect(DatsGroupsDto dto)
        {
            if (!ValidateDuplicate(dto, () => Linker.TryAddDatsGroup(dto.UID, dto.DtoID))) return;
            if(!ValidateFormat(dto)) return;
            var row = BulkTable.NewRow();
            row["DtoID"] = dto.DtoID;
            if (!Linker.VerifyRegionId(dto, dto.Region, AddToBroken))
            {
                Linker.MarkDatsGroupAsBroken(dto.UID);
                return;
            }
            row["Region"] = dto.Region;
            row["GroupTypeCode"] = dto.GroupTypeCode;
            row["GroupName"] = HttpUtility.HtmlDecode(dto.GroupName);
            row["TestTypeCode"] = dto.TestTypeCode;
            row["SubjectCode"] = dto.SubjectCode;
            row["ScaleMarkMinimum"] = dto.ScaleMarkMinimum;
            row["GroupMarkMinimum"] = dto.GroupMarkMinimum;
            BulkTable.Rows.Add(row);
        }
        
        /// <summary>
        /// Auditoriums are keyed by (StationUID, UID), so the same auditorium UID under two
        /// different stations makes two separate records.
        /// </summary>
        public void Collect(AuditoriumsDto dto)
        {
            var key = new GuidGuidKey(dto.StationUID, dto.UID);
            if (!ValidateDuplicate(dto, () => Linker.TryAddAuditorium(key, dto.DtoID))) return;
            if(!ValidateFormat(dto)) return;
            var row = BulkTable.NewRow();
            row["DtoID"] = dto.DtoID;
            if (!Linker.VerifyRegionId(dto, dto.Region, AddToBroken))
            {
                Linker.MarkAuditoriumAsBroken(key);
                return;
            }
            row["Region"] = dto.Region;
            Guid stationId;
            if (!Linker.TryFindStationId(dto, dto.StationUID, AddToBroken, AddToExcluded, out stationId))
            {
                Linker.MarkAuditoriumAsBroken(key);
                return;
            }
            // Station is stored as the resolved station id. The auditorium's composite key keeps
            // the station UID for later lookups.
            row["Station"] = stationId;
            row["AuditoriumCode"] = dto.AuditoriumCode;
            row["AuditoriumName"] = HttpUtility.HtmlDecode(dto.AuditoriumName);
            row["RowsCount"] = dto.RowsCount;
            row["ColsCount"] = dto.ColsCount;
            // Several columns take converted DTO forms, namely the Property and Int variants,
            // rather than the raw DTO fields.
            row["OrganizerOrder"] = dto.OrganizerOrderProperty;
            row["LimitPotencial"] = dto.LimitPotencialProperty;
            row["ExamForm"] = dto.ExamFormInt;
            row["VideoControl"] = dto.VideoControl;
            row["IsLab"] = dto.IsLab;
            row["CreateDate"] = DateTimeService.Now;
            row["UpdateDate"] = DateTimeService.Now;
            BulkTable.Rows.Add(row);
        }
        
        /// <summary>
        /// Places are keyed by (StationUID, AuditoriumUID, UID), which nests a place inside its
        /// station-scoped auditorium.
        /// </summary>
        public void Collect(PlacesDto dto)
        {
            var key = new GuidGuidGuidKey(dto.StationUID, dto.AuditoriumUID, dto.UID);
            if (!ValidateDuplicate(dto, () => Linker.TryAddPlace(key, dto.DtoID))) return;
            if(!ValidateFormat(dto)) return;
            var row = BulkTable.NewRow();
            row["DtoID"] = dto.DtoID;
            if (!Linker.VerifyRegionId(dto, dto.Region, AddToBroken))
            {
                Linker.MarkPlaceAsBroken(key);
                return;
            }
            row["Region"] = dto.Region;
            // (StationUID, AuditoriumUID) matches the key Collect(AuditoriumsDto) registers as
            // (StationUID, UID).
            var auditoriumKey = new GuidGuidKey(dto.StationUID, dto.AuditoriumUID);
            Guid auditoriumId;
            if (!Linker.TryFindAuditoriumId(dto, auditoriumKey, AddToBroken, AddToExcluded, out auditoriumId))
            {
                Linker.MarkPlaceAsBroken(key);
                return;
            }
            row["AuditoriumId"] = auditoriumId;
            row["Row"] = dto.Row;
            row["Col"] = dto.Col;
            row["IsBad"] = dto.IsBad;
            // PlaceType stores the DTO's serialized form, PlaceTypeSerialize.
            row["PlaceType"] = dto.PlaceTypeSerialize;
            BulkTable.Rows.Add(row);
        }
        
        /// <summary>
        /// Seating assignments register no key and mark nothing broken. They resolve five ids in
        /// turn, and the first failed lookup drops the row.
        /// </summary>
        public void Collect(ParticipantsExamPlacesOnStationDto dto)
        {
            if(!ValidateFormat(dto)) return;
            var row = BulkTable.NewRow();
            row["DtoID"] = dto.DtoID;
            if (!Linker.VerifyRegionId(dto, dto.Region, AddToBroken))
            {
                return;
            }
            row["Region"] = dto.Region;
            // Uses the same (StationUID, ParticipantUID, Exam) shape that
            // Collect(ParticipantsExamsOnStationDto) registers.
            var participantExamOnStationKey = new GuidGuidIntKey(dto.StationUID, dto.ParticipantUID, dto.Exam);
            Guid participantExamOnStationId;
            if (!Linker.TryFindParticipantExamsOnStationId(dto, participantExamOnStationKey, AddToBroken, AddToExcluded, out participantExamOnStationId))
            {
                return;
            }
            row["ParticipantExamOnStationId"] = participantExamOnStationId;
            var stationExamKey = new GuidIntKey(dto.StationUID, dto.Exam);
            Guid stationExamId;
            if (!Linker.TryFindStationExamId(dto, stationExamKey, AddToBroken, AddToExcluded, out stationExamId))
            {
                return;
            }
            row["StationExamId"] = stationExamId;
            // (StationUID, AuditoriumUID, Exam) matches the key registered by
            // Collect(StationExamAuditoryDto).
            var stationExamAuditoryKey = new GuidGuidIntKey(dto.StationUID, dto.AuditoriumUID, dto.Exam);
            Guid stationExamAuditoryId;
            if (!Linker.TryFindStationExamAuditoryId(dto, stationExamAuditoryKey, AddToBroken, AddToExcluded, out stationExamAuditoryId))
            {
                return;
            }
            row["StationExamAuditoryId"] = stationExamAuditoryId;
            // The place key (StationUID, AuditoriumUID, PlaceUID) mirrors the registration in
            // Collect(PlacesDto).
            var placeKey = new GuidGuidGuidKey(dto.StationUID, dto.AuditoriumUID, dto.PlaceUID);
            Guid placeId;
            if (!Linker.TryFindPlaceId(dto, placeKey, AddToBroken, AddToExcluded, out placeId))
            {
                return;
            }
            row["PlaceId"] = placeId;
            // The auditorium is resolved separately even though the place key already contains it,
            // because the row stores AuditoriumId as its own column.
            var auditoriumKey = new GuidGuidKey(dto.StationUID, dto.AuditoriumUID);
            Guid auditoriumId;
            if (!Linker.TryFindAuditoriumId(dto, auditoriumKey, AddToBroken, AddToExcluded, out auditoriumId))
            {
                return;
            }
            row["AuditoriumId"] = auditoriumId;
            row["IsManual"] = dto.IsManual;
            BulkTable.Rows.Add(row);
        }
        
        /// <summary>
        /// An expert-to-exam link with no registration of its own. The expert must resolve and the
        /// exam code must verify, or the row is dropped.
        /// </summary>
        public void Collect(ExpertsExamsDto dto)
        {
            if(!ValidateFormat(dto)) return;
            var row = BulkTable.NewRow();
            row["DtoID"] = dto.DtoID;
            if (!Linker.VerifyRegionId(dto, dto.Region, AddToBroken))
            {
                return;
            }
            row["Region"] = dto.Region;
            Guid expertId;
            if (!Linker.TryFindExpertId(dto, dto.ExpertUID, AddToBroken, AddToExcluded, out expertId))
            {
                return;
            }
            row["Expert"] = expertId;
            if (!Linker.VerifyExam(dto, dto.Exam, AddToBroken))
            {
                return;
            }
            row["Exam"] = dto.Exam;
            row["CreateDate"] = DateTimeService.Now;
            row["UpdateDate"] = DateTimeService.Now;
            BulkTable.Rows.Add(row);
        }
        
        /// <summary>
        /// Keyed by (StationUID, AuditoriumUID, Exam). It resolves the station exam, the station
        /// and the auditorium, and each unresolved one drops the row.
        /// </summary>
        public void Collect(StationExamAuditoryDto dto)
        {
            var key = new GuidGuidIntKey(dto.StationUID, dto.AuditoriumUID, dto.Exam);
            if (!ValidateDuplicate(dto, () => Linker.TryAddStationExamAuditory(key, dto.DtoID))) return;
            if(!ValidateFormat(dto)) return;
            var row = BulkTable.NewRow();
            row["DtoID"] = dto.DtoID;
            if (!Linker.VerifyRegionId(dto, dto.Region, AddToBroken))
            {
                return;
            }
            row["Region"] = dto.Region;
            var stationExamKey = new GuidIntKey(dto.StationUID, dto.Exam);
            Guid stationExamId;
            if (!Linker.TryFindStationExamId(dto, stationExamKey, AddToBroken, AddToExcluded, out stationExamId))
            {
                return;
            }
            row["StationExamId"] = stationExamId;
            var stationId = Guid.Empty;
            if (!Linker.TryFindStationId(dto, dto.StationUID, AddToBroken, AddToExcluded, out stationId))
            {
                return;
            }
            row["StationId"] = stationId;
            var auditoriumKey = new GuidGuidKey(dto.StationUID, dto.AuditoriumUID);
            Guid auditoriumId;
            if (!Linker.TryFindAuditoriumId(dto, auditoriumKey, AddToBroken, AddToExcluded, out auditoriumId))
            {
                return;
            }
            row["AuditoriumId"] = auditoriumId;
            // PlacesCount is written unconditionally here, unlike the nullable count in
            // Collect(StationsExamsDto).
            row["PlacesCount"] = dto.PlacesCount;
            row["IsPreparation"] = dto.IsPreparation;
            row["CreateDate"] = DateTimeService.Now;
            row["UpdateDate"] = DateTimeService.Now;
            BulkTable.Rows.Add(row);
        }
        
        /// <summary>
        /// Station workers are registered by UID. Optional links and codes are checked only when
        /// present, and a present value that fails marks the worker UID broken.
        /// </summary>
        public void Collect(StationWorkersDto dto)
        {
            if (!ValidateDuplicate(dto, () => Linker.TryAddStationWorker(dto.UID, dto.DtoID))) return;
            if(!ValidateFormat(dto)) return;
            var row = BulkTable.NewRow();
            row["DtoID"] = dto.DtoID;
            if (!Linker.VerifyRegionId(dto, dto.Region, AddToBroken))
            {
                Linker.MarkStationWorkerAsBroken(dto.UID);
                return;
            }
            row["Region"] = dto.Region;
            if (!string.IsNullOrEmpty(dto.GovernmentUID))
            {
                Guid governmentId;
                if (!Linker.TryFindGovernmentId(dto, dto.GovernmentUID, AddToBroken, AddToExcluded, out governmentId))
                {
                    Linker.MarkStationWorkerAsBroken(dto.UID);
                    return ;
                }
                row["Government"] = governmentId;
            }
            if (!string.IsNullOrEmpty(dto.SchoolUID))
            {
                Guid schoolId;
                if (!Linker.TryFindSchoolId(dto, dto.SchoolUID, AddToBroken, AddToExcluded, out schoolId))
                {
                    Linker.MarkStationWorkerAsBroken(dto.UID);
                    return;
                }
                row["School"] = schoolId;
            }
            // Nullable fields are written only when set, leaving their columns at the DataRow
            // default otherwise.
            if (dto.StationWorkerCode != null)
                row["StationWorkerCode"] = dto.StationWorkerCode;
            row["Surname"] = dto.Surname;
            row["Name"] = dto.Name;
            row["SecondName"] = dto.SecondName;
            row["DocumentSeries"] = dto.DocumentSeries;
            row["DocumentNumber"] = dto.DocumentNumber;
            if (dto.SexProperty != null)
                row["Sex"] = dto.SexProperty;
            row["BirthYear"] = dto.BirthYear;
            row["SchoolPosition"] = dto.SchoolPosition;
            row["NotSchoolJob"] = dto.NotSchoolJob;
            if (dto.Seniority != null)
                row["Seniority"] = dto.Seniority;
            row["SWorkerCategory"] = dto.SWorkerCategory;
            row["Phones"] = dto.Phones;
            row["Mails"] = dto.Mails;
            // DocumentType is optional for workers, while experts and participants require their
            // document type code.
            if(dto.DocumentType.HasValue)
            {
                if(!Linker.VerifyDocumentTypeId(dto, dto.DocumentType.Value, AddToBroken))
                {
                    Linker.MarkStationWorkerAsBroken(dto.UID);
                    return ;
                }
                row["DocumentType"] = dto.DocumentType;
            }
            if (dto.WorkerPosition != null)
            {
                if (!Linker.VerifyWorkerPositionId(dto, dto.WorkerPosition.Value, AddToBroken))
                {
                    Linker.MarkStationWorkerAsBroken(dto.UID);
                    return;
                }
                row["WorkerPosition"] = dto.WorkerPosition;
            }
            if (dto.EducationType != null)
            {
                if (!Linker.VerifyEducationTypeId(dto, dto.EducationType.Value, AddToBroken))
                {
                    Linker.MarkStationWorkerAsBroken(dto.UID);
                    return;
                }
                row["EducationType"] = dto.EducationType;
            }

            // DeleteType is always written as 0 for collected workers.
            row["DeleteType"] = 0;
            // A missing PrecedingYear becomes 0. Example: a worker DTO with no preceding year
            // stores 0, while one with a value stores that value unchanged.
            row["PrecedingYear"] = dto.PrecedingYear != null ? dto.PrecedingYear : 0;
            row["CreateDate"] = DateTimeService.Now;
            row["UpdateDate"] = DateTimeService.Now;

            BulkTable.Rows.Add(row);            
        }

        /// <summary>
        /// Keyed by (StationWorkerUID, StationUID). TryAddStationWorkerOnStation is called directly
        /// instead of through ValidateDuplicate, so a false result only returns.
        /// </summary>
        public void Collect(StationWorkerOnStationDto dto)
        {
            var key = new GuidGuidKey(dto.StationWorkerUID, dto.StationUID);
            if (!Linker.TryAddStationWorkerOnStation(key, dto.DtoID)) return;
            if (!ValidateFormat(dto)) return;
            var row = BulkTable.NewRow();
            row["DtoID"] = dto.DtoID;
            if (!Linker.VerifyRegionId(dto, dto.Region, AddToBroken))
            {
                Linker.MarkStationWorkerOnStationAsBroken(key);
                return;
            }
            row["Region"] = dto.Region;
            // The worker position code is required here and is verified before the worker and
            // station links.
            if (!Linker.VerifyWorkerPositionId(dto, dto.WorkerPositionCode, AddToBroken))
            {
                Linker.MarkStationWorkerOnStationAsBroken(key);
                return;
            }
            row["WorkerPositionCode"] = dto.WorkerPositionCode;
            Guid stationWorkerId;
            if (!Linker.TryFindStationWorkerId(dto, dto.StationWorkerUID, AddToBroken, AddToExcluded, out stationWorkerId))
            {
                Linker.MarkStationWorkerOnStationAsBroken(key);
                return;
            }
            row["StationWorker"] = stationWorkerId;
            Guid stationId;
            if (!Linker.TryFindStationId(dto, dto.StationUID, AddToBroken, AddToExcluded, out stationId))
            {
                Linker.MarkStationWorkerOnStationAsBroken(key);
                return;
            }
            row["Station"] = stationId;
            // WorkerType is always 1 for rows collected through this overload.
            row["WorkerType"] = 1;
            row["CreateDate"] = DateTimeService.Now;
            row["UpdateDate"] = DateTimeService.Now;
            BulkTable.Rows.Add(row);
        }
        
        /// <summary>
        /// Identical to the C-sheet marks overload except that the sheet link is resolved through
        /// TryFindSheetDId from SheetDUID.
        /// </summary>
        public void Collect(MarksDDto dto)
        {
            if(!ValidateFormat(dto)) return;
            var row = BulkTable.NewRow();
            row["DtoID"] = dto.DtoID;
            if (!Linker.VerifyRegionId(dto, dto.Region, AddToBroken))
            {
                return;
            }
            row["Region"] = dto.Region;
            row["ProtocolFile"] = dto.ProtocolFile;
            row["ProtocolCode"] = dto.ProtocolCode;
            row["ProtocolCRC"] = dto.ProtocolCRC;
            row["ThirdCheck"] = dto.ThirdCheck;
            row["RowNumber"] = dto.RowNumber;
            row["TaskNumber"] = dto.TaskNumber;
            row["MarkValue"] = dto.MarkValue;
            Guid sheetId;
            if (!Linker.TryFindSheetDId(dto, dto.SheetDUID, AddToBroken, AddToExcluded, out sheetId))
            {
                return;
            }
            row["SheetId"] = sheetId;
            BulkTable.Rows.Add(row);
        }
        
        /// <summary>
        /// Addresses are registered by UID. Locality type, street type, building type and township
        /// are each verified, and any failure marks the address UID broken.
        /// </summary>
        public void Collect(AddressDto dto)
        {
            if (!ValidateDuplicate(dto, () => Linker.TryAddAddress(dto.UID, dto.DtoID))) return;
            if(!ValidateFormat(dto)) return;
            var row = BulkTable.NewRow();
            row["DtoID"] = dto.DtoID;
            if (!Linker.VerifyRegionId(dto, dto.Region, AddToBroken))
            {
                Linker.MarkAddressToBroken(dto.UID);
                return;
            }
            row["Region"] = dto.Region;
            row["ZipCode"] = dto.ZipCode;
            if (!Linker.VerifyLocalityType(dto, dto.LocalityType, AddToBroken))
            {
                Linker.MarkAddressToBroken(dto.UID);
                return ;
            }
            row["LocalityType"] = dto.LocalityType;
            row["LocalityName"] = dto.LocalityName;
            if (!Linker.VerifyStreetType(dto, dto.StreetType, AddToBroken))
            {
                Linker.MarkAddressToBroken(dto.UID);
                return ;
            }
            row["StreetType"] = dto.StreetType;
            row["StreetName"] = dto.StreetName;
            if (!Linker.VerifyBuildingTypes(dto, dto.BuildingType, AddToBroken))
            {
                Linker.MarkAddressToBroken(dto.UID);
                return ;
            }
            row["BuildingType"] = dto.BuildingType;
            row["BuildingNumber"] = dto.BuildingNumber;
            if (!Linker.VerifyTownshipId(dto, dto.Township, AddToBroken))
            {
                Linker.MarkAddressToBroken(dto.UID);
                return ;
            }
            row["Township"] = dto.Township;
            row["CreateDate"] = DateTimeService.Now;
            row["UpdateDate"] = DateTimeService.Now;
            BulkTable.Rows.Add(row);
        }

        /// <summary>
        /// Links a current region, found by region code, to an address found by UID. The address
        /// type is checked with VerifyStreetType.
        /// </summary>
        public void Collect(CurrentRegionAddressDto dto)
        {
            if (!ValidateDuplicate(dto, () => Linker.TryAddCurrentRegionAddress(dto.UID, dto.DtoID))) return;
            if(!ValidateFormat(dto)) return;
            var row = BulkTable.NewRow();
            row["DtoID"] = dto.DtoID;
            if (!Linker.VerifyRegionId(dto, dto.Region, AddToBroken))
            {
                return;
            }
            row["Region"] = dto.Region;
            Guid currentRegionId;
            // The same dto.Region that just passed VerifyRegionId is the key for the
            // current-region lookup, which matches Collect(CurrentRegionDto)'s registration key.
            if (!Linker.TryFindCurrentRegionId(dto, dto.Region, AddToBroken, AddToExcluded, out currentRegionId))
            {
                Linker.MarkCurrentRegionAddressAsBroken(dto.UID);
                return;
            }
            row["CurrentRegion"] = currentRegionId;
            Guid addressId;
            if (!Linker.TryFindAddressId(dto, dto.AddressUID, AddToBroken, AddToExcluded, out addressId))
            {
                Linker.MarkCurrentRegionAddressAsBroken(dto.UID);
                return;
            }
            row["Address"] = addressId;
            if (!Linker.VerifyStreetType(dto, dto.AddressType, AddToBroken))
            {
                Linker.MarkCurrentRegionAddressAsBroken(dto.UID);
                return ;
            }
            row["AddressType"] = dto.AddressType;
            row["CreateDate"] = DateTimeService.Now;
            row["UpdateDate"] = DateTimeService.Now;
            BulkTable.Rows.Add(row);
        }
        
        /// <summary>
        /// Keyed by (SchoolUID, AddressUID), so one school can hold several address rows, one per
        /// distinct address.
        /// </summary>
        public void Collect(SchoolAddressDto dto)
        {
            var key = new GuidGuidKey(dto.SchoolUID, dto.AddressUID);
            if(!ValidateDuplicate(dto, () => Linker.TryAddSchoolAddress(key, dto.DtoID))) return;
            if(!ValidateFormat(dto)) return;
            var row = BulkTable.NewRow();
            row["DtoID"] = dto.DtoID;
            if (!Linker.VerifyRegionId(dto, dto.Region, AddToBroken))
            {
                return;
            }
            row["Region"] = dto.Region;
            Guid addressId;
            if (!Linker.TryFindAddressId(dto, dto.AddressUID, AddToBroken, AddToExcluded, out addressId))
            {
                return;
            }
            row["Address"] = addressId;
            Guid schoolId;
            if (!Linker.TryFindSchoolId(dto, dto.SchoolUID, AddToBroken, AddToExcluded, out schoolId))
            {
                return;
            }
            row["School"] = schoolId;
            // AddressType is verified last, after both the address and the school have resolved.
            if (!Linker.VerifyAddressType(dto, dto.AddressType, AddToBroken))
            {
                return;
            }
            row["AddressType"] = dto.AddressType;
            row["CreateDate"] = DateTimeService.Now;
            row["UpdateDate"] = DateTimeService.Now;
            BulkTable.Rows.Add(row);
        }

        /// <summary>
        /// Test centres are registered by UID. Their text fields are copied without HTML decoding.
        /// </summary>
        public void Collect(PCentersDto dto)
        {
            if (!ValidateDuplicate(dto, () => Linker.TryAddPcenter(dto.UID, dto.DtoID))) return;
            if(!ValidateFormat(dto)) return;
            var row = BulkTable.NewRow();
            row["DtoID"] = dto.DtoID;
            if (!Linker.VerifyRegionId(dto, dto.Region, AddToBroken))
            {
                Linker.MarkCurrentRegionAddressAsBroken(dto.UID);
                return;
            }
            row["Region"] = dto.Region;
            row["PCenterCode"] = dto.PCenterCode;
            row["PCenterName"] = dto.PCenterName;
            row["PCenterAddress"] = dto.PCenterAddress;
            row["ChargeFIO"] = dto.ChargeFIO;
            row["Phones"] = dto.Phones;
            row["Mails"] = dto.Mails;
            row["CreateDate"] = DateTimeService.Now;
            row["UpdateDate"] = DateTimeService.Now;
            BulkTable.Rows.Add(row);
        }
        
        /// <summary>
        /// Auditorium subjects are keyed by (AuditoriumUID, SubjectCode), while the auditorium
        /// itself is looked up by (StationUID, AuditoriumUID).
        /// </summary>
        public void Collect(AuditoriumsSubjectsDto dto)
        {
            var key = new GuidIntKey(dto.AuditoriumUID, dto.SubjectCode);
            if (!ValidateDuplicate(dto, () => Linker.TryAddAuditoriumSubject(key, dto.DtoID))) return;
            if(!ValidateFormat(dto)) return;
            var row = BulkTable.NewRow();
            row["DtoID"] = dto.DtoID;
            if (!Linker.VerifyRegionId(dto, dto.Region, AddToBroken))
            {
                Linker.MarkAuditoriumSubjectAsBroken(key);
                return;
            }
            row["Region"] = dto.Region;
            var auditoriumKey = new GuidGuidKey(dto.StationUID, dto.AuditoriumUID);
            Guid auditoriumId;
            if (!Linker.TryFindAuditoriumId(dto, auditoriumKey, AddToBroken, AddToExcluded, out auditoriumId))
            {
                Linker.MarkAuditoriumSubjectAsBroken(key);
                return;
            }
            row["AuditoriumId"] = auditoriumId;
            // The subject code is verified after the auditorium resolves. Either failure marks the
            // auditorium-subject key broken.
            if (!Linker.VerifySubject(dto, dto.SubjectCode, AddToBroken))
            {
                Linker.MarkAuditoriumSubjectAsBroken(key);
                return;
            }
            row["SubjectCode"] = dto.SubjectCode;
            BulkTable.Rows.Add(row);
        }
        
        /// <summary>
        /// Expert-to-subject link with no key registration. The expert must resolve and the subject
        /// code must verify.
        /// </summary>
        public void Collect(ExpertsSubjectsDto dto)
        {
            if(!ValidateFormat(dto)) return;
            var row = BulkTable.NewRow();
            row["DtoID"] = dto.DtoID;
            if (!Linker.VerifyRegionId(dto, dto.Region, AddToBroken))
            {
                return;
            }
            row["Region"] = dto.Region;
            Guid expertId;
            if (!Linker.TryFindExpertId(dto, dto.ExpertUID, AddToBroken, AddToExcluded, out expertId))
            {
                return;
            }
            row["Expert"] = expertId;
            if (!Linker.VerifySubject(dto, dto.SubjectCode, AddToBroken))
            {
                return;
            }
            row["SubjectCode"] = dto.SubjectCode;
            BulkTable.Rows.Add(row);
        }
        
        /// <summary>
        /// Worker-to-subject link. The worker is found by WorkerUID through TryFindStationWorkerId,
        /// the UID space Collect(StationWorkersDto) registers.
        /// </summary>
        public void Collect(StationWorkersSubjectsDto dto)
        {
            if(!ValidateFormat(dto)) return;
            var row = BulkTable.NewRow();
            row["DtoID"] = dto.DtoID;
            if (!Linker.VerifyRegionId(dto, dto.Region, AddToBroken))
            {
                return;
            }
            row["Region"] = dto.Region;
            Guid stationWorkerId;
            if (!Linker.TryFindStationWorkerId(dto, dto.WorkerUID, AddToBroken, AddToExcluded, out stationWorkerId))
            {
                return;
            }
            row["StationWorker"] = stationWorkerId;
            if (!Linker.VerifySubject(dto, dto.SubjectCode, AddToBroken))
            {
                return;
            }
            row["SubjectCode"] = dto.SubjectCode;
            BulkTable.Rows.Add(row);
        }
        
        /// <summary>
        /// D-sheets follow the same steps as C-sheets, but they register through TryAddSheetD and
        /// keep the DTO's PackageFK.
        /// </summary>
        public void Collect(SheetsDDto dto)
        {
            if(!ValidateDuplicate(dto, () => Linker.TryAddSheetD(dto.UID, dto.DtoID))) return;
            if(!ValidateFormat(dto)) return;
            var row = BulkTable.NewRow();
            row["DtoID"] = dto.DtoID;
            if(!Linker.VerifyRegionId(dto, dto.Region, AddToBroken))
            {
                Linker.MarkAppealAsBroken(dto.UID);
                return;
            }
            row["RegionCode"] = dto.Region;
            row["Region"] = dto.Region;
            row["Barcode"] = dto.Barcode;
            row["IsEmpty"] = dto.IsEmpty;
            // PackageFK comes from the DTO here, unlike the fixed Guid.Empty in
            // Collect(SheetsCDto).
            row["PackageFK"] = dto.PackageFK;
            row["TestTypeCode"] = dto.TestTypeCode;
            row["SubjectCode"] = dto.SubjectCode;
            row["StationCode"] = dto.StationCode;
            row["SheetCode"] = dto.SheetCode;
            row["ImageNumber"] = dto.ImageNumber;
            row["VariantCode"] = dto.VariantCode;
            row["Condition"] = dto.Condition;
            row["ProjectBatchID"] = dto.ProjectBatchID;
            row["DepartmentCode"] = dto.DepartmentCode;
            row["FileName"] = dto.FileName;
            row["AuditoriumCode"] = dto.AuditoriumCode;
            row["ExamDate"] = dto.ExamDate;
            row["CRC"] = dto.CRC;
            row["ResponsibleCode"] = dto.ResponsibleCode;
            row["ImagePaths"] = dto.ImagePaths;
            row["ProtocolCodes"] = dto.ProtocolCodes;
            BulkTable.Rows.Add(row);
        }
        
        /// <summary>
        /// Final marks for a D-sheet. An unresolved SheetDUID drops the row.
        /// </summary>
        public void Collect(FinalMarksDDto dto)
        {
            if(!ValidateFormat(dto)) return;
            var row = BulkTable.NewRow();
            row["DtoID"] = dto.DtoID;
            if (!Linker.VerifyRegionId(dto, dto.Region, AddToBroken))
            {
                return;
            }
            row["Region"] = dto.Region;
            row["TaskNumber"] = dto.TaskNumber;
            row["MarkValue"] = dto.MarkValue;
            Guid sheetId;
            if (!Linker.TryFindSheetDId(dto, dto.SheetDUID, AddToBroken, AddToExcluded, out sheetId))
            {
                return;
            }
            row["SheetId"] = sheetId;
            BulkTable.Rows.Add(row);
        }
        
        /// <summary>
        /// Sub-complects link only to an optional D-sheet. Barcodes are written only when
        /// non-empty.
        /// </summary>
        public void Collect(SubComplectsDto dto)
        {
            if (!ValidateDuplicate(dto, () => Linker.TryAddSubComplect(dto.UID, dto.DtoID))) return;
            if(!ValidateFormat(dto)) return;
            var row = BulkTable.NewRow();
            row["DtoID"] = dto.DtoID;
            if (!Linker.VerifyRegionId(dto, dto.Region, AddToBroken))
            {
                return;
            }
            row["RegionCode"] = dto.Region;
            row["Region"] = dto.Region;
            if (!string.IsNullOrEmpty(dto.SheetDUID))
            {
                Guid sheetDId;
                if (!Linker.TryFindSheetDId(dto, dto.SheetDUID, AddToBroken, AddToExcluded, out sheetDId))
                {
                    return;
                }

                row["SheetDId"] = sheetDId;
            }
            if (!string.IsNullOrEmpty(dto.Barcode_D)) row["Barcode_D"] = dto.Barcode_D;
            if (!string.IsNullOrEmpty(dto.Barcode_R)) row["Barcode_R"] = dto.Barcode_R;
            if (!string.IsNullOrEmpty(dto.Barcode_EVVETIA)) row["Barcode_EVVETIA"] = dto.Barcode_EVVETIA;
            row["TestTypeCode"] = dto.TestTypeCode;
            row["SubjectCode"] = dto.SubjectCode;
            row["ZoneCode"] = dto.ZoneCode;
            row["VariantCode"] = dto.VariantCode;
            row["IsTom"] = dto.IsTom;
            row["DepartmentCode"] = dto.DepartmentCode;
            row["ExamDate"] = dto.ExamDate;
            row["StuffCode"] = dto.StuffCode;
            BulkTable.Rows.Add(row);
        }
        
        /// <summary>
        /// Sub-tests are keyed by their own UID, the human test UID, the subtest type and the
        /// subtest name. A failure after registration marks that key broken.
        /// </summary>
        public void Collect(SubTestsDto dto)
        {
            var key = new GuidGuidIntIntStrKey(dto.UID, dto.HumanTestUID, dto.SubtestType, dto.SubtestName);
            if (!ValidateDuplicate(dto, () => Linker.TryAddSubTests(key, dto.DtoID))) return;
            if(!ValidateFormat(dto)) return;
            Guid complectId;
            // HumanTestUID is resolved as a complect id. Collect(HumanTestsDto) gives a human test
            // the complect's id when one exists, so HumanTest here points at that same id.
            if (!Linker.TryFindComplectId(dto, dto.HumanTestUID, out complectId))
            {
                    Linker.MarSubTestsAsBroken(key);
                return;
            }
            var row = BulkTable.NewRow();
            row["DtoID"] = dto.DtoID;
            // HumanTest is filled before the region check. If the region fails, the row is dropped
            // anyway.
            row["HumanTest"] = complectId;
            if (!Linker.VerifyRegionId(dto, dto.Region, AddToBroken))
            {
                Linker.MarSubTestsAsBroken(key);
                return;
            }
            row["Region"] = dto.Region;
            Guid participantId;
            if(!Linker.TryFindParticipantId(dto, dto.ParticipantUID, AddToBroken, AddToExcluded, out participantId))
            {
                Linker.MarSubTestsAsBroken(key);
                return;
            }
            row["ParticipantId"] = participantId;
            row["SubtestType"] = dto.SubtestType;
            row["SubtestName"] = dto.SubtestName;
            row["ExamDate"] = dto.ExamDate;
            row["SubjectCode"] = dto.SubjectCode;
            row["TestTypeCode"] = dto.TestTypeCode;
            row["VariantCode"] = dto.VariantCode;
            row["ProcessCondition"] = dto.ProcessCondition;
            // PackageFK, PrimaryMark, Mark and Minimum are written only when present.
            if(dto.PackageFK.HasValue) row["PackageFK"] = dto.PackageFK;
            row["ReplicationCondition"] = dto.ReplicationCondition;
            if (dto.PrimaryMark != null) row["PrimaryMark"] = dto.PrimaryMark;
            if (dto.Mark != null) row["Mark"] = dto.Mark;
            if (dto.Minimum != null) row["Minimum"] = dto.Minimum;
            // Only UpdateDate is stamped. CreateDate is not set by this overload.
            row["UpdateDate"] = DateTimeService.Now;
            // Tasks is stored as ASCII bytes of TasksStr. Characters outside ASCII become '?'
            // under Encoding.ASCII, and an empty string leaves the column unset.
            if (!string.IsNullOrEmpty(dto.TasksStr)) row["Tasks"] = Encoding.ASCII.GetBytes(dto.TasksStr);
            BulkTable.Rows.Add(row);
        }

        /// <summary>
        /// Assigns a station worker to a station exam. The auditorium parts are optional, while the
        /// worker, the station and the worker-on-station link must all resolve.
        /// </summary>
        public void Collect(StationWorkerOnExamDto dto)
        {
            if(!ValidateFormat(dto)) return;
            var row = BulkTable.NewRow();
            row["DtoID"] = dto.DtoID;
            
            if (!Linker.VerifyRegionId(dto, dto.Region, AddToBroken))
            {
                return ;
            }
            row["Region"] = dto.Region;
            if (!Linker.VerifyWorkerPositionId(dto, dto.WorkerPositionCode, AddToBroken))
            {
                return;
            }
            row["WorkerPositionCode"] = dto.WorkerPositionCode;
            var stationExamKey = new GuidIntKey(dto.StationUID, dto.Exam);
            Guid stationExamId;
            if (!Linker.TryFindStationExamId(dto, stationExamKey, AddToBroken, AddToExcluded, out stationExamId))
            {
                return;
            }
            row["StationExamId"] = stationExamId;

            // When AuditoriumUID is empty, both AuditoriumId and StationExamAuditoryId stay unset.
            // When it is present, each must resolve or the row is dropped.
            if (!string.IsNullOrEmpty(dto.AuditoriumUID))
            {
                var auditoriumKey = new GuidGuidKey(dto.StationUID, dto.AuditoriumUID);
                Guid auditoriumId;

                if (!Linker.TryFindAuditoriumId(dto, auditoriumKey, AddToBroken, AddToExcluded, out auditoriumId))
                {
                    return;
                }
                row["AuditoriumId"] = auditoriumId;
            }
            if (!string.IsNullOrEmpty(dto.AuditoriumUID))
            {
                // (StationUID, AuditoriumUID, Exam) matches the registration in
                // Collect(StationExamAuditoryDto).
                var stationExamAuditoryKey = new GuidGuidIntKey(dto.StationUID, dto.AuditoriumUID, dto.Exam);
                Guid stationExamAuditoriaId;
                if (!Linker.TryFindStationExamAuditoryId(dto, stationExamAuditoryKey, AddToBroken, AddToExcluded, out stationExamAuditoriaId))
                {
                    
                    return;
                }
                row["StationExamAuditoryId"] = stationExamAuditoriaId;
            }
            Guid stationWorkerId;
            if (!Linker.TryFindStationWorkerId(dto, dto.StationWorkerUID, AddToBroken, AddToExcluded, out stationWorkerId))
            {
                return;
            }
            row["StationWorker"] = stationWorkerId;
            Guid stationId;
            if (!Linker.TryFindStationId(dto, dto.StationUID, AddToBroken, AddToExcluded, out stationId))
            {
                return;
            }
            row["Station"] = stationId;
            // (StationWorkerUID, StationUID) matches the key Collect(StationWorkerOnStationDto)
            // adds directly through TryAddStationWorkerOnStation.
            var stationWorkerOnStationKey = new GuidGuidKey(dto.StationWorkerUID, dto.StationUID);
            Guid stationWorkerOnStationId;
            if (!Linker.TryFindStationWorkerOnStationId(dto, stationWorkerOnStationKey, AddToBroken, AddToExcluded, out stationWorkerOnStationId))
            {
                return;
            }
            row["StationWorkerOnStationId"] = stationWorkerOnStationId;
            // The role code is optional. A present code that fails VerifyWorkerRoleId drops the
            // row.
            if(dto.SWorkerRoleCode.HasValue)
            {
                if(!Linker.VerifyWorkerRoleId(dto, dto.SWorkerRoleCode.Value, AddToBroken))
                {
                    return;
                }
                row["SWorkerRoleCode"] = dto.SWorkerRoleCode;
            }
            row["CreateDate"] = DateTimeService.Now;
            row["UpdateDate"] = DateTimeService.Now;
            BulkTable.Rows.Add(row);
        }

        #endregion
    }
}
