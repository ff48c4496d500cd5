/*
 * Holds one dated exam for a subject with its wave, and ExamDateWaveName joins them as
 * "WaveName-ExamDate".
 */
namespace RBD.Client.Common.Entity
{
    public class ExamDateEntity
    {
        public int SubjectGlobalID { get; set; }

        public int ExamGlobalID { get; set; }

        public string ExamDate { get; set; }

        public string ExamDateWaveName => $"{WaveName}-{ExamDate}";

        public int WaveCode { get; set; }

        public string WaveName { get; set; }
    }
}
