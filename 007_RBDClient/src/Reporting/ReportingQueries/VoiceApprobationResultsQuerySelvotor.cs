/*
 * Reports the results of the oral part's trial run. For every non-deleted D sheet linked through
 * the barcode mapping table to an R sheet, the query returns the participant, school, station,
 * auditorium, subject, per-task marks and summed primary mark. The subclass changes only the SQL
 * text. Each result row is mapped by column name onto VoiceApprobationResultsItem, whose FullName
 * is built from the three name columns rather than read from the query.
 */
using System;
using System.Linq;
using Castle.ActiveRecord.Queries;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Domain;
using RBD.Client.Domain.QueryObject;
using RBD.Client.Extensions;

namespace RBD.Client.Reporting.ReportingQueries
{
    /// <summary>
    /// Результаты апробации устной части
    /// </summary>
    public class VoiceApprobationResultsQuerySelvotor : VoiceApprobationResultsQuery
    {
        /// <summary>
        /// The text reads the participant, sheet and mark tables of the databases named in it
        /// directly. It joins R sheets to D sheets only through the mapping table's Barcode_R and
        /// StuffCode columns, so a D sheet without a mapping row does not appear at all.
        /// SubjectName is looked up by the mapping table's SubjectCode, not by the R sheet's. Rows
        /// come back sorted by school code, then by the space-joined surname, name and second name.
        /// </summary>
        protected override string Query
        {
            // The qwe block gives one row per sheet, with PrimaryMark as the int sum of all its
            // mark rows whatever their task number. Blocks asd1 to asd8 each pick that sheet's
            // mark for one task; asd1 also supplies station, auditorium and subject. TestResultD
            // joins the eight marks, each followed by the parenthesized number written after it in
            // the text. For example, marks 1,4,2,0,2,3,1,2 give 1(1)4(5)2(3)0(2)2(2)3(3)1(2)2(2),
            // and PrimaryMarkD 15 if the sheet has no other mark rows. These are left joins, so a
            // task with no mark row yields NULL. Under SQL Server's default null concatenation,
            // the whole TestResultD is then NULL.
            get
            {
                // This override has no {0}-{2} placeholders, so the territory, area and school
                // filters of the base class have no effect on it.
                return @"select  poi.ParticipantID,
poi.SchoolCode ,poi.ShortName AS SchoolShortName
,poi.pClass,asd1.StationCode,asd1.auditoriumcode
,asd1.SubjectName
,poi.Surname, poi.Name, poi.SecondName
,asd1.c1+'(1)'+asd2.c2+'(5)'+asd3.c3+'(3)'+asd4.c4+'(2)'+asd5.c5+'(2)'+asd6.c6+'(3)'+asd7.c7+'(2)'+asd8.c8+'(2)' as TestResultD
,qwe.PrimaryMark as PrimaryMarkD
--,asd1.c1,asd2.c2,asd3.c3,asd4.c4,asd5.c5,asd6.c6,asd7.c7,asd8.c8
from
(
select 
distinct  p.ParticipantID
,d.SheetID
,r.ExamDate
,r.SubjectCode
,sum(cast( md.MarkValue as int)) as PrimaryMark




from erbd_ege_reg_16_77_app.dbo.rbd_Participants p
inner join  erbd_ege_reg_16_77_app.dbo.sht_Sheets_R r on r.ParticipantID=p.ParticipantID
inner join aprobaciya_2016.dbo.Лист1$ cv on cv.Barcode_R=r.Barcode
inner join  erbd_ege_reg_16_77_app.dbo.sht_Sheets_D d on d.[SheetCode]=cv.StuffCode
inner join erbd_ege_reg_16_77_app.dbo.sht_FinalMarks_D  md on d.SheetID=md.SheetFK

where d.DeleteType=0
group by p.ParticipantID,d.SheetID,r.ExamDate,r.SubjectCode

)qwe

left outer join
(select p.ParticipantID,d.SheetID,r.VariantCode,md.MarkValue as c1
,r.StationCode,r.auditoriumcode,sub.SubjectName
from erbd_ege_reg_16_77_app.dbo.rbd_Participants p
inner join  erbd_ege_reg_16_77_app.dbo.sht_Sheets_R r on r.ParticipantID=p.ParticipantID
inner join aprobaciya_2016.dbo.Лист1$ cv on cv.Barcode_R=r.Barcode
inner join  erbd_ege_reg_16_77_app.dbo.sht_Sheets_D d on d.[SheetCode]=cv.StuffCode
inner join erbd_ege_reg_16_77_app.dbo.sht_FinalMarks_D  md on d.SheetID=md.SheetFK
inner join erbd_ege_reg_16_77_app.dbo.dat_Subjects sub on sub.SubjectCode=cv.SubjectCode
where md.TaskNumber=1
and d.DeleteType=0
)asd1 on qwe.SheetID=asd1.SheetID
left outer join
(select p.ParticipantID,d.SheetID,r.VariantCode,md.MarkValue as c2
from erbd_ege_reg_16_77_app.dbo.rbd_Participants p
inner join  erbd_ege_reg_16_77_app.dbo.sht_Sheets_R r on r.ParticipantID=p.ParticipantID
inner join aprobaciya_2016.dbo.Лист1$ cv on cv.Barcode_R=r.Barcode
inner join  erbd_ege_reg_16_77_app.dbo.sht_Sheets_D d on d.[SheetCode]=cv.StuffCode
inner join erbd_ege_reg_16_77_app.dbo.sht_FinalMarks_D  md on d.SheetID=md.SheetFK
where md.TaskNumber=2
and d.DeleteType=0

)asd2 on qwe.SheetID=asd2.SheetID
left outer join
(select p.ParticipantID,d.SheetID,r.VariantCode,md.MarkValue as c3
from erbd_ege_reg_16_77_app.dbo.rbd_Participants p
inner join  erbd_ege_reg_16_77_app.dbo.sht_Sheets_R r on r.ParticipantID=p.ParticipantID
inner join aprobaciya_2016.dbo.Лист1$ cv on cv.Barcode_R=r.Barcode
inner join  erbd_ege_reg_16_77_app.dbo.sht_Sheets_D d on d.[SheetCode]=cv.StuffCode
inner join erbd_ege_reg_16_77_app.dbo.sht_FinalMarks_D  md on d.SheetID=md.SheetFK
where md.TaskNumber=3
and d.DeleteType=0

)asd3 on qwe.SheetID=asd3.SheetID
left outer join
(select p.ParticipantID,d.SheetID,r.VariantCode,md.MarkValue as c4
from erbd_ege_reg_16_77_app.dbo.rbd_Participants p
inner join  erbd_ege_reg_16_77_app.dbo.sht_Sheets_R r on r.ParticipantID=p.ParticipantID
inner join aprobaciya_2016.dbo.Лист1$ cv on cv.Barcode_R=r.Barcode
inner join  erbd_ege_reg_16_77_app.dbo.sht_Sheets_D d on d.[SheetCode]=cv.StuffCode
inner join erbd_ege_reg_16_77_app.dbo.sht_FinalMarks_D  md on d.SheetID=md.SheetFK
where md.TaskNumber=4
and d.DeleteType=0

)asd4 on qwe.SheetID=asd4.SheetID
left outer join
(select p.ParticipantID,d.SheetID,r.VariantCode,md.MarkValue as c5
from erbd_ege_reg_16_77_app.dbo.rbd_Participants p
inner join  erbd_ege_reg_16_77_app.dbo.sht_Sheets_R r on r.ParticipantID=p.ParticipantID
inner join aprobaciya_2016.dbo.Лист1$ cv on cv.Barcode_R=r.Barcode
inner join  erbd_ege_reg_16_77_app.dbo.sht_Sheets_D d on d.[SheetCode]=cv.StuffCode
inner join erbd_ege_reg_16_77_app.dbo.sht_FinalMarks_D  md on d.SheetID=md.SheetFK
where md.TaskNumber=5
and d.DeleteType=0

)asd5 on qwe.SheetID=asd5.SheetID
left outer join
(select p.ParticipantID,d.SheetID,r.VariantCode,md.MarkValue as c6
from erbd_ege_reg_16_77_app.dbo.rbd_Participants p
inner join  erbd_ege_reg_16_77_app.dbo.sht_Sheets_R r on r.ParticipantID=p.ParticipantID
inner join aprobaciya_2016.dbo.Лист1$ cv on cv.Barcode_R=r.Barcode
inner join  erbd_ege_reg_16_77_app.dbo.sht_Sheets_D d on d.[SheetCode]=cv.StuffCode
inner join erbd_ege_reg_16_77_app.dbo.sht_FinalMarks_D  md on d.SheetID=md.SheetFK
where md.TaskNumber=6
and d.DeleteType=0

)asd6 on qwe.SheetID=asd6.SheetID
left outer join
(select p.ParticipantID,d.SheetID,r.VariantCode,md.MarkValue as c7
from erbd_ege_reg_16_77_app.dbo.rbd_Participants p
inner join  erbd_ege_reg_16_77_app.dbo.sht_Sheets_R r on r.ParticipantID=p.ParticipantID
inner join aprobaciya_2016.dbo.Лист1$ cv on cv.Barcode_R=r.Barcode
inner join  erbd_ege_reg_16_77_app.dbo.sht_Sheets_D d on d.[SheetCode]=cv.StuffCode
inner join erbd_ege_reg_16_77_app.dbo.sht_FinalMarks_D  md on d.SheetID=md.SheetFK
where md.TaskNumber=7
and d.DeleteType=0

)asd7 on qwe.SheetID=asd7.SheetID
left outer join
(select p.ParticipantID,d.SheetID,r.VariantCode,md.MarkValue as c8
from erbd_ege_reg_16_77_app.dbo.rbd_Participants p
inner join  erbd_ege_reg_16_77_app.dbo.sht_Sheets_R r on r.ParticipantID=p.ParticipantID
inner join aprobaciya_2016.dbo.Лист1$ cv on cv.Barcode_R=r.Barcode
inner join  erbd_ege_reg_16_77_app.dbo.sht_Sheets_D d on d.[SheetCode]=cv.StuffCode
inner join erbd_ege_reg_16_77_app.dbo.sht_FinalMarks_D  md on d.SheetID=md.SheetFK
where md.TaskNumber=8
and d.DeleteType=0
)asd8 on qwe.SheetID=asd8.SheetID
left outer join
(select p.ParticipantID
,p.Surname+' '+p.Name+' '+p.SecondName as fio
,p.Surname, p.Name, p.SecondName
,s.SchoolCode,s.SchoolName,s.ShortName
,p.pClass
from erbd_ege_reg_16_77_app.dbo.rbd_Participants p
inner join erbd_ege_reg_16_77_app.dbo.rbd_Schools s on s.SchoolID=p.SchoolRegistration
where p.DeleteType=0
and s.DeleteType=0
)poi on qwe.ParticipantID=poi.ParticipantID

where 1=1
--and qwe.SubjectCode=30

order by poi.SchoolCode,poi.fio";
            }
        }
    }

    /// <summary>
    /// The property names must match the column aliases in both queries, because rows are mapped by
    /// name.
    /// </summary>
    public class VoiceApprobationResultsItem
    {
        /// <summary>
        /// ParticipantID, the school columns and the name columns come from the poi block. That
        /// block keeps only participants and schools with DeleteType 0. Because it is left-joined,
        /// a sheet whose participant or school is deleted still yields a row, with these columns
        /// NULL.
        /// </summary>
        public Guid ParticipantId { get; set; }
        /// <summary>
        /// Фамилия
        /// </summary>
        public string Surname { get; set; }
        /// <summary>
        /// Имя
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Отчество
        /// </summary>
        public string SecondName { get; set; }
        /// <summary>
        /// Класс обучения
        /// </summary>
        public string pClass { get; set; }
        /// <summary>
        /// Название предмета
        /// </summary>
        public string SubjectName { get; set; }
        /// <summary>
        /// Номер пункта проведения экзамена
        /// </summary>
        public int StationCode { get; set; }
        /// <summary>
        /// Номер аудитории проведения экзамена
        /// </summary>
        public string AuditoriumCode { get; set; }
        /// <summary>
        /// Результаты по заданиям
        /// </summary>
        public string TestResultD { get; set; }
        /// <summary>
        /// Первичный балл
        /// </summary>
        public int PrimaryMarkD { get; set; }
        /// <summary>
        /// Код образовательной организации
        /// </summary>
        public int SchoolCode { get; set; }
        /// <summary>
        /// Краткое наименование ОО
        /// </summary>
        public string SchoolShortName { get; set; }
        /// <summary>
        /// Фамилия Имя Отчество участника сдачи
        /// </summary>
        public string FullName { get { return FioExtensions.GetFullName(Surname, Name, SecondName); } }
    }
}
