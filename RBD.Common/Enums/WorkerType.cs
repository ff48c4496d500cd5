/*
 * Worker kinds numbered 1 to 14, without [Flags] and with no 0 member, so default(WorkerType)
 * names none of them.
 */
namespace RBD.Common.Enums
{
    public enum WorkerType
    {
        Appointed = 1,
        ExamStation = 2,
        Member = 3,
        MOYO = 4,
        Observer = 5,
        Planned = 6,
        Ppe = 7,
        Reserve = 8,
        SportsSchool = 9,
        TempWorker = 10,
        Volunteer = 11,
        WithYaAppointment = 12,
        Здешний = 13,
        Экзаменатор = 14
    }
}
