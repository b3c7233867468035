/*
 * Fills a third HTML title-page template like the first format, but with any number of batch
 * fields. The batch section is cut again at its own marker into a lead, a per-field template
 * repeated for each entry of BatchFields, and a tail that holds the times and version. The device
 * section is then repeated once per device after the text before its marker.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using iTextSharp.text;

namespace com.dalrodor.reportutil
{
  internal class TitleReport_HTML_Format_3 : TitleReport
  {
    internal override void Generate(Document document)
    {
      throw new NotSupportedException();
    }

    internal override string Generate()
    {
      string sHtml = ReportUtility.Properties.Resources.HtmlReportTemplate_3;
      if (sHtml != "")
      {
        sHtml = sHtml.Replace("{REPORT_TITLE}", ReportInputs.ReportTitle);
        sHtml = sHtml.Replace("{COMPANY_TITLE}", ReportInputs.CompanyName);
        sHtml = sHtml.Replace("{ADDITIONAL_INFO}", ReportInputs.AdditionalInformation);

        string[] splitStr = sHtml.Split(new string[] { "{BATCH_DETAILS}" }, StringSplitOptions.None);
        string bathReport = "";

        // With batch info off, the whole batch section between the two markers is dropped.
        if (ReportInputs.IsBatchInfoInReport)
        {
          bathReport = splitStr[1];
          string[] batchInfo = bathReport.Split(new string[] { "{BATCH_INFO}" }, StringSplitOptions.None);

          StringBuilder fields = new StringBuilder();
          // Fields are emitted in enumeration order, each label in upper case followed by a colon.
          // No entries leaves only the lead and tail.
          foreach(KeyValuePair<String, String> field in BatchInfo.BatchFields)
          {
            string str = batchInfo[1];
            str = str.Replace("{FIELD}", field.Key.ToUpper() + " : ");
            str = str.Replace("{FIELD_VALUE}", field.Value);
            fields.Append(str);
          }

          string bathInfo2 = batchInfo[2];
          DateTime batchStart = new DateTime(BatchInfo.BatchStartTime);
          DateTime batchStop = new DateTime(BatchInfo.BatchStopTime);

          string batchStartText = batchStart.ToString(ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture);
          string batchStopText = batchStop.ToString(ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture);
          bathInfo2 = bathInfo2.Replace("{START_DATE_AND_TIME}", batchStartText);
          bathInfo2 = bathInfo2.Replace("{STOP_DATE_AND_TIME}", batchStopText);

          // Unlike the first format, a version of zero counts as absent. Zero and negatives cut
          // from the first version marker through the end of the last, keeping the text on either
          // side.
          if (ReportInputs.VersionNo > 0)
          {
            bathInfo2 = bathInfo2.Replace("{VERSION_INFO}", "");
            bathInfo2 = bathInfo2.Replace("{VERSION_NUMBER}", ReportInputs.VersionNo.ToString());
          }
          else
          {
            int index = bathInfo2.IndexOf("{VERSION_INFO}");
            int last = bathInfo2.LastIndexOf("{VERSION_INFO}");
            int length = last - index;
            length += "{VERSION_INFO}".Length;
            bathInfo2 = bathInfo2.Remove(index, length);
          }

          // The filled field rows sit between the lead and the finished tail.
          bathReport = batchInfo[0] + fields.ToString() + bathInfo2;
        }
        sHtml = splitStr[0] + bathReport + splitStr[2];

        string[] dataloggerSplitStr = sHtml.Split(new string[] { "{DATA_LOGGER_DETAILS}" }, StringSplitOptions.None);
        string dataloggerReport = "";
        string signalReportStr = "";
        if (ReportInputs.IsDeviceInfoInReport)
        {
          foreach (DeviceInfo device in DeviceInfo)
          {
            dataloggerReport = dataloggerSplitStr[1];
            dataloggerReport = dataloggerReport.Replace("{NAME}", device.DeviceName);
            dataloggerReport = dataloggerReport.Replace("{MAKE}", device.CompanyName);
            dataloggerReport = dataloggerReport.Replace("{RANGE}", device.GetSensorType);
            dataloggerReport = dataloggerReport.Replace("{MODEL}", device.ProductCode);
            dataloggerReport = dataloggerReport.Replace("{ACCURACY}", device.Accuracy);

            // Here the serial number is shown as stored, without the model-code prefix.
            dataloggerReport = dataloggerReport.Replace("{SERIAL_NO}", device.SerialNumber);
            dataloggerReport = dataloggerReport.Replace("{CALIBRATION_CERTIFICATE_NO}", device.CalibrationCertificateNumber);
            dataloggerReport = dataloggerReport.Replace("{VALID_UP_TO}", device.CalibrationCertificateValidityUpto);
            dataloggerReport = dataloggerReport.Replace("{CERTIFYING_AGENCY}", device.CalibratedBy);

            // Each filled copy is appended, so blocks follow list order. With device info off, the
            // result ends at the device marker.
            signalReportStr = signalReportStr + dataloggerReport;
            sHtml = signalReportStr;
          }
        }
        sHtml = dataloggerSplitStr[0] + signalReportStr;
      }
      return sHtml;
    }
  }
}
