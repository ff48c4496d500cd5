/*
 * Maps each row of sht_Sheets_R to one object through Castle ActiveRecord, with the key column
 * SheetID as Id and the other columns as same-named properties. Every scalar column apart from the
 * key is flagged Insert = false and Update = false, so NHibernate fills these properties when it
 * loads a row but leaves them out of the INSERT and UPDATE statements it builds. Setting them in
 * code therefore changes only the in-memory object.
 * RbdStationWorkersSubjects.IsStationWorkerSubjectHasBlanks reads this same table through its
 * ParticipantID, SubjectCode and ExamDate columns to decide whether a worker's subject already has
 * blanks.
 */
using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;
using NHibernate;
using NHibernate.Criterion;
using NHibernate.Transform;
using RBD.Client.Domain.Base;
using RBD.Client.Domain.Nested;
using RBD.Common.Enums;
using System;
using TORNETOR.Client.Dto;
using QRCoder;
using RBD.Client.Common.Entity;

namespace RBD.Client.Domain.Consolidation {
    [ActiveRecord("sht_Sheets_R")]
    public class Sheets_R : BaseGuidKey<Sheets_R> {
        private Guid _id;
        /// <summary>
        /// With Generator set to Assigned, a new row takes whatever Id the code set before saving
        /// rather than one produced by NHibernate or the database.
        /// </summary>
        [PrimaryKey(PrimaryKeyType.GuidComb, Column = "SheetID", UnsavedValue = "00000000-0000-0000-0000-000000000000", Generator = PrimaryKeyType.Assigned)]
        public override Guid Id { get => _id; set => _id = value; }

        private Guid _participant_id;
        /// <summary>
        /// Insert = false and Update = false make this property load-only, like every scalar column
        /// below it; a value assigned here is never written back to the table by this mapping.
        /// </summary>
        [Property(Update = false, Insert = false)]
        public Guid ParticipantID { get => _participant_id; set => _participant_id = value; }

        private Guid _package_fk;
        [Property(Update = false, Insert = false)]
        public Guid PackageFK { get => _package_fk; set => _package_fk = value; }

        private string _filename;
        [Property(Update = false, Insert = false)]
        public string FileName { get => _filename; set => _filename = value; }

        private int _region_code;
        [Property(Update = false, Insert = false)]
        public int RegionCode { get => _region_code; set => _region_code = value; }

        /// <summary>
        /// Held as text rather than as a date; IsStationWorkerSubjectHasBlanks compares this column
        /// directly with dat_Exams.ExamDate in SQL, so a sheet counts for an exam only when both
        /// columns hold equal values.
        /// </summary>
        private string _exam_date;
        [Property(Update = false, Insert = false)]
        public string ExamDate { get => _exam_date; set => _exam_date = value; }

        private int _subject_code;
        [Property(Update = false, Insert = false)]
        public int SubjectCode { get => _subject_code; set => _subject_code = value; }

        private int _test_type_code;
        [Property(Update = false, Insert = false)]
        public int TestTypeCode { get => _test_type_code; set => _test_type_code = value; }

        private int _station_code;
        /// <summary>
        /// StationCode alone carries NotNull = true; the flag describes the column in the mapping
        /// and does not turn writing on, since Insert and Update stay false.
        /// </summary>
        [Property(Update = false, Insert = false, NotNull = true)]
        public int StationCode { get => _station_code; set => _station_code = value; }

        private int _department_code;
        [Property(Update = false, Insert = false)]
        public int DepartmentCode { get => _department_code; set => _department_code = value; }

        private string _auditorium;
        [Property(Update = false, Insert = false)]
        public string AuditoriumCode { get => _auditorium; set => _auditorium = value; }

        private string _barcode;
        [Property(Update = false, Insert = false)]
        public string Barcode { get => _barcode; set => _barcode = value; }

        private string _CRC;
        [Property(Update = false, Insert = false)]
        public string CRC { get => _CRC; set => _CRC = value; }

        private int _school_code;
        [Property(Update = false, Insert = false)]
        public int SchoolCode { get => _school_code; set => _school_code = value; }

        /// <summary>
        /// Nested maps the members of Fio to columns of this same table rather than to a separate
        /// row; no Insert or Update flags are set here, so whether those columns are written
        /// depends on the Fio type's own attributes.
        /// </summary>
        private Fio _fio;
        [Nested] // name
        public Fio Fio { get => _fio; set => _fio = value; }

        private string _document_series;
        [Property(Update = false, Insert = false)]
        public string DocumentSeries { get => _document_series; set => _document_series = value; }

        private string _document_number;
        [Property(Update = false, Insert = false)]
        public string DocumentNumber { get => _document_number; set => _document_number = value; }

        private string _document_hash;
        [Property(Update = false, Insert = false)]
        public string DocumentHash { get => _document_hash; set => _document_hash = value; }

        /// <summary>
        /// The column is read into the Gender enum; NHibernate's default enum mapping turns the
        /// stored number into the member that has that value.
        /// </summary>
        private Gender _sex;
        [Property(Update = false, Insert = false)]
        public Gender Sex { get => _sex; set => _sex = value; }

        private int _image_number;
        [Property(Update = false, Insert = false)]
        public int ImageNumber { get => _image_number; set => _image_number = value; }

        private int _variant_code;
        [Property(Update = false, Insert = false)]
        public int VariantCode { get => _variant_code; set => _variant_code = value; }

        private bool _has_signature;
        [Property(Update = false, Insert = false)]
        public bool HasSignature { get => _has_signature; set => _has_signature = value; }

        private int _condition;
        [Property(Update = false, Insert = false)]
        public int Condition { get => _condition; set => _condition = value; }

        /// <summary>
        /// Reserve01 to Reserve10 are ten string columns with the same load-only mapping; the class
        /// gives them no further meaning, so their contents are whatever the table holds.
        /// </summary>
        private string _reserve_01;
        [Property(Update = false, Insert = false)]
        public string Reserve01 { get => _reserve_01; set => _reserve_01 = value; }

        private string _reserve_02;
        [Property(Update = false, Insert = false)]
        public string Reserve02 { get => _reserve_02; set => _reserve_02 = value; }

        private string _reserve_03;
        [Property(Update = false, Insert = false)]
        public string Reserve03 { get => _reserve_03; set => _reserve_03 = value; }

        private string _reserve_04;
        [Property(Update = false, Insert = false)]
        public string Reserve04 { get => _reserve_04; set => _reserve_04 = value; }

        private string _reserve_05;
        [Property(Update = false, Insert = false)]
        public string Reserve05 { get => _reserve_05; set => _reserve_05 = value; }

        private string _reserve_06;
        [Property(Update = false, Insert = false)]
        public string Reserve06 { get => _reserve_06; set => _reserve_06 = value; }

        private string _reserve_07;
        [Property(Update = false, Insert = false)]
        public string Reserve07 { get => _reserve_07; set => _reserve_07 = value; }

        private string _reserve_08;
        [Property(Update = false, Insert = false)]
        public string Reserve08 { get => _reserve_08; set => _reserve_08 = value; }

        private string _reserve_09;
        [Property(Update = false, Insert = false)]
        public string Reserve09 { get => _reserve_09; set => _reserve_09 = value; }

        private string _reserve_10;
        [Property(Update = false, Insert = false)]
        public string Reserve10 { get => _reserve_10; set => _reserve_10 = value; }
    }
}
