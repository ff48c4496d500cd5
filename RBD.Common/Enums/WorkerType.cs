namespace RBD.Common.Enums
{
    public enum WorkerType
    {
        Appointed = 1,
        Default = 2,
        ExamStation = 3,
        Member = 4,
        MOYO = 5,
        Observer = 6,
        Ordinary = 7,
        Planned = 8,
        Ppe = 9,
        Primary = 10,
        Reserve = 11,
        SportsSchool = 12,
        Standart = 13,
        TempWorker = 14,
        Volunteer = 15,
        WithYaAppointment = 16,
        Здешний = 17,
        Экзаменатор = 18
    }
}
