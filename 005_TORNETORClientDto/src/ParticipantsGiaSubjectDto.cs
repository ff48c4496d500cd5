/*
 * Records a result that links one participant, identified by Guid, to one subject code within a
 * region. Related participant and subject DTOs are kept out of XML and exist only to produce
 * display names. Equality and hashing both use the triple of Region, SubjectCode and Participant.
 * Processing goes through Visit, which hands the object to a visitor.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using TORNETOR.Client.Dto.Interfaces;
using RBD;

namespace TORNETOR.Client.Dto {

    [Serializable()]
    [Description("Действующий результат")]
    public class ParticipantsGiaSubjectDto : RegionDtoBase , IEquatable<ParticipantsGiaSubjectDto>, IDtoWithSubject, IDtoWithParticipant {

        /// <summary>
        /// Region is overridden only to attach XmlElement, so it is serialized as an element.
        /// </summary>
        [XmlElement]
        public override int Region { get; set; }

        [XmlIgnore]
        public ParticipantsDto ParticipantDto { get; set; }

        [XmlIgnore]
        public SubjectsDto SubjectDto { get; set; }

        [Description("Участник")]
        [XmlIgnore]
        public string ParticipantName {
            // Reads FIO from ParticipantDto through Return, passing "---" as the fallback value.
            get { return ParticipantDto.Return(x => x.FIO, "---"); }
        }

        [Description("Предмет")]
        [XmlIgnore]
        public string SubjectName {
            get { return SubjectDto.Return(c => c.SubjectName, "---"); }
        }

        public Guid Participant { get; set; }


        public int SubjectCode { get; set; }

        #region Methods

        public override bool Equals(object obj) {
            if (obj == null) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != typeof(ParticipantsGiaSubjectDto)) return false;
            return Equals((ParticipantsGiaSubjectDto)obj);
        }

        public bool Equals(ParticipantsGiaSubjectDto other) {
            if (other == null) return false;
            if (ReferenceEquals(this, other)) return true;
            // Region and SubjectCode are compared first, and a mismatch there returns false before
            // the Guid is checked.
            if (((other.Region == Region && other.SubjectCode == SubjectCode) == false)) return false;
            return other.Participant.Equals(this.Participant);
        }

        public override int GetHashCode() {
            unchecked {
                var result = 17;
                // The Guid contributes through the hash of its string form, and all three Equals
                // fields feed the hash.
                result = result * 37 + Participant.ToString().GetHashCode();
                result = result * 37 + SubjectCode.GetHashCode();
                result = result * 37 + Region.GetHashCode();
                return result;
            }
        }

        public override T Visit<T>(IDtoProcessVisitor<T> visitor) {
            // Passes this with its concrete type, so the visitor supplies the handling and the
            // result type T.
            return visitor.Visit(this);
        }
        #endregion methods
    }
}
