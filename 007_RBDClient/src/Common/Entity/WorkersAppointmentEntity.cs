/*
 * Turns a worker's appointment record, built on the base appointment entity, into display text.
 * Nullable codes and sets of station, exam and subject numbers become labels: a work place, a
 * comma-joined station list, a specialisation list and "code-description" position pairs.
 * WorkPlace returns an explicitly set value when one exists and otherwise derives one from the
 * school fields or the non-school job text. The main entity's equality combines base equality with
 * several of these derived strings, while the Dto subclass compares StationWorkerID alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain;
using RBD.Common.Enums;

namespace RBD.Client.Common.Entity
{
    public class WorkersAppointmentEntity : WorkersAppointmentBaseEntity, IEquatable<WorkersAppointmentEntity>
    {
        /// <summary>
        /// Subjects and AppointOnExam start as empty sets; the other set-valued members stay null
        /// until a caller assigns them.
        /// </summary>
        public WorkersAppointmentEntity()
        {
            Subjects = new HashSet<int>();
            AppointOnExam = new HashSet<int>();
        }
        public Guid? SchoolID { get; set; }
        public string NotSchoolJob { get; set; }
        public int? SchoolCode { get; set; }
        public string ShortName { get; set; }
        public string DocumentSeries { get; set; }
        public string DocumentNumber { get; set; }

        public int DocumentTypeCode { get; set; }
        public string CertificateStatusName { get; set; }

        public HashSet<int> AppointOnExam { get; set; }
        public HashSet<int> AttachOnStationArray { get; set; }
        public HashSet<Guid> AttachOnStationId { get; set; } 

        public string WorkPlace
        {
            get
            {
                // A null or empty stored value falls back to the derived label, so assigning ""
                // does not blank the work place.
                return string.IsNullOrEmpty(_workPlace) ? WorkPlaceInit : _workPlace;
            }
            set
            {
                _workPlace = value;
            }
        }

        private string _workPlace = null;
        private string WorkPlaceInit
        {
            // The school form needs both SchoolID and SchoolCode; with SchoolCode 123 and
            // ShortName "X" it yields "123 - X", otherwise NotSchoolJob is used even when
            // SchoolCode is set.
            get { return SchoolID.HasValue && SchoolCode.HasValue ? SchoolCode.Value + " - " + ShortName : NotSchoolJob; }
        }

        public string WorkPlaceNormolize
        {
            get 
            {
                // Unlike WorkPlace, this label ignores any explicitly assigned work place. With
                // SchoolCode 123, ShortName "X" and StationOnBase "15" it yields "123 (ППЭ 15) X".
                if (SchoolID.HasValue && SchoolCode.HasValue)
                {
                    return !string.IsNullOrEmpty(StationOnBase) ? SchoolCode.Value + " (ППЭ " + StationOnBase + ") " + ShortName : SchoolCode.Value + " - " + ShortName;
                } 
                else
                {
                    return !string.IsNullOrEmpty(StationOnBase) ? "(ППЭ " + StationOnBase + ") " + NotSchoolJob : NotSchoolJob;
                }
            }
        }

        public string StationOnBase { get; set; }
        public int? PositionCode {get;set;}
        public int? PositionOnExam { get; set; }

        public string AttachOnStation
        {
            get
            {
                // A null set is shown as an empty string rather than passed on.
                return AttachOnStationArray == null ? "" : RBD.StringExtension.ListToString(AttachOnStationArray, ',');
            }
        }

        public HashSet<int?> StationCodeOnExamArray { get; set; }
        public HashSet<int> Subjects { get; set; }

        public string Spesialize
        {
            get
            {
                // Subjects must be non-null here; an empty set yields "" without looking anything
                // up.
                if (Subjects.Count == 0) return "";
                // Only subjects of the ЕГЭ (Ege) test type are listed, one per line after the
                // heading.
                var subject = DatSubjects.FindAll(Subjects.ToArray()).Where(x => x.TestTypeCode == (int) RBD.Common.Enums.TestTypeCode.Ege).Select(x => x.SubjectName).ToArray();
                // Names are joined with a comma and a line break, so each subject starts its own
                // line.
                return string.Format("Специализация:\n{0}", string.Join(",\n", subject));
            }
        }

        public string StationCodeOnExam
        {
            get
            {
                // A set holding only nulls, or nothing, produces no text.
                if (StationCodeOnExamArray.Count(x => x.HasValue) == 0) return "";
                // Null codes are dropped before joining, so {3, null, 5} becomes "Отменить 3,5".
                return string.Format("Отменить {0}", string.Join(",", StationCodeOnExamArray.Distinct().Where(x => x.HasValue).Select(x => x.ToString()).ToArray()));
            }
        }

        public string PositionCodeName
        {
            get 
            {
                if (!PositionCode.HasValue) return "";
                // The numeric code is cast to WorkerPositionCode, so the text is the number, a
                // hyphen and that enum member's description.
                return string.Format("{0}-{1}", PositionCode.Value, ((WorkerPositionCode)PositionCode.Value).GetDescription());
            }
        }

        public string PositionOnExamName
        {
            get
            {
                if (!PositionOnExam.HasValue) return "";
                return string.Format("{0}-{1}", PositionOnExam.Value, ((WorkerPositionCode)PositionOnExam.Value).GetDescription());
            }
        }

        public string OrganizationRoleName { get; set; }
        public int RootHash { get; set; }

        #region IEquatable<..> implementation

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
            return Equals(obj as WorkersAppointmentEntity);
        }

        public bool Equals(WorkersAppointmentEntity other)
        {
            if (ReferenceEquals(null, other))
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }
            // Work place and station list are compared through their derived strings.
            // PositionOnExam and the subject, exam and station-code sets do not take part in
            // equality.
            return base.Equals(other) && Equals(other.WorkPlace, WorkPlace) &&
                   Equals(other.StationOnBase, StationOnBase) && Equals(other.PositionCode, PositionCode) &&
                   Equals(other.AttachOnStation, AttachOnStation);
        }

        public override int GetHashCode()
        {
            int result = base.GetHashCode();
            // Each step multiplies by 397 and XORs in the next member, mixing the same members
            // that Equals compares so that equal entities get equal hashes.
            result = (result*397) ^ (WorkPlace != null ? WorkPlace.GetHashCode() : 0);
            result = (result*397) ^ (StationOnBase != null ? StationOnBase.GetHashCode() : 0);
            result = (result*397) ^ (PositionCode.GetHashCode());
            result = (result*397) ^ (AttachOnStation != null ? AttachOnStation.GetHashCode() : 0);
            return result;
        }

        #endregion
    }

    /// <summary>
    /// Overrides equality and hashing so that instances are identified by StationWorkerID rather
    /// than by the inherited field-based comparison.
    /// </summary>
    public class WorkersAppointmentDtoEntity : WorkersAppointmentEntity
    {
        public int? tmp_AppoinOnExam { get; set; }
        public int? tmp_AttachOnStation { get; set; }
        public Guid? tmp_AttachOnStationId { get; set; }
        public int? tmp_StationOnBase { get; set; }
        public int? tmp_StationCodeOnExam { get; set; }
        public int? tmp_Subject { get; set; }

        #region IEquatable<..> implementation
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
            // A plain WorkersAppointmentEntity argument casts to null here and is therefore never
            // equal.
            return Equals(obj as WorkersAppointmentDtoEntity);
        }

        public bool Equals(WorkersAppointmentDtoEntity other)
        {
            if (ReferenceEquals(null, other))
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }
            // Two instances with the same StationWorkerID are equal even if every other member
            // differs.
            return Equals(other.StationWorkerID, StationWorkerID);
        }

        public override int GetHashCode()
        {
            var result = 1;
            // The hash depends on StationWorkerID alone, matching the Equals above.
            result = (result * 397) ^ StationWorkerID.GetHashCode();
            return result;
        }
        #endregion
    }
}
