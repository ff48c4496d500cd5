/*
 * Variant of the Ppe132 station report that marks itself with IsTom, uses its own blank resource
 * and places crossed-out marks at four fixed spots. ReportText describes one piece of text to draw
 * on a blank: its string, font size, anchor point, optional bounding block, drawing direction and
 * whether the point is treated as centred.
 */
using System.Collections.Generic;
using System.Drawing;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Domain;

namespace RBD.Client.Forms.Reporting.StationsReport.MVP
{
   internal class Ppe132ReportTom: Ppe132Report
   {
      public Ppe132ReportTom(
         StationsReportItem reportItem, 
         StationsReportExamsItem examItem)
         : base(reportItem, examItem)
      {
         IsTom = true;
      }

      protected override string ResourceName
      {
         get
         {
            return "_13_02_tom_blank";
         }
      }

      /// <summary>
      /// Adds four "X X X" marks at font size 15, all on the row at Y 492, with X positions spread
      /// across the blank.
      /// </summary>
      protected override void PrintXXX(List<ReportText> texts)
      {
           texts.Add(ReportText.Center("X X X", 15, new PointF(831, 492)));
           texts.Add(ReportText.Center("X X X", 15, new PointF(1612, 492)));
           texts.Add(ReportText.Center("X X X", 15, new PointF(2431, 492)));
           texts.Add(ReportText.Center("X X X", 15, new PointF(3333, 492)));
      }
   }

   public class ReportText
   {
      const int DefaultFontSize = 20;

      public ReportText(string text, PointF location) :
         this (text, DefaultFontSize, location, null)
      {

      }

      public ReportText(string text, PointF location, Size blockSize) :
         this(text, DefaultFontSize, location, blockSize)
      {

      }

      public ReportText(string text, int fontSize, PointF location) :
         this(text, fontSize, location, null)
      {

      }

      public ReportText(string text, int fontSize, PointF location, Size? blockSize)
      {
         Text = text;
         Location = location;
         BlockSize = blockSize;
         FontSize = fontSize;
      }

      public ReportText(string text, int fontSize, PointF location, PointF locationEnd)
      {
          Text = text;
          Location = location;
          // The block spans from the start point to the end point. For example, start (100, 50)
          // and end (400, 80) give a 300 by 30 block, and the int cast drops fractions.
          var width = (int) (locationEnd.X - location.X);
          var height = (int)(locationEnd.Y - location.Y);
          BlockSize = new Size(width, height);
          FontSize = fontSize;
      }

      public string Text { get; private set; }

      public PointF Location { get; private set; }

      public Size? BlockSize { get; private set; }

      public int FontSize { get; private set; }

      public bool CenterLocation { get; private set; }

      public Direction Direction { get; set; }

      /// <summary>
      /// Only this factory sets CenterLocation to true; every constructor leaves it false.
      /// </summary>
      public static ReportText Center(string text, int fontSize, PointF location)
      {
         return new ReportText(text, fontSize, location, null) { CenterLocation = true };
      }
   }
}
