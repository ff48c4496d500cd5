/*
 * Holds a government code and a school code as two plain integer properties, with no other state
 * or logic.
 */
namespace RBD.Client.Common.Entity.Reporting.Opus
{
    public class InterviewParticipantInAuditoriumItem 
    {
        private int gov;
        private int school;

        public int GovernmentCode
        {
            get
            {
                return gov;
            }
            set
            {
                gov = value;
            }
        }

        public int SchoolCode
        {
            get
            {
                return school;
            }
            set
            {
                school = value;
            }
        }
    }
}
