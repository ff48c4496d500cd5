/*
 * Describes rows of an appointment list. The base class holds an item's identity, parent, type,
 * station and name parts, and builds a display name and a tooltip hint. For participant items, the
 * hint lazily loads the participant's schools through ActiveRecord and caches them in
 * AddonSchools, so later reads skip the database. The derived entity adds total and appointed
 * participant counts, school data, a lock flag and two selection flags, plus a computed remainder
 * and a completeness check.
 */
namespace RBD.Client.Common.Entity
{
#region Using

using System;
using System.Linq;
using System.Text;
using Castle.ActiveRecord;
using RBD.Client.Domain;
using RBD.Common.Interfaces;

#endregion

public abstract class ParticipantAppointmentBase
{
    private int examGlobalId;

    private Guid itemId;

    private Guid parentItem;

    private string itemStr;

    private ParticipantAppointmentTypeOrder itemType;

    private string surname;

    private string name;

    private string secondName;

    private string pclass;

    private Guid stationGovermentId;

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

    public Guid ItemId
    {
        get
        {
            return itemId;
        }

        set
        {
            itemId = value;
        }
    }

    public Guid ParentItem
    {
        get
        {
            return parentItem;
        }

        set
        {
            parentItem = value;
        }
    }

    public string ItemStr
    {
        get
        {
            return itemStr;
        }

        set
        {
            itemStr = value;
        }
    }

    /// <summary>
    /// Non-participant items return ItemName. Participants return one line per cached school, "code
    /// - short name", and the registration school comes first.
    /// </summary>
    public string GetHint
    {
        get
        {
            if (ItemType != ParticipantAppointmentTypeOrder.Participant)
            {
                return ItemName;
            }
            else
            {
                // The lookup runs only while AddonSchools is null, so a value already present,
                // including one set by a caller, is reused as is.
                if (AddonSchools == null)
                {
                    var item = ActiveRecordBase<RbdParticipants>.TryFind(ItemId);
                    if (item != null)
                    {
                        // The registration school is put at index 0, so it prints above the header
                        // that the loop adds for the other schools.
                        AddonSchools = new[]
                                           {
                                               new
                                                   Tuple
                                                   <
                                                   int,
                                                   string
                                                   >(
                                                       item.SchoolRegistration.SchoolCode,
                                                       item.SchoolRegistration.ShortName)
                                           };
                        if (item.SchoolParticipants.Count > 0)
                        {
                            var addon =
                                item.SchoolParticipants.Select(
                                    sp => new Tuple<int, string>(sp.School.SchoolCode, sp.School.ShortName));
                            // Union keeps the first sequence's order and drops addon entries it
                            // judges equal to ones already present. A school that is both the
                            // registration school and a school participant therefore appears once.
                            AddonSchools = AddonSchools.Union(addon).ToArray();
                        }
                    }
                }

                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < AddonSchools.Length; i++)
                {
                    // The header goes in before the second entry only. One school gives a single
                    // line. Three schools give a line, the header, then two lines.
                    if (i == 1)
                        sb.AppendLine("<b>Остальные места регистрации</b>");
                    sb.AppendLine(
                        string.Format("{0} - {1}", AddonSchools[i].X1, AddonSchools[i].X2));
                }

                return sb.ToString();
            }
        }
    }

    /// <summary>
    /// With no ItemStr, this joins the name parts and trims the result, so Surname "S", Name "N"
    /// and a null SecondName give "S N". With ItemStr set, it gives "Name-ItemStr", e.g. "N-A".
    /// </summary>
    public string ItemName
    {
        get
        {
            return string.IsNullOrEmpty(ItemStr)
                       ? (Surname + " " + Name + " " + SecondName).Trim()
                       : string.Format("{0}-{1}", Name, ItemStr);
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

    public string PClass
    {
        get
        {
            return pclass;
        }

        set
        {
            pclass = value;
        }
    }

    public ParticipantAppointmentTypeOrder ItemType
    {
        get
        {
            return itemType;
        }

        set
        {
            itemType = value;
        }
    }

    public Guid StationGovernmentId
    {
        get
        {
            return stationGovermentId;
        }

        set
        {
            stationGovermentId = value;
        }
    }

    /// <summary>
    /// Pairs of school code and short name, filled on demand by GetHint. Nulling this forces a
    /// fresh lookup on the next hint.
    /// </summary>
    public Tuple<int, String>[] AddonSchools { get; set; }
}

/// <summary>
/// Adds per-row counts and flags to the base item. Checked and Choose are separate stored flags,
/// and Choose is the one the IChooseExtension interface exposes.
/// </summary>
public class ParticipantAppointmentEntity : ParticipantAppointmentBase, IChooseExtension
{
    private bool isSelect;

    private long parcipantTotal;

    private long parcipantApp;

    private int? stationCode;
    private int schoolCode;
    private string schoolName;
    private bool isParticipantLocked;

    private bool choose;

    public bool Checked
    {
        get
        {
            return isSelect;
        }

        set
        {
            isSelect = value;
        }
    }

    public long ParcipantTotal
    {
        get
        {
            return parcipantTotal;
        }

        set
        {
            parcipantTotal = value;
        }
    }

    public long ParcipantAppiontment
    {
        get
        {
            return parcipantApp;
        }

        set
        {
            parcipantApp = value;
        }
    }

    public int? StationCode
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

    public string SchoolName
    {
        get
        {
            return schoolName;
        }

        set
        {
            schoolName = value;
        }
    }

    /// <summary>
    /// Computed on every read, never stored. For example, 30 total and 25 appointed gives 5.
    /// </summary>
    public long ParcipantNotAppiontment
    {
        get
        {
            return this.ParcipantTotal - this.ParcipantAppiontment;
        }
    }

    /// <summary>
    /// Write-only adapter for an integer source. Any positive value locks the participant, and zero
    /// or a negative value unlocks.
    /// </summary>
    public int IsParticipantLockedInt
    {
        set
        {
            IsParticipantLocked = value > 0;
        }
    }

    public bool IsParticipantLocked
    {
        get
        {
            return isParticipantLocked;
        }

        set
        {
            isParticipantLocked = value;
        }
    }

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

    /// <summary>
    /// True only when every participant is appointed and there is at least one. A total of 0
    /// returns false even though the two counts match.
    /// </summary>
    public bool IsComplete()
    {
        return ParcipantAppiontment == ParcipantTotal && ParcipantTotal != 0;
    }
}
}
