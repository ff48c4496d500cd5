/*
 * Data holder that carries several subject codes under one SubjectName, along with the category
 * and flag fields also found on ExpertsSubjectsEntity. Choose supplies the IChooseExtension
 * selection flag, and every property just reads or writes its field.
 */
using RBD.Common.Interfaces;

namespace RBD.Client.Common.Entity
{
    public class ExpertsToSubjectNameEntity : IChooseExtension
    {
        private bool _choose;

        /// <summary>
        /// The setter stores the caller's array reference and the getter returns that same array,
        /// so changing its elements changes this entity's codes.
        /// </summary>
        private int[] _subjectCodes;

        /// <summary>
        /// MinCode is set on its own, and nothing here derives it from SubjectCodes or checks that
        /// it matches them.
        /// </summary>
        private int _minCode;

        private bool _thirdCheckAcc;

        private string _subjectName;

        private int _expertCategoryId;

        private string _expertCategoryName;

        private bool _checkVoiceAllowed;

        public bool Choose
        {
            get { return _choose; }
            set { _choose = value; }
        }

        public int[] SubjectCodes
        {
            get { return _subjectCodes; }
            set { _subjectCodes = value; }
        }

        public int MinCode
        {
            get { return _minCode; }
            set { _minCode = value; }
        }

        public bool ThirdCheckAcc
        {
            get { return _thirdCheckAcc; }
            set { _thirdCheckAcc = value; }
        }

        public string SubjectName
        {
            get { return _subjectName; }
            set { _subjectName = value; }
        }

        public int ExpertCategoryId
        {
            get { return _expertCategoryId; }
            set { _expertCategoryId = value; }
        }

        public string ExpertCategoryName
        {
            get { return _expertCategoryName; }
            set { _expertCategoryName = value; }
        }

        public bool CheckVoiceAllowed
        {
            get { return _checkVoiceAllowed; }
            set { _checkVoiceAllowed = value; }
        }
    }
}
