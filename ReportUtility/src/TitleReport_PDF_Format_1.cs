/*
 * Writes the title page into an iTextSharp document as one unnumbered chapter headed by the report
 * title. The company name comes next. Then, each only when enabled or non-empty, come sections for
 * extra text, audit trail, batch details and the first device, each a bulleted list of label and
 * value pairs. The chapter is added only after all sections are built. Any exception is logged and
 * swallowed, so a failure leaves the document without the title page.
 */
using System;
using System.Globalization;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace com.dalrodor.reportutil
{
  internal class TitleReport_PDF_Format_1 : TitleReport
  {
    /// <summary>
    /// Margins are fractions of the page size: the horizontal ones of the width, the vertical ones
    /// of the height. A fraction of 0.1 on a 595-point-wide page gives 59.5 points. Left and right
    /// both take the fraction at RIGHT_MARGIN_INDEX, so they are always equal.
    /// </summary>
    private void SetMargins(iTextSharp.text.Document document)
    {
      float WIDTH = document.PageSize.Width;
      float HEIGHT = document.PageSize.Height;
      document.SetMargins(WIDTH * Margins[ReportConstants.RIGHT_MARGIN_INDEX],
        WIDTH * Margins[ReportConstants.RIGHT_MARGIN_INDEX],
        HEIGHT * Margins[ReportConstants.TOP_MARGIN_INDEX],
        HEIGHT * Margins[ReportConstants.BOTTOM_MARGIN_INDEX]);
    }

    internal override void Generate(Document document)
    {
      try
      {
        ReportLogger.Write("TitleReport_PDF_Format_1 @ Generate() ------------------------ ");

        SetMargins(document);
        Paragraph p1 = new Paragraph(ReportInputs.ReportTitle, ReportConstants.REPORT_TITLE_FONT);
        p1.SetAlignment("CENTER");
        // The title paragraph becomes the chapter heading, so it prints centred in the title font
        // at the top of the chapter.
        Chapter chapter = new Chapter(p1, 1);

        // A depth of zero keeps iTextSharp from printing the chapter number 1 before the title.
        chapter.NumberDepth = 0;
        Paragraph p2 = new Paragraph(ReportInputs.CompanyName, ReportConstants.REPORT_SUB_TITLE_FONT);
        p2.SetAlignment("CENTER");
        chapter.Add(p2);

        // This blank paragraph is reused as a spacer after the extra text and after the batch
        // list.
        Paragraph p3 = new Paragraph("  ");
        chapter.Add(p3);

        if (ReportInputs.AdditionalInformation != "")
        {
          Paragraph p4 = new Paragraph(ReportInputs.AdditionalInformation, ReportConstants.TITLE_PAGE_TEXT_FONT);
          // Sections are added with a numbering depth of zero, so their headings carry no section
          // numbers.
          Section text = chapter.AddSection(p4, 0);
          text.Add(p3);
        }

        if (ReportInputs.IsAuditTrailDLLReport)
        {
          Paragraph p6 = new Paragraph("AuditTrail Details :", ReportConstants.TITLE_PAGE_TOPIC_FONT);
          Section trails = chapter.AddSection(p6, 0);

          // Each list is unordered with a symbol indent of 10 points.
          List trailList = new List(List.UNORDERED, 10);

          // The audit list always has four rows: start, stop, activity and user.
          Paragraph p7 = new Paragraph();
          p7.Add(new Chunk("Start Date Time : ", ReportConstants.TITLE_PAGE_SUB_TOPIC_FONT));
          // Audit times are formatted directly, while the batch times below are first built from
          // tick counts.
          p7.Add(new Chunk(AuditTrailInfo.ReportStartTime.ToString(ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture), ReportConstants.TITLE_PAGE_TEXT_FONT));
          trailList.Add(new ListItem(p7));

          Paragraph p8 = new Paragraph();
          p8.Add(new Chunk("Stop Date Time : ", ReportConstants.TITLE_PAGE_SUB_TOPIC_FONT));
          p8.Add(new Chunk(AuditTrailInfo.ReportStopTime.ToString(ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture), ReportConstants.TITLE_PAGE_TEXT_FONT));
          trailList.Add(new ListItem(p8));

          Paragraph p9 = new Paragraph();
          p9.Add(new Chunk("Activity : ", ReportConstants.TITLE_PAGE_SUB_TOPIC_FONT));
          p9.Add(new Chunk(AuditTrailInfo.Activity, ReportConstants.TITLE_PAGE_TEXT_FONT));
          trailList.Add(new ListItem(p9));

          Paragraph p10 = new Paragraph();
          p10.Add(new Chunk("User : ", ReportConstants.TITLE_PAGE_SUB_TOPIC_FONT));
          p10.Add(new Chunk(AuditTrailInfo.User, ReportConstants.TITLE_PAGE_TEXT_FONT));
          trailList.Add(new ListItem(p10));

          trails.Add(trailList);
        }

        if (ReportInputs.IsBatchInfoInReport)
        {
          // Batch times are tick counts turned into DateTime values and printed in the invariant
          // culture, so the text does not vary with the machine locale.
          DateTime batchStart = new DateTime(BatchInfo.BatchStartTime);
          DateTime batchStop = new DateTime(BatchInfo.BatchStopTime);

          string batchStartText = batchStart.ToString(ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture);
          string batchStopText = batchStop.ToString(ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture);

          Paragraph p4 = new Paragraph("Batch/Test Details :", ReportConstants.TITLE_PAGE_TOPIC_FONT);
          Section batch = chapter.AddSection(p4, 0);
          List batchList = new List(List.UNORDERED, 10);

          Paragraph p5 = new Paragraph();
          p5.Add(new Chunk(BatchInfo.Field1.Key.ToUpper() + " : ", ReportConstants.TITLE_PAGE_SUB_TOPIC_FONT));
          p5.Add(new Chunk(BatchInfo.Field1.Value, ReportConstants.TITLE_PAGE_TEXT_FONT));

          // A field with an empty key is left out of the list, though its paragraph is still
          // built. The start and stop rows below are always listed.
          if (BatchInfo.Field1.Key.Length > 0)
            batchList.Add(new ListItem(p5));

          Paragraph p6 = new Paragraph();
          p6.Add(new Chunk(BatchInfo.Field2.Key.ToUpper() + " : ", ReportConstants.TITLE_PAGE_SUB_TOPIC_FONT));
          p6.Add(new Chunk(BatchInfo.Field2.Value, ReportConstants.TITLE_PAGE_TEXT_FONT));
          if (BatchInfo.Field2.Key.Length > 0)
            batchList.Add(new ListItem(p6));

          Paragraph p7 = new Paragraph();
          p7.Add(new Chunk(BatchInfo.Field3.Key.ToUpper() + " : ", ReportConstants.TITLE_PAGE_SUB_TOPIC_FONT));
          p7.Add(new Chunk(BatchInfo.Field3.Value, ReportConstants.TITLE_PAGE_TEXT_FONT));
          if (BatchInfo.Field3.Key.Length > 0)
            batchList.Add(new ListItem(p7));

          Paragraph p8 = new Paragraph();
          p8.Add(new Chunk(BatchInfo.Field4.Key.ToUpper() + " : ", ReportConstants.TITLE_PAGE_SUB_TOPIC_FONT));
          p8.Add(new Chunk(BatchInfo.Field4.Value, ReportConstants.TITLE_PAGE_TEXT_FONT));
          if (BatchInfo.Field4.Key.Length > 0)
            batchList.Add(new ListItem(p8));

          Paragraph p9 = new Paragraph();
          p9.Add(new Chunk(BatchInfo.Field5.Key.ToUpper() + " : ", ReportConstants.TITLE_PAGE_SUB_TOPIC_FONT));
          p9.Add(new Chunk(BatchInfo.Field5.Value, ReportConstants.TITLE_PAGE_TEXT_FONT));
          if (BatchInfo.Field5.Key.Length > 0)
            batchList.Add(new ListItem(p9));

          Paragraph p10 = new Paragraph();
          p10.Add(new Chunk(BatchInfo.Field6.Key.ToUpper() + " : ", ReportConstants.TITLE_PAGE_SUB_TOPIC_FONT));
          p10.Add(new Chunk(BatchInfo.Field6.Value, ReportConstants.TITLE_PAGE_TEXT_FONT));
          if (BatchInfo.Field6.Key.Length > 0)
            batchList.Add(new ListItem(p10));

          Paragraph p11 = new Paragraph();
          p11.Add(new Chunk("START DATE AND TIME : ", ReportConstants.TITLE_PAGE_SUB_TOPIC_FONT));
          p11.Add(new Chunk(batchStartText, ReportConstants.TITLE_PAGE_TEXT_FONT));
          batchList.Add(new ListItem(p11));

          Paragraph p12 = new Paragraph();
          p12.Add(new Chunk("STOP DATE AND TIME : ", ReportConstants.TITLE_PAGE_SUB_TOPIC_FONT));
          p12.Add(new Chunk(batchStopText, ReportConstants.TITLE_PAGE_TEXT_FONT));
          batchList.Add(new ListItem(p12));

          // The spacer after the list sets the batch details apart from whatever section follows.
          batch.Add(batchList);
          batch.Add(p3);
        }

        // The count check guards the DeviceInfo[0] reads below. Only the first device is shown,
        // however many are listed.
        if (ReportInputs.IsDeviceInfoInReport && DeviceInfo.Count > 0)
        {
          Paragraph p13 = new Paragraph("Data Logger Details :", ReportConstants.TITLE_PAGE_TOPIC_FONT);
          Section devInfo = chapter.AddSection(p13, 0);

          List devList = new List(List.UNORDERED, 10);

          Paragraph p14 = new Paragraph();
          p14.Add(new Chunk("NAME : ", ReportConstants.TITLE_PAGE_SUB_TOPIC_FONT));
          p14.Add(new Chunk(DeviceInfo[0].DeviceName, ReportConstants.TITLE_PAGE_TEXT_FONT));
          devList.Add(new ListItem(p14));

          Paragraph p15 = new Paragraph();
          p15.Add(new Chunk("MAKE : ", ReportConstants.TITLE_PAGE_SUB_TOPIC_FONT));
          p15.Add(new Chunk(DeviceInfo[0].CompanyName, ReportConstants.TITLE_PAGE_TEXT_FONT));
          devList.Add(new ListItem(p15));

          Paragraph p16 = new Paragraph();
          p16.Add(new Chunk("RANGE : ", ReportConstants.TITLE_PAGE_SUB_TOPIC_FONT));
          p16.Add(new Chunk(DeviceInfo[0].GetSensorType, ReportConstants.TITLE_PAGE_TEXT_FONT));
          devList.Add(new ListItem(p16));

          Paragraph p17 = new Paragraph();
          p17.Add(new Chunk("MODEL : ", ReportConstants.TITLE_PAGE_SUB_TOPIC_FONT));
          p17.Add(new Chunk(DeviceInfo[0].ProductCode, ReportConstants.TITLE_PAGE_TEXT_FONT));
          devList.Add(new ListItem(p17));

          // Accuracy and the calibration rows appear only when not the empty string. A null value
          // passes the check and is printed as empty text through the ?? fallback.
          if (DeviceInfo[0].Accuracy != "")
          {
            Paragraph p18 = new Paragraph();
            p18.Add(new Chunk("ACCURACY : ", ReportConstants.TITLE_PAGE_SUB_TOPIC_FONT));
            p18.Add(new Chunk(DeviceInfo[0].Accuracy ?? "", ReportConstants.TITLE_PAGE_TEXT_FONT));
            devList.Add(new ListItem(p18));
          }

          Paragraph p19 = new Paragraph();
          p19.Add(new Chunk("SERIAL No. : ", ReportConstants.TITLE_PAGE_SUB_TOPIC_FONT));
          // The serial is the model code up to and including its first hyphen, plus the serial
          // number, so AB-100 and 5 give AB-5. With no hyphen, only the serial number remains.
          p19.Add(new Chunk(DeviceInfo[0].ProductCode.Substring
            (0, DeviceInfo[0].ProductCode.IndexOf('-') + 1) + DeviceInfo[0].SerialNumber,
            ReportConstants.TITLE_PAGE_TEXT_FONT));
          devList.Add(new ListItem(p19));

          if (DeviceInfo[0].CalibrationCertificateNumber != "")
          {
            Paragraph p20 = new Paragraph();
            p20.Add(new Chunk("CALIBRATION CERTIFICATE No. : ", ReportConstants.TITLE_PAGE_SUB_TOPIC_FONT));
            p20.Add(new Chunk(DeviceInfo[0].CalibrationCertificateNumber ?? "", ReportConstants.TITLE_PAGE_TEXT_FONT));
            devList.Add(new ListItem(p20));
          }

          if (DeviceInfo[0].CalibrationCertificateValidityUpto != "")
          {
            Paragraph p21 = new Paragraph();
            p21.Add(new Chunk("VALID UP TO : ", ReportConstants.TITLE_PAGE_SUB_TOPIC_FONT));
            p21.Add(new Chunk(DeviceInfo[0].CalibrationCertificateValidityUpto ?? "", ReportConstants.TITLE_PAGE_TEXT_FONT));
            devList.Add(new ListItem(p21));
          }
          if (DeviceInfo[0].CalibratedBy != "")
          {
            Paragraph p22 = new Paragraph();
            p22.Add(new Chunk("CERTIFYING AGENCY : ", ReportConstants.TITLE_PAGE_SUB_TOPIC_FONT));
            p22.Add(new Chunk(DeviceInfo[0].CalibratedBy ?? "", ReportConstants.TITLE_PAGE_TEXT_FONT));
            devList.Add(new ListItem(p22));
          }
          devInfo.Add(devList);
        }
        document.Add(chapter);
      }
      catch(Exception ex)
      {
        ReportLogger.Write("TitleReport_PDF_Format_1 @ Generate() Exception : " + ex.ToString());
      }
    }

    internal override string Generate()
    {
      // This format writes only through the Document overload, so asking for markup throws
      // NotSupportedException.
      throw new NotSupportedException();
    }
  }
}
