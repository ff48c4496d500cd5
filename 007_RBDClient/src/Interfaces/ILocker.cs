using System;
using System.Collections.Generic;
using TORNETOR.Client.Dto;
using RBD.Client.Forms.Controls.ParticipantControls;
using RBD.Common.Enums;

namespace RBD.Client.Interfaces
{
    /// <summary>
    /// интерефейс КЕША
    /// </summary>
    public interface ILocker
    {
        #region СВОЙСТВА

        /// <summary>
        /// кеш дат экзамена назначенных в bko ( взависомости от выбранного региона)
        /// </summary>
        HashSet<DateTime> ExamDates { get; }

        /// <summary>
        /// кеш дат экзамена назначенных в observer ( взависомости от выбранного региона)
        /// </summary>
        HashSet<String> ExamDatesWithSeating { get; }

        /// <summary>
        /// айди экзаменов с бланками
        /// </summary>
        HashSet<Int32> ExamsWithBlanks { get; }

        /// <summary>
        /// Площадки, которые назначены на экзамен участников.
        /// </summary>
        HashSet<Guid> LockedToDeleteAreasIds { get; }

        /// <summary>
        /// Заблокированные пункты.
        /// </summary>
        HashSet<Guid> LockedStationsIds { get; }

        /// <summary>
        /// Аудитории, которые назначены на экзамен участников.
        /// </summary>
        HashSet<Guid> LockedToDeleteAuditoriumsIds { get; }

        /// <summary>
        /// Школы, которые есть в расписании 
        /// экзамена участников.
        /// </summary>
        HashSet<Guid> LockedToDeleteSchoolsIds { get; }

        /// <summary>
        /// Участники, которые назначены на экзамен участников.
        /// </summary>
        HashSet<Guid> LockedToDeleteParticipantsIds { get; }

        /// <summary>
        /// Работники ППЭ, которые назначены на экзамен сотрудников.
        /// </summary>
        HashSet<Guid> LockedToDeleteStationWorkersIds { get; }

        /// <summary>
        /// Органы управления, которые назначены на сборы.
        /// </summary>
        HashSet<Guid> LockedToDeleteGovernmentsIds { get; }

        /// <summary>
        /// Экзамены на пунктах, которые назначены на экзамен участников.
        /// </summary>
        HashSet<StationsExamsDto> LockedStationExams { get; }

        #endregion

        #region МЕТОДЫ

        /// <summary>
        /// зазипонен ли адрес
        /// </summary>
        /// <param name="adressId"></param>
        /// <returns></returns>
        bool IsAdressUsed( Guid adressId );

        /// <summary>
        /// осуществлен ли выпуск из экзаменационного центра распределения по дате
        /// </summary>
        /// <param name="partisipantId"></param>
        /// <param name="examDate"></param>
        /// <param name="subjectCode"></param>
        /// <returns></returns>
        bool IsExamDateLocked( Guid partisipantId, String examDate, Int32 subjectCode );

        /// <summary>
        /// зазипонен ли экзамен
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        bool IsDateLocked( String date );

        /// <summary>
        /// зазипонен ли экзамен
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        bool IsDateLocked( DateTime date );

        /// <summary>
        /// Заблокирован ли экзамен в МОиЮ ( в определенном регионе)
        /// </summary>
        /// <param name="exam"></param>
        /// <returns></returns>
        bool IsExamLocked( ExamInfoEntity exam );

        /// <summary>
        /// IsWorkerInSeat
        /// </summary>
        /// <param name="workerId"> айдшник работника</param>
        /// <returns>назначен ли  он в обсервере</returns>
        bool IsWorkerInSeat( Guid workerId );
        /// <summary>
        /// назначен ли  работник в обсервере в определенную дату
        /// </summary>
        /// <param name="workerId"></param>
        /// <param name="date"></param>
        /// <returns></returns>
        bool IsWorkerInSeat( Guid workerId, String date );
        /// <summary>
        /// был ли он вытсупписан из ЭЦР
        /// </summary>
        /// <param name="workerId"></param>
        /// <returns></returns>
        bool IsWorkerExportLock( Guid workerId );
        /// <summary>
        /// был ли он вытсупписан из ЭЦР
        /// </summary>
        /// <param name="workerId"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        bool IsWorkerExportLock( Guid workerId, System.DateTime value );
        /// <summary>
        /// Есть ли бланки у участника
        /// </summary>
        /// <param name="partisipantId"></param>
        /// <returns></returns>
        bool IsParticipantHasBlanks( Guid partisipantId );

        /// <summary>
        /// Есть ли бланках у участника
        /// </summary>
        /// <param name="partisipantId"></param>
        /// <returns></returns>
        bool IsParticipantHasGiaBlanks( Guid partisipantId );

        /// <summary>
        /// Есть ли бланки у участника на дату экзамена
        /// </summary>
        /// <param name="partisipantId"></param>
        /// <param name="examDate"></param>
        /// <returns></returns>
        bool IsParticipantHasBlanks( Guid partisipantId, DateTime examDate );

        /// <summary>
        /// заполнить кеш участников для которых нужно проверять экзаменационную комиссию
        /// </summary>
        void FillParticipantsDouble();

        /// <summary>
        /// IsParticipantInSeat
        /// </summary>
        /// <param name="partisipantId"> айдшник учстника</param>
        /// <returns>назначен ли  он в обсервере</returns>
        bool IsParticipantInSeat( Guid partisipantId );

        /// <summary>
        /// назначен ли участник на экзамен в обсервере
        /// </summary>
        /// <param name="partisipantId"></param>
        /// <param name="ExamId"></param>
        /// <returns></returns>
        bool IsParticipantInSeatOnExam( Guid partisipantId, Int32 ExamId );

        /// <summary>
        /// осуществлен ли выпуск из экзаменационного центра распределения по дате
        /// </summary>
        /// <param name="participant"></param>
        /// <param name="examDate"></param>
        /// <returns></returns>
        bool IsParticipantExportLock( Guid participant, DateTime examDate );
        /// <summary>
        /// Same check as IsParticipantExportLock but for every participant of a school on the given
        /// date.
        /// </summary>
        bool IsSchoolParticipantExportLock( Guid schoolId, DateTime examDate );

        /// <summary>
        /// назначен ли участник на экзамен в обсервере
        /// </summary>
        /// <param name="partisipantId"></param>
        /// <param name="subjectCode"></param>
        /// <param name="examDate"></param>
        /// <returns></returns>
        bool IsParticipantInSeatOnExam( Guid partisipantId, Int32 subjectCode, String examDate );

        /// <summary>
        /// назначен ли участник на экзамен в обсервере
        /// </summary>
        /// <param name="partisipantId"></param>
        /// <param name="examDate"></param>
        /// <returns></returns>
        bool IsParticipantInSeatOnExamDate( Guid partisipantId, String examDate );

        /// <summary>
        /// двойник ли участник
        /// </summary>
        /// <param name="partisipantId"></param>
        /// <returns></returns>
        bool IsParticipantDouble( Guid partisipantId );

        /// <summary>
        /// Список двойников
        /// </summary>
        HashSet<Guid> ParticipantsDouble { get; set; }

        /// <summary>
        /// Блокировка запрета на назначение участника.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="val"></param>
        void ParticipantAddBlock( Guid id, Boolean val );

        /// <summary>
        /// заблокирован ли участник для изменения манначальных данных
        /// </summary>
        /// <param name="participantId"></param>
        /// <returns></returns>
        bool IsParticipantLockedToChangeExtraInfo( Guid participantId );

        /// <summary>
        /// заблокирован ли участник для назначения ( на экзамен в датах в которых участник выступил из ЭЦРа)
        /// </summary>
        /// <param name="participantId"></param>
        /// <param name="examGlobalId"></param>
        /// <returns></returns>
        bool IsParticipantExamLockByDate( Guid participantId, Int32 examGlobalId );

        /// <summary>
        /// загружены ли для участника опусовские бланки
        /// </summary>
        /// <param name="participantId"></param>
        /// <returns></returns>
        bool IsParticipantHasOpusBlanks( Guid participantId );

        /// <summary>
        /// назначен ли рабочий в ппэ
        /// </summary>
        /// <param name="stationId"></param>
        /// <returns></returns>
        bool IsPPEInSeat( Guid stationId );

        /// <summary>
        /// проверяет, есть ли работники или обучаемые по предмету и дате
        /// </summary>
        /// <param name="stationId"></param>
        /// <param name="examDate"></param>
        /// <param name="subjectCode"></param>
        /// <returns></returns>
        bool IsPPEInSeat( Guid stationId, DateTime? examDate, Int32? subjectCode = null );

        /// <summary>
        /// проверяет, есть ли работники или обучаемые по типу теста
        /// </summary>
        /// <param name="stationId"></param>
        /// <param name="examDate"></param>
        /// <param name="testTypeCode"></param>
        /// <returns></returns>
        bool IsPPEInSeat( Guid stationId, DateTime? examDate, TestTypeCode testTypeCode );

        /// <summary>
        /// проверяет, есть ли работники или обучаемые по дате
        /// </summary>
        /// <param name="stationId"></param>
        /// <param name="examDate"></param>
        /// <returns></returns>
        bool IsPPEInSeat( Guid stationId, String examDate );

        /// <summary>
        /// назначена ли аудитория
        /// </summary>
        /// <param name="auditoryId"></param>
        /// <returns></returns>
        bool IsAuditoryInSeat( Guid auditoryId );

        /// <summary>
        /// вернет 0 - если аудитория не использется,
        /// вернет 1 - если аудитория уже используется,
        /// вернет -1 - если использование аудитории запрещено
        /// в результате поиска найдена как регулярная, так и особая
        /// </summary>
        /// <param name="auditoryId"></param>
        /// <returns></returns>
        Int32[] IsAuditoryInPrepareAppoint( Guid auditoryId );

        /// <summary>
        /// вернет 0 - если аудитория не использется,
        /// вернет 1 - если аудитория уже используется,
        /// вернет -1 - если использование аудитории запрещено   
        /// в результате поиска найдена как регулярная, так и особая
        /// </summary>
        /// <param name="auditoryId"></param>
        /// <returns></returns>
        Int32[] IsAuditoryInExecuteAppoint( Guid auditoryId );

        /// <summary>
        /// выгружен ли пункт
        /// </summary>
        /// <param name="stationId"></param>
        /// <returns></returns>
        bool IsPPEExportLock( Guid stationId );

        /// <summary>
        /// выгружен ли пункт в определенную дату
        /// </summary>
        /// <param name="stationId"></param>
        /// <param name="examDate"></param>
        /// <returns></returns>
        bool IsPPEExportLock( Guid stationId, String examDate );

        /// <summary>
        /// выгружен ли участник на пункте
        /// </summary>
        /// <param name="participantId"></param>
        /// <returns></returns>
        bool IsPPEExportParticipantLock( Guid participantId );

        /// <summary>
        /// назначена ли школа
        /// </summary>
        /// <param name="schoolId"></param>
        /// <returns></returns>
        bool IsSchoolInSeat( Guid schoolId );

        /// <summary>
        /// Очищает весь кэш.
        /// </summary>
        void Clear();

        /// <summary>
        /// Очищает кеш назначения участников.
        /// </summary>
        void ParticipantSeatingClear();

        /// <summary>
        /// Возвращает тип ограничения на участника для удаления, а также текст описание ограничений.
        /// </summary>
        /// <param name="participantId"></param>
        LockType IsParticipantLockedToDropout( Guid participantId );

        /// <summary>
        /// Возвращает тип ограничения на участника для удаления, а также текст описание ограничений.
        /// </summary>
        /// <param name="participantId"></param>
        LockType IsParticipantLockedToDelete( Guid participantId );

        /// <summary>
        /// Возвращает тип ограничения на участника для редактирования, а также текст описание ограничений.
        /// </summary>
        /// <param name="participantId"></param>
        LockType IsParticipantLockedToChange( Guid participantId );

        /// <summary>
        /// Возвращает статус блокировки экзамена в расписании участника.
        /// </summary>
        /// <param name="participantId"></param>
        /// <param name="examId"></param>
        /// <param name="examDate"></param>
        LockType IsParticipantExamLocked( Guid participantId, Int32 examId, String examDate );

        /// <summary>
        /// Возвращает тип ограничения на участника для редактирования предметов (профильного уровня), 
        /// а также текст описание ограничений.
        /// </summary>
        /// <param name="participantId"></param>
        LockType IsParticipantProfSubjectsLockedToChange( Guid participantId );

        /// <summary>
        /// Возвращает тип ограничения на участника для редактирования предметов, 
        /// а также текст описание ограничений.
        /// </summary>
        /// <param name="participantId"></param>
        LockType IsParticipantSubjectsLockedToChange( Guid participantId );

        /// <summary>
        /// Возвращает тип ограничения на школу для удаления, а также текст описание ограничений.
        /// </summary>
        /// <param name="schoolId"></param>
        LockType IsSchoolLockedToDelete( Guid schoolId );

        /// <summary>
        /// Возвращает тип ограничения на школу для изменения типа, а также текст описание ограничений.
        /// </summary>
        /// <param name="schoolId"></param>
        LockType IsVirtualSchoolLockedToChange( Guid schoolId );

        /// <summary>
        /// Возвращает тип ограничения на орган управления для удаления, а также текст описание ограничений.
        /// </summary>
        /// <param name="governmentId"></param>
        LockType IsGovernmentLockedToDelete( Guid governmentId );

        /// <summary>
        /// Возвращает тип ограничения на орган управления для редактирования, а также текст описание ограничений.
        /// </summary>
        /// <param name="governmentId"></param>
        LockType IsGovernmentLockedToChange( Guid governmentId );

        /// <summary>
        /// Возвращает тип ограничения на площадку для удаления, а также текст описание ограничений.
        /// </summary>
        /// <param name="areaId"></param>
        LockType IsAreaLockedToDelete( Guid areaId );

        /// <summary>
        /// Возвращает тип ограничения на площадку для изменения, а также текст описание ограничений.
        /// </summary>
        /// <param name="areaId"></param>
        LockType IsAreaLockedToChange( Guid areaId );

        /// <summary>
        /// Возвращает тип ограничения на пункт для удаления, а также текст описание ограничений.
        /// </summary>
        /// <param name="placeId"></param>
        LockType IsPlaceIsLocked( Guid placeId );

        /// <summary>
        /// Возвращает тип ограничения на аудиторию для удаления, а также текст описание ограничений.
        /// </summary>
        /// <param name="auditoriumId"></param>
        LockType IsAuditoriumLockedToDelete( Guid auditoriumId );

        /// <summary>
        /// Возвращает тип ограничения на аудиторию для изменения признака РОИВа, а также текст описание ограничений.
        /// </summary>
        /// <param name="auditoriumId"></param>
        LockType IsAuditoriumLockedToChangeCodeDirection( Guid auditoriumId );

        /// <summary>
        /// Возвращает тип ограничения на аудиторию для изменения лимита наименования, а также текст описание ограничений.
        /// </summary>
        /// <param name="auditoriumId"></param>
        LockType IsAuditoriumLockedToChangeNameLmit( Guid auditoriumId );

        /// <summary>
        /// Возвращает тип ограничения на пункт для удаления, а также текст описание ограничений.
        /// </summary>
        /// <param name="stationId"></param>
        LockType IsStationLocked( Guid stationId );

        /// <summary>
        /// Возвращает тип ограничения на пункт для изменения, а также текст описание ограничений.
        /// </summary>
        /// <param name="stationId"></param>
        LockType IsStationLockedToChange( Guid stationId );

        /// <summary>
        /// Возвращает тип ограничения на пункт для изменения, а также текст описание ограничений.
        /// </summary>
        /// <param name="stationId"></param>
        LockType IsStationCodeLockedToChange( Guid stationId );

        /// <summary>
        /// Возвращает тип ограничения на работника ППЭ для удаления, а также текст описание ограничений.
        /// </summary>
        /// <param name="workerId"></param>
        LockType IsStationWorkerLockedToDelete( Guid workerId );

        /// <summary>
        /// Возвращает тип ограничения на работника ППЭ для редактирования, а также текст описание ограничений.
        /// </summary>
        /// <param name="workerId"></param>
        LockType IsStationWorkerLockedToChange( Guid workerId );

        /// <summary>
        /// Проверка аккредитации работника ППЭ.
        /// </summary>
        /// <param name="workerId"></param>
        /// <param name="subjectCode"></param>
        /// <returns></returns>
        LockType IsStationWorkerSubjectLocked( Guid workerId, Int32 subjectCode );

        /// <summary>
        /// Возвращает тип ограничения на пункт для удаления, а также текст описание ограничений.
        /// </summary>
        /// <param name="workerId"></param>
        /// <param name="stationId"></param>
        LockType IsStationWorkerOnStationLocked( Guid workerId, Guid stationId );

        /// <summary>
        /// Возвращает тип ограничения на пункт для проведения экзамена сотрудникам, а также текст описание ограничений.
        /// </summary>
        /// <param name="stationId"></param>
        /// <param name="examId"></param>
        /// <param name="examdate"></param>
        LockType IsStationExamLocked( Guid stationId, Int32 examId, String examdate );

        /// <summary>
        /// Пункты, добавляемые в календарь.
        /// </summary>
        /// <returns></returns>
        HashSet<PlacesDto> GetPlacesLocked();

        /// <summary>
        /// Площадки, которые назначены на экзамен участников.
        /// </summary>
        /// <returns></returns>
        HashSet<Guid> GetAreasLockedToDelete();

        /// <summary>
        /// Площадки, которые назначены на экзамен участников.
        /// </summary>
        /// <returns></returns>
        HashSet<Guid> GetAreasLockedToChange();

        /// <summary>
        /// Пункты, добавляемые в календарь
        /// </summary>
        /// <returns></returns>
        HashSet<Guid> GetStationsLockedIds();

        /// <summary>
        /// Возвращает идентификаторы доступных пунктов для изменения.
        /// </summary>
        /// <returns>Идентификаторы доступных пунктов для изменения.</returns>
        HashSet<Guid> GetStationsCodeLockedToChangeIds();

        /// <summary>
        /// Возвращает ограничения на пункты для изменения.
        /// </summary>
        /// <returns>Возвращает ограничения на пункты для изменения.</returns>
        HashSet<Guid> GetStationsLockedToChange();

        /// <summary>
        /// Аудитории, которые назначены на экзамен участников.
        /// </summary>
        /// <returns></returns>
        HashSet<Guid> GetAuditoriumsLockedToDelete();

        /// <summary>
        /// Аудитории, которые назначены на экзамен участников.
        /// </summary>
        /// <returns></returns>
        HashSet<Guid> GetAuditoriumsLockedToChangeCodeDirection();

        /// <summary>
        /// Аудитории, которые назначены на экзамен участников, но не МИАЦом.
        /// </summary>
        /// <returns></returns>
        HashSet<Guid> GetAuditoriumsLockedToChangeNameLmit();

        /// <summary>
        /// Школы, которые есть в расписании 
        /// экзамена участников.
        /// </summary>
        /// <returns></returns>
        HashSet<Guid> GetSchoolsLockedToDelete();

        /// <summary>
        /// Школы , которые запрещены к изменению признака "Виртуальная школа".
        /// </summary>
        /// <returns></returns>
        HashSet<Guid> GetSchoolsLockedToChangeIsVirtual();

        /// <summary>
        /// Участники, которые назначены на экзамен участников.
        /// </summary>
        /// <returns></returns>
        HashSet<Guid> GetParticipantsLockedToDelete();

        /// <summary>
        /// Участники, которые не доступны для редактирования.
        /// </summary>
        /// <returns></returns>
        HashSet<Guid> GetParticipantsLockedToChange();

        /// <summary>
        /// Участники, которые добавлены в ЭЦР комиссии на определенную дату.
        /// </summary>
        HashSet<Guid> GetParticipantsLockedToDropout();

        /// <summary>
        /// Работники ППЭ, которые назначены на экзамен сотрудников.
        /// </summary>
        /// <returns></returns>
        HashSet<Guid> GetStationWorkersLockedToDelete();

        /// <summary>
        /// Работники ППЭ, которые получили бланки.
        /// </summary>
        /// <returns></returns>
        HashSet<Guid> GetStationWorkersLockedByHasBlanksIds();

        /// <summary>
        /// Работники ППЭ, которые выгружены на ППЭ.
        /// </summary>
        /// <returns></returns>
        HashSet<Guid> GetStationWorkersInExportPpeIds();

        /// <summary>
        /// Работники ППЭ, которые назначены в обсервере.
        /// </summary>
        /// <returns></returns>
        HashSet<Guid> GetStationWorkersInSeatingIds();

        /// <summary>
        /// Работники ППЭ, которые получили удостоверения. 
        /// </summary>
        /// <returns></returns>
        HashSet<Guid> GetStationWorkersLockedByHasCertificateIds();

        /// <summary>
        /// Органы управления, которые назначены на сборы.
        /// </summary>
        /// <returns></returns>
        HashSet<Guid> GetGovernmentsLockedToDelete();

        /// <summary>
        /// Школы которые закреплены за органами управления.
        /// </summary>
        /// <returns></returns>
        HashSet<Guid> GetGovernmentsLockedToChange();

        /// <summary>
        /// Получает ограничения на экзамент пункта.
        /// </summary>
        /// <returns></returns>
        HashSet<StationsExamsDto> GetStationExamsLocked();

        /// <summary>
        /// Подсчитывает ограничения на удаление в пунктах.
        /// </summary>
        void FillLocksForDeletions();

        /// <summary>
        /// Получает тип ограничения на участника для удаления, а также текст описание ограничений.
        /// </summary>
        /// <param name="participantId"></param>
        LockType GetParticipantLocksToDelete( Guid participantId );

        /// <summary>
        /// Получает тип ограничения на участника для редактирования, а также текст описание ограничений.
        /// </summary>
        /// <param name="participantId"></param>
        LockType GetParticipantLocksToChange( Guid participantId );

        /// <summary>
        /// Получает тип ограничения на участника для редактирования предметов, 
        /// а также текст описание ограничений.
        /// </summary>
        /// <param name="participantId"></param>
        LockType GetParticipantSubjectsLocksToChange( Guid participantId );

        /// <summary>
        /// Получает тип ограничения на участника для редактирования профильных предметов, 
        /// а также текст описание ограничений.
        /// </summary>
        /// <param name="participantId"></param>
        LockType GetParticipantProfSubjectsLocksToChange( Guid participantId );

        /// <summary>
        /// Получает тип ограничения на изменение работника ППЭ.
        /// </summary>
        /// <param name="workerId"></param>
        LockType GetStationWorkerLocksToChange( Guid workerId );

        /// <summary>
        /// Получает тип ограничения на удаление работника ППЭ.
        /// </summary>
        /// <param name="workerId"></param>
        LockType GetStationWorkerLocksToDelete( Guid workerId );

        /// <summary>
        /// Проверка аккредитации работника ППЭ.
        /// </summary>
        /// <param name="workerId"></param>
        /// <param name="subjectCode"></param>
        LockType GetStationWorkerSubjectLocks( Guid workerId, Int32 subjectCode );

        /// <summary>
        /// Получает тип ограничения на изменение кода пункта.
        /// </summary>
        /// <param name="stationId"></param>
        LockType GetStationCodeLocksToChange( Guid stationId );

        /// <summary>
        /// Получает ограничения для удаления пункта.
        /// </summary>
        /// <param name="stationId"></param>
        LockType GetStationLocks( Guid stationId );

        /// <summary>
        /// Проверяет наличие ограничений на редактирования пункта.
        /// </summary>
        /// <param name="stationId"></param>
        LockType GetStationLocksToChange( Guid stationId );

        /// <summary>
        /// проверяет, что участников добавлен в выпад с недопуском
        /// </summary>
        /// <param name="partisipantId"></param>
        /// <param name="subjectCode"></param>
        /// <returns></returns>
        bool IsParticipantInvalidResult( Guid partisipantId, Int32 subjectCode );

        /// <summary>
        /// проверяет, что участников добавлен в выпад с недопуском
        /// </summary>
        /// <param name="partisipantId"></param>
        /// <returns></returns>
        bool IsParticipantInvalidResult( Guid partisipantId );

        /// <summary>
        /// получает список предметов, по которым участников добавлен в выпад с недопуском
        /// </summary>
        /// <param name="participantId"></param>
        /// <returns></returns>
        int[] GetInvalidResults( Guid participantId );

        /// <summary>
        /// получает id экзамена, для которого есть выпад с недопуском
        /// </summary>
        /// <param name="participantId"></param>
        /// <param name="subjectCode"></param>
        /// <returns></returns>
        int? GetInvalidResultExam( Guid participantId, Int32 subjectCode );

        #endregion
    }
}
