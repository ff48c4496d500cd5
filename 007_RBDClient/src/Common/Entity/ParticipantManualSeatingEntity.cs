/*
 * Describes one participant's row in manual exam seating: identity, identity document, admission
 * state, subject, exam format, auditorium and assigned seat. Most members just store values.
 * Several read-only properties build display text from them: the document, the full name, the
 * subject label, the seat label and the unseated reason. NotRespectfulMark checks ProcessCondition
 * against the HumanTests id list, and its text property queries ActiveRecord for the condition's
 * name on each read.
 */
namespace RBD.Client.Common.Entity
{
#region Using

using System;
using System.Linq;
using Castle.ActiveRecord;
using RBD.Client.Domain;
using RBD.Client.Domain.Consolidation;
using RBD.Client.Domain.Private;
using RBD.Common.Enums;

#endregion

public class ParticipantManualSeatingEntity
{
    private bool choose;

    private int schoolCode;

    private int stationCode;

    private Guid participantId;

    private string participantCode;

    private string surname;

    private string name;

    private string secondName;

    private string documentSeries;

    private string documentNumber;

    private bool notGiaAllowed;

    /// <summary>
    /// Nullable, so no decision yet is distinct from an explicit true or false.
    /// </summary>
    private bool? permissionDecision;

    private string permissionCause;

    private int typeTestCode;

    private int subjectCode;

    private string subjectName;

    private int examGlobalId;

    private Guid auditoriumId;

    private string auditoriumCode;

    private string auditoriumName;

    private AuditoriumDirection organizerOrder;

    /// <summary>
    /// Guid.Empty means no seat is assigned, and APlace returns an empty string in that case.
    /// </summary>
    private Guid placesId;

    private int row;

    private int col;

    private Guid pexamPlacesOnStationId;

    private bool forDelete;

    /// <summary>
    /// Stored as a plain int and cast to the ExamFormatCode enum only when SubjName builds its
    /// label.
    /// </summary>
    private int examformatcode;

    private bool limitpotencial;

    public bool Choose
    {
        get
        {
            return choose;
        }

        set
        {
            choose = value;
        }
    }

    public int SchoolCode
    {
        get
        {
            return schoolCode;
        }

        set
        {
            schoolCode = value;
        }
    }

    public int StationCode
    {
        get
        {
            return stationCode;
        }

        set
        {
            stationCode = value;
        }
    }

    public Guid ParticipantId
    {
        get
        {
            return participantId;
        }

        set
        {
            participantId = value;
        }
    }

    public string ParticipantCode
    {
        get
        {
            return participantCode;
        }

        set
        {
            participantCode = value;
        }
    }

    public string Surname
    {
        get
        {
            return surname;
        }

        set
        {
            surname = value;
        }
    }

    public string Name
    {
        get
        {
            return name;
        }

        set
        {
            name = value;
        }
    }

    public string SecondName
    {
        get
        {
            return secondName;
        }

        set
        {
            secondName = value;
        }
    }

    public string DocumentSeries
    {
        get
        {
            return documentSeries;
        }

        set
        {
            documentSeries = value;
        }
    }

    public string DocumentNumber
    {
        get
        {
            return documentNumber;
        }

        set
        {
            documentNumber = value;
        }
    }

    /// <summary>
    /// Series and number joined by a space. A null series with number "123" gives " 123", with the
    /// leading space kept.
    /// </summary>
    public string Document
    {
        get
        {
            return string.Format("{0} {1}", DocumentSeries, DocumentNumber);
        }
    }

    /// <summary>
    /// Not trimmed, so a missing SecondName leaves a trailing space after the name.
    /// </summary>
    public string FIO
    {
        get
        {
            return string.Format("{0} {1} {2}", Surname, Name, SecondName);
        }
    }

    public bool NotGiaAllowed
    {
        get
        {
            return notGiaAllowed;
        }

        set
        {
            notGiaAllowed = value;
        }
    }

    /// <summary>
    /// Gives the fixed message only when NotGiaAllowed is true, otherwise an empty string.
    /// </summary>
    public string UnseatedReason
    {
        get { return NotGiaAllowed ? "Отсутствует \"Допуск к ГИА\"" : ""; }
    }

    /// <summary>
    /// Null means no process condition is recorded, and both NotRespectfulMark members then report
    /// nothing.
    /// </summary>
    private int? processCondition;
    public int? ProcessCondition
    {
        get { return processCondition; }
        set { processCondition = value; }
    }

    public bool NotRespectfulMark
    {
        get
        {
            // Without a value, this returns false before touching the HumanTests list.
            if (!ProcessCondition.HasValue) return false;

            return HumanTests.NotRespectfulProcessConditionIds.Contains(ProcessCondition.Value);
        }
    }

    public string NotRespectfulMarkText
    {
        get
        {
            if (!NotRespectfulMark) return "";
            // Queries the store by the ProcessCondition key on every read. It runs only for
            // conditions that pass NotRespectfulMark, and a missing record yields an empty string.
            var findResult = ActiveRecordBase<RbdcProcessCondition>.TryFind(ProcessCondition);
            return findResult != null ? findResult.Name : "";
        }
    }

    public bool? PermissionDecision
    {
        get
        {
            return permissionDecision;
        }

        set
        {
            permissionDecision = value;
        }
    }

    public string PermissionCause
    {
        get
        {
            return permissionCause;
        }

        set
        {
            permissionCause = value;
        }
    }

    public int TestTypeCode
    {
        get
        {
            return typeTestCode;
        }

        set
        {
            typeTestCode = value;
        }
    }

    public int SubjectCode
    {
        get
        {
            return subjectCode;
        }

        set
        {
            subjectCode = value;
        }
    }

    public string SubjectName
    {
        get
        {
            return subjectName;
        }

        set
        {
            subjectName = value;
        }
    }

    /// <summary>
    /// Test type 5 appends the first character of the exam format's description in parentheses,
    /// giving "code-name (X)", so that description must have at least one character. Every other
    /// type gives "code-name " with a trailing space.
    /// </summary>
    public string SubjName
    {
        get
        {
            if (TestTypeCode == 5)
            {
                return string.Format(
                    "{0}-{1} ({2})",
                    SubjectCode,
                    SubjectName,
                    ((ExamFormatCode)ExamFormatCode).GetDescription().Substring(0, 1));
            }
            else
            {
                return string.Format("{0}-{1} ", SubjectCode, SubjectName);
            }
        }
    }

    public int ExamGlobalID
    {
        get
        {
            return examGlobalId;
        }

        set
        {
            examGlobalId = value;
        }
    }

    public Guid AuditoriumId
    {
        get
        {
            return auditoriumId;
        }

        set
        {
            auditoriumId = value;
        }
    }

    public string AuditoriumCode
    {
        get
        {
            return auditoriumCode;
        }

        set
        {
            auditoriumCode = value;
        }
    }

    public string AuditoriumName
    {
        get
        {
            return auditoriumName;
        }

        set
        {
            auditoriumName = value;
        }
    }

    public AuditoriumDirection OrganizerOrder
    {
        get
        {
            return organizerOrder;
        }

        set
        {
            organizerOrder = value;
        }
    }

    public Guid PlacesId
    {
        get
        {
            return placesId;
        }

        set
        {
            placesId = value;
        }
    }

    public int Row
    {
        get
        {
            return row;
        }

        set
        {
            row = value;
        }
    }

    public int Col
    {
        get
        {
            return col;
        }

        set
        {
            col = value;
        }
    }

    public Guid PExamPlacesOnStationID
    {
        get
        {
            return pexamPlacesOnStationId;
        }

        set
        {
            pexamPlacesOnStationId = value;
        }
    }

    /// <summary>
    /// Once PlacesId is set, this gives "auditorium code - place text", with the place text built
    /// from Row and Col by SeatingPlaceEntity.GetPlaceString. The setter discards what it is given,
    /// so the value always comes from this getter.
    /// </summary>
    public string APlace
    {
        get
        {
            if (PlacesId != Guid.Empty)
            {
                return string.Format("{0} - {1}", AuditoriumCode, SeatingPlaceEntity.GetPlaceString(Row, Col));
            }

            return string.Empty;
        }

        set
        {
        }
    }

    public bool ForDelete
    {
        get
        {
            return forDelete;
        }

        set
        {
            forDelete = value;
        }
    }

    /// <summary>
    /// SubjName casts this to ExamFormatCode and reads the description, but only for test type 5.
    /// </summary>
    public int ExamFormatCode
    {
        get
        {
            return examformatcode;
        }

        set
        {
            examformatcode = value;
        }
    }

    public bool LimitPotencial
    {
        get
        {
            return limitpotencial;
        }

        set
        {
            limitpotencial = value;
        }
    }
}
}
