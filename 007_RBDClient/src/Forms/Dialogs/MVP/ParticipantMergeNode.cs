/*
 * Models one participant record, or a group of records, in the participant merge dialog, and works
 * out which records can be marked as duplicates and merged into one general record. A node is a
 * group when its MergeNodes collection is non-empty. Otherwise it reads its siblings through
 * Owner, which must be set before the selection queries run. Selection state lives in each
 * sibling's GeneralRecord and Merge flags, so counts such as SelectedDoubles and AccessibleCount
 * are recomputed on every read. Exam and school lists combine the participant's own data with
 * DoubleExams and DoubleSchools.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using RBD.Client.Domain;
using RBD.Client.Services;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Dialogs.MVP
{
    public class ParticipantMergeNode : IEquatable<ParticipantMergeNode>
    {

        /// <summary>
        /// Display values for a group row, all held as plain strings (the birthday too) and filled
        /// in by callers.
        /// </summary>
        public class GroupProperties
        {
            public string Fio { get; set; }
            public string DocNumber { get; set; }
            public string DocType { get; set; }
            public string Code { get; set; }
            public string Birthday { get; set; }
        }

        #region Private fields

        private ParticipantMergeNodes _mergeNodes;

        #endregion

        #region Public fields

        /// <summary>
        /// Names of fields whose values differ between records; it starts empty and callers fill
        /// it.
        /// </summary>
        public HashSet<string> DifferentFields;

        #endregion

        #region Service Helpers

        /// <summary>
        /// Resolved from the container on every access, not cached.
        /// </summary>
        protected static IDateTimeService DateTimeService
        {
            get { return WinsdorContainer.GetContainer.Resolve<IDateTimeService>(); }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Creates an empty child collection, so IsGroup stays false until nodes are added.
        /// </summary>
        public ParticipantMergeNode()
        {
            _mergeNodes = new ParticipantMergeNodes();
            DoubleExams = new List<RbdParticipantsExams>();
            DoubleSchools = new List<RbdSchools>();
            DoubleSchoolIds = new List<Guid>();
            GroupProp = new GroupProperties();
            DifferentFields = new HashSet<string>();
        }

        /// <summary>
        /// Copies the participant's current school and registration count once; later changes to
        /// the participant do not update GeneralSchool or AllSchoolRegCount.
        /// </summary>
        public ParticipantMergeNode(RbdParticipants participant) : this()
        {
            Participant = participant;
            GeneralSchool = Participant.SchoolRegistration;
            AllSchoolRegCount = participant.AllSchoolRegistration.Count;
        }

        /// <summary>
        /// Runs the participant constructor first, then replaces the empty child collection with
        /// the given one.
        /// </summary>
        public ParticipantMergeNode(ParticipantMergeNodes mergeNodes, RbdParticipants participant) : this(participant)
        {
            _mergeNodes = mergeNodes;
        }

        /// <summary>
        /// Like the other constructors this one calls the default constructor, so the
        /// lists, GroupProp and DifferentFields are initialised.
        /// </summary>
        public ParticipantMergeNode(ParticipantMergeNodes mergeNodes) : this()
        {
            _mergeNodes = mergeNodes;
        }

        #endregion


        #region Public properties

        public GroupProperties GroupProp { get; private set; }

        [Browsable(false)]
        public ParticipantMergeNodes Owner { get; set; }

        public RbdParticipants Participant { get; set; }
        public int AllSchoolRegCount { get; set; }
        public int AllSchoolRegCountGeneral
        {
            get
            {//объединенное количество регистраций участника с учтетом, что регистрации в стадии объежинения.
                // Counts distinct schools across the participant's own school, the schools of its
                // SchoolParticipants links and the DoubleSchools list. Example: own school A,
                // links to A and B, DoubleSchools holding B and C gives 3.
                var sl = new List<RbdSchools>();
                sl.Add(Participant.SchoolRegistration);
                sl.AddRange(Participant.SchoolParticipants.Select(x => x.School));
                sl.AddRange(DoubleSchools);
                return sl.Distinct().Count();
            }
        }

        public int SumAdditionalExams
        {
            // Rebuilds the combined list on every read: own exams plus DoubleExams.
            get { return MergedExams.Count(); }
        }
        public LockType LockType { get; set; }

        public string Locked
        {
            get
            {
                // Not taking part takes priority over any lock description.
                if (Participant.NotParticipant)
                    return "Не участвует в ЕГЭ";
                return LockType.AsBool() ? LockType.GetDescription() : "Нет";
            }
        }

        public bool ExistsFbsCectificates { get; set; }

        public bool ParticipantBlocked { get; set; }

        public bool IsGroup
        {
            get { return MergeNodes.Count > 0; }
        }

        public bool GroupSelected { get; set; }

        public bool GeneralRecord { get; set; }

        public bool Merge { get; set; }

        public bool CanNotBeDouble
        {
            // Uses the non-short-circuit | so all three parts are evaluated; a locked, blocked or
            // non-participating record cannot be chosen as a double.
            get { return (LockType.AsBool() | ParticipantBlocked | Participant.NotParticipant); }
        }

        public bool CanDouble
        {
            get { return !CanNotBeDouble; }
        }

        /// <summary>
        /// Only a participating record may be the general one; locks and blocks do not matter here.
        /// </summary>
        public bool CanGeneral { get { return !Participant.NotParticipant; } }

        public int DoublesCount { get; set; }
        public int ExamsOnStationCount { get; set; }

        public List<RbdParticipantsExams> DoubleExams { get; set; }

        public IEnumerable<RbdParticipantsExams> AdditionalExams
        {
            get { return Participant.ParticipantsExams; }
        }

        public int AdditionalExamsCount { get; set; }

        public IEnumerable<RbdParticipantsExams> MergedExams
        {
            get
            {                
                // A new list on each call, so adding to the result changes neither the
                // participant's exams nor DoubleExams.
                var exams = new List<RbdParticipantsExams>(AdditionalExams);
                exams.AddRange(DoubleExams);
                return exams;
            }
        }

        public List<RbdSchools> DoubleSchools { get; set; }
        
        public List<Guid> DoubleSchoolIds { get; set; }

        public RbdSchools GeneralSchool { get; set; }
        public Guid GeneralSchoolId { get; set; }

        #endregion

        #region Public accessors

        [Browsable(false)]
        public ParticipantMergeNodes MergeNodes
        {
            get { return _mergeNodes; }
        }

        public IEnumerable<ParticipantMergeNode> SelectedDoubles
        {
            get
            {
                // Nodes ticked for merging, excluding the one marked as general.
                return GroupNodes.Where(node => node.Merge).Where(node => !node.GeneralRecord);
            }
        }

        private IEnumerable<ParticipantMergeNode> GroupNodes
        {
            get
            {
                // A group node looks at its children; a child looks at its siblings in Owner,
                // itself included.
                return IsGroup ? MergeNodes : Owner;
            }
        }
        public bool IsAnyDoublesSelected
        {
            get { return SelectedDoubles.Any(); }
        }
        public bool IsAllDoublesSelected
        {
            // False when no node is accessible, so an empty group never counts as fully selected.
            // Only counts are compared, not which nodes are selected.
            get { return AccessibleCount > 0 && AccessibleCount == SelectedDoubles.Count(); }
        }

        private int AccessibleCount
        {
            get
            {
                // Siblings that may become duplicates: not ruled out by CanNotBeDouble and not the
                // general record.
                return GroupNodes.Count(x => !x.CanNotBeDouble && !x.GeneralRecord);
            }
        }

        public bool ExistsAccessibleDoubles
        {
            get
            {
                return AccessibleCount > 0;
            }
        }

        #endregion

        #region Services

        /// <summary>
        /// Кнопка Объединения формы Объединения участников становится активной, если в группе есть одна (и только одна)
        /// анкета, помечаемая как общая (не признанная дубликатом) и хотя бы одна анкета, помечаемая дубликатом
        /// </summary>
        public bool IsGroupCanBeMerged()
        {
            // Needs a possible general record, at least one accessible duplicate, and some general
            // candidate that has a different node able to be a double. Example: X locked but
            // participating, Y free: X can be general and Y can double, so true; a lone free node
            // fails the last check.
            return GroupNodes.Any(x => x.CanGeneral) && AccessibleCount > 0 && GroupNodes.Where(x => x.CanGeneral).Any(general => GroupNodes.Where(x => x != general).Any(x => x.CanDouble));
        }

        /// <summary>
        /// Дополнительные экзамены объединения
        /// </summary>
        public IEnumerable<RbdParticipantsExams> GetAllDoubleAdditionalExams()
        {
            var addidtionalExams = new List<RbdParticipantsExams>();
            foreach (var mergeNode in SelectedDoubles)
            {
                // Gathers the exams of each selected double in selection order.
                addidtionalExams.AddRange(GetAdditionalExams(mergeNode));
            }
            return addidtionalExams;
        }

        public IEnumerable<RbdParticipantsExams> AdditionalMergedExams()
        {
            // Only the general record builds the merged exam set; any other node gets
            // ArgumentException.
            if (!GeneralRecord)
                throw new ArgumentException("Ожидается основная запись");

            var result = new List<RbdParticipantsExams>(GetAdditionalExams(this));
            result.AddRange(GetAllDoubleAdditionalExams());
            return result;
        }

        public static IEnumerable<RbdParticipantsExams> GetAdditionalExams(ParticipantMergeNode mergeNode)
        {
            // The identity Select gives a lazy view over the participant's exams, not a copy.
            return mergeNode.Participant.ParticipantsExams.Select(exam => exam);
        }

        public ParticipantMergeNode GetGeneralRecord()
        {
            // Searches the children when the node is a group, otherwise the Owner siblings;
            // returns null if none is marked general.
            if (MergeNodes.Count > 0)
                return MergeNodes.Where(x => x.GeneralRecord).FirstOrDefault();
            return Owner.Where(x => x.GeneralRecord).FirstOrDefault();
        }

        public bool IsGeneralSelected
        {
            get
            {
                return GetGeneralRecord() != null;
            }
        }


        public bool ExistsDoublExams()
        {
            // Two checks: upcoming exams (date on or after today by the date service) sharing a
            // subject code, or any exams sharing an ExamGlobalID whatever their date. Example: a
            // past and a future exam in one subject pass the first check.
            var groupExmSubject = MergedExams.Select(x => x.Exam).Where(x => x.ExamDateNormalize >= DateTimeService.Now.Date).GroupBy(x => x.SubjectCode);
            var groupExmConstructor = MergedExams.Select(x => x.Exam).GroupBy(x => x.ExamGlobalID);
            return (groupExmSubject.Any(x => x.Count() > 1) || groupExmConstructor.Any(x => x.Count() > 1));
        }

        public bool ExistsDoublExamsOnDate()
        {
            var qlist = MergedExams.Select(x => x.Exam.ExamDateNormalize);
            // Compares total count with distinct count: dates D1, D1, D2 give 3 against 2, so
            // true.
            return qlist.Count() == qlist.Distinct().Count() ? false : true;
        }

        public IEnumerable<RbdSchools> GetAllDoubleRegSchool()
        {
            var addidtionalSchools = new List<RbdSchools>();
            foreach (var mergeNode in SelectedDoubles)
            {
                addidtionalSchools.AddRange(mergeNode.Participant.AllSchoolRegistration);
            }
            // Takes every school registration of each selected double; Distinct keeps a school
            // shared by several doubles only once.
            return addidtionalSchools.Distinct();
        }



        #endregion

        #region Interfaces

        #region virtual Class support

        public bool Equals(ParticipantMergeNode other)
        {
            // Equality rests on participant Id alone; a node whose Participant is null equals no
            // node, not even itself.
            if (this.Participant == null)
                return false;
            if (other.Participant == null)
                return false;
            return (other.Participant.Id.Equals(this.Participant.Id));
        }
        #endregion
        #endregion
    }
}
