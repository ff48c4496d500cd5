/*
 * Plain property holder for seating options: a flag for automatically appointing auditoriums and a
 * list of exam global IDs.
 */
namespace RBD.Client.Domain.Stations.StationEntityActions
{
    class StandardAndVoiceSeatParameters : IStandardAndVoiceSeatParameters
    {
        public bool AutoAppointAuditoriums
        {
            get { return _autoAppointAuditoriums; }
            set { _autoAppointAuditoriums = value; }
        }
        /// <summary>
        /// Until it is set, this array is null.
        /// </summary>
        public int[] ExamGlobalIds
        {
            get { return _examGlobalIds; }
            set { _examGlobalIds = value; }
        }
        private bool _autoAppointAuditoriums;
        private int[] _examGlobalIds;
    }

}
