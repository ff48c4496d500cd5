using System;
using System.Drawing;

namespace RBD.Client.Forms.Reporting.StationsReport.MVP {
  public class QrCodeHelper {
    public static string GetCode(
      string reportCode,
      int examForm, 
      int pageNumber, 
      int pageCount, 
      RBD.Client.Common.Entity.Reporting.StationsReportItem reportItem,
      RBD.Client.Common.Entity.Reporting.StationsReportExamsItem examItem,
      int auditoriumNumber,
      int gveType) {
      return GetCode(reportCode, examForm, pageNumber, pageCount, examItem.ExamDate, examItem.SubjectCode, reportItem.RegionCode, reportItem.StationCode, auditoriumNumber, gveType);
    }

    public static string GetCode(
      string reportCode,
      int examForm,
      int pageNumber,
      int pageCount,
      string examDate,
      int subjectCode,
      int regionCode,
      int stationCode,
      int auditoriumNumber,
      int gveType) {
      // The print time is taken from the local clock as month, day and hour, so the same form
      // printed in another hour yields a different code.
      string nowDateTimeStr = DateTime.Now.ToString("MMddHH");
      // Numeric parts are zero-padded to fixed widths so the text can be split by position, for
      // example page 1 of 3 becomes "0103"; values wider than their width are not cut and shift
      // every later field.
      var qrCodeText = string.Format("{0}{1:D1}{2:D2}{3:D2}{4}{5:D2}{6:D2}{7:D4}{8:D4}{9:D1}{10}",
        reportCode,    // На какой форме подтверждается выполнение процедуры? - 3 символа
        examForm,          // на каком мероприятии выполняются процедуры по ППЭ? - 1 символ
        pageNumber,              // Номер страницы - 2 цифры
        pageCount,               // Всего страниц - 2 цифры
        examDate.Substring(4).Replace(".", string.Empty),  // Дата проведения экзамена - 4 знака: месяц и число
        subjectCode,  // Код учебного предмета 2 цифры (как в Таблице 4.33
        regionCode,     // Код субъекта РФ 2 символа (зафиксировано)
        stationCode,          // Код ППЭ - 4 символа (из ролкол)
        auditoriumNumber,      // Код аудитории - 4 цифры (из Аудитории, которая в Таблице 4.27.2)
        gveType,      // Вид ГВЭ - целочисленное - 1 цифра
        nowDateTimeStr);    // Время печати отчета - 6 цифр
      return qrCodeText;
    }

    public static System.Drawing.Image GetImage(string text) {
      var qrGenerator = new QRCoder.QRCodeGenerator();
      // The lowest error correction level keeps the code smallest for the given text.
      var qrCodeData = qrGenerator.CreateQrCode(text, QRCoder.QRCodeGenerator.ECCLevel.L);
      var qrCode = new QRCoder.QRCode(qrCodeData);
      return qrCode.GetGraphic(20, Color.Black, Color.White, null, 15, 4, true);
    }
  }
}
