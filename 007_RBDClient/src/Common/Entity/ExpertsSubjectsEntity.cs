/*
 * Plain data holder for one subject row: a subject code and name, an expert category id and name,
 * and two flags. Each property only reads or writes its own field, with no checks.
 */
namespace RBD.Client.Common.Entity
{
    public class ExpertsSubjectsEntity
    {
        private int _subjectCode;

        private bool _thirdCheckAcc;

        private string _subjectName;

        /// <summary>
        /// The category id and name are set separately, and nothing here keeps them matching.
        /// </summary>
        private int _expertCategoryId;

        private string _expertCategoryName;

        private bool _checkVoiceAllowed;

        public int SubjectCode
        {
            get { return _subjectCode; }
            set { _subjectCode = value; }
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
