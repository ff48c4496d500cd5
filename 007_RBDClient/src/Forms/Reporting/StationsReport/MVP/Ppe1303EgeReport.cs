/*
 * Builds the positioned text items for one page of a station seating form drawn over a blank image
 * resource. The output covers header codes, the exam date, the director and officials, one row per
 * auditorium, a participant total, page numbering and cross-out marks on pages after the first.
 * The report and exam items, the PrintAgentName and ParticipantAuditoriumsOnly flags,
 * GenerateRegistrationCode and PersonalNumber come from the base class. PrepareTexts is called
 * once per page with that page's auditoriums.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using RBD.Client.Common;
using RBD.Client.Common.Entity.Reporting;

namespace RBD.Client.Forms.Reporting.StationsReport.MVP {
  class Ppe1303EgeReport : Ppe1303Report {
    public Ppe1303EgeReport(StationsReportItem reportItem, StationsReportExamsItem examItem)
      : base(reportItem, examItem) {}

    protected override string ResourceName {
      get { return "ppe_13_03_blank"; }
    }

    /// <summary>
    /// Vertical spacing of auditorium rows in form pixels; rows start at Y 779, so index 2 starts
    /// at 779 + 2 * 107 = 993.
    /// </summary>
    protected override float AudienceRowHeight {
      get { return 107; }
    }

    #region Отчеты ППЭ
    public override IList<ReportText> PrepareTexts(IList<SRAuditoriumsItem> audienceItems, int pageNumber, int totalPages) {
      var texts = new List<ReportText>();
      // Код области
      string regionCode = ReportItem.RegionCode.ToString("00");
      texts.Add(new ReportText(regionCode, 16, new PointF(427, 83), new Size(233, 95)));
      // Код МСУ
      string governmentCode = ReportItem.GovernmentCode.ToString("000");
      texts.Add(new ReportText(governmentCode, 16, new PointF(694, 83), new Size(233, 95)));
      // Код ППЭ
      string stationCode = ReportItem.StationCode.ToString("0000");
      texts.Add(new ReportText(stationCode, 16, new PointF(962, 83), new Size(232, 95)));
      // Код предмета
      string subjectCode = ExamItem.SubjectCode.ToString("00");
      texts.Add(new ReportText(subjectCode, 16, new PointF(1318, 82), new Size(233, 96)));
      // Название предмета
      string subjectName = ExamItem.SubjectName.Substring(0, 3).ToUpper();
      texts.Add(new ReportText(subjectName, 16, new PointF(1573, 83), new Size(262, 96)));

      // Дата проведения
      DateTime examDate = DateTime.ParseExact(ExamItem.ExamDate, "yyyy.MM.dd", null);
      // Day, month and year go into three separate boxes.
      texts.Add(new ReportText(examDate.ToString("dd"), 16, new PointF(1964, 95), new Size(140, 70)));
      texts.Add(new ReportText(examDate.ToString("MM"), 16, new PointF(2204, 95), new Size(140, 70)));
      texts.Add(new ReportText(examDate.ToString("yyyy"), 16, new PointF(2445, 95), new Size(234, 70)));

      // Руководитель ППЭ
      string directorShortNameText = ExamItem.DirectorShortName;
      texts.Add(new ReportText(directorShortNameText, 16, new PointF(953, 1975), new Size(613, 96)));

      string gekShortName;
      // Both officials come from the current exam item.
      if(PrintAgentName) {
        // Член ГЭК
        gekShortName = ExamItem.AuthorizedGekFirst.FIO;
        texts.Add(new ReportText(gekShortName, 16, new PointF(952, 2128), new Size(612, 96)));

        gekShortName = ExamItem.AuthorizedGekSecond.FIO;
        texts.Add(new ReportText(gekShortName, 16, new PointF(952, 2280), new Size(612, 95)));
      }

      // код регистрации
      string registrationCode = GenerateRegistrationCode(ExamItem.PlantingDate).ToString();
      texts.Add(new ReportText(registrationCode, 16, new PointF(1753, 2282), new PointF(2365, 2378)));

      // Рассадка участников
      for(int audienceItemIndex = 0; audienceItemIndex < audienceItems.Count; audienceItemIndex++) {
        var audienceItem = audienceItems[audienceItemIndex];
        // Each row's top is offset from 779 by its index on this page, not by its position in the
        // whole report.
        float rowY = 779 + AudienceRowHeight * audienceItemIndex;

        // номер аудитории
        string auditoriumCode = audienceItem.AuditoriumCode.PadLeft(4, '0');
        for(int digitIndex = 0; digitIndex < 4; digitIndex++) {
          // Digit cells sit 59 px apart from X 153; Y is the row's vertical centre plus 3.
          texts.Add(ReportText.Center(auditoriumCode[digitIndex].ToString(), 15, new PointF(153 + 59 * digitIndex, rowY + AudienceRowHeight / 2 + 3)));
        }

        // количество участников
        if(ParticipantAuditoriumsOnly) {
          // Prints hundreds, tens and units in separate cells, e.g. 27 gives 0, 2, 7; a count of
          // 1000 or more loses its thousands digit.
          texts.Add(ReportText.Center(((audienceItem.PlantingPeoples / 100) % 10).ToString(), 15, new PointF(1528, rowY + AudienceRowHeight / 2 + 3)));
          texts.Add(ReportText.Center(((audienceItem.PlantingPeoples / 10) % 10).ToString(), 15, new PointF(1587, rowY + AudienceRowHeight / 2 + 3)));
          texts.Add(ReportText.Center(((audienceItem.PlantingPeoples / 1) % 10).ToString(), 15, new PointF(1646, rowY + AudienceRowHeight / 2 + 3)));
        }
      }

      if(ParticipantAuditoriumsOnly) {
        // The total covers only the auditoriums passed in for this page.
        long totalPlantingPeoples = audienceItems.Sum(x => x.PlantingPeoples);
        // The total line always uses row index 10, Y 779 + 10 * 107 = 1849, whatever the number of
        // auditoriums on the page.
        float rowY = 779 + AudienceRowHeight * 10;

        texts.Add(ReportText.Center(((totalPlantingPeoples / 100) % 10).ToString(), 15, new PointF(1528, rowY + AudienceRowHeight / 2 + 3)));
        texts.Add(ReportText.Center(((totalPlantingPeoples / 10) % 10).ToString(), 15, new PointF(1587, rowY + AudienceRowHeight / 2 + 3)));
        texts.Add(ReportText.Center(((totalPlantingPeoples / 1) % 10).ToString(), 15, new PointF(1646, rowY + AudienceRowHeight / 2 + 3)));
      }

      // Номер страницы

      texts.Add(new ReportText(pageNumber.ToString(), 16, new PointF(2953, 2283), new PointF(3089, 2377)));
      texts.Add(new ReportText(totalPages.ToString(), 16, new PointF(3176, 2283), new PointF(3312, 2377)));

      // From page 2 on, cross-out marks are added to the list before the organizer code.
      if(pageNumber > 1) PrintXXX(texts);

      // Код организатора ППЭ
      texts.Add(new ReportText(PersonalNumber, 16, new PointF(2410, 2282), new PointF(2865, 2378)));

      return texts;
    }
    #endregion

    /// <summary>
    /// Adds five centred "X X X" marks at fixed positions, four at Y 432 and one at Y 447.
    /// </summary>
    protected override void PrintXXX(List<ReportText> texts) {
      texts.Add(ReportText.Center("X X X", 15, new PointF(520, 432)));
      texts.Add(ReportText.Center("X X X", 15, new PointF(1166, 432)));
      texts.Add(ReportText.Center("X X X", 15, new PointF(1825, 432)));
      texts.Add(ReportText.Center("X X X", 15, new PointF(2560, 447)));
      texts.Add(ReportText.Center("X X X", 15, new PointF(3227, 432)));
    }
  }
}
