/*
 * Fills an HTML title-page template with report, batch and device values and returns the finished
 * markup as a string. The template gets its title, company and extra text first. It is then cut at
 * the batch marker so the batch section can be filled or dropped. The result is then cut at the
 * data logger marker so that one device block is repeated per device. Each stage works on the
 * string the one before produced.
 */
using System;
using System.Globalization;
using iTextSharp.text;

namespace com.dalrodor.reportutil
{
  internal class TitleReport_HTML_Format_1 : TitleReport
  {
    internal override void Generate(Document document)
    {
      throw new NotSupportedException();
    }

    internal override string Generate()
    {
      string sHtml = ReportUtility.Properties.Resources.HtmlReportTemplate_1;
      // An empty template resource skips all filling, and the empty string is returned as is.
      if (sHtml != "")
      {
        sHtml = sHtml.Replace("{REPORT_TITLE}", ReportInputs.ReportTitle);
        sHtml = sHtml.Replace("{COMPANY_TITLE}", ReportInputs.CompanyName);
        sHtml = sHtml.Replace("{ADDITIONAL_INFO}", ReportInputs.AdditionalInformation);

        // The split expects the marker twice, giving the text before, the batch section and the
        // text after. The middle piece is left out unless batch info is enabled.
        string[] splitStr = sHtml.Split(new string[] { "{BATCH_DETAILS}" }, StringSplitOptions.None);
        string bathReport = "";

        if (ReportInputs.IsBatchInfoInReport)
        {
          bathReport = splitStr[1];
          bathReport = bathReport.Replace("{FIELD_1}", BatchInfo.Field1.Key.ToUpper() + " : ");
          bathReport = bathReport.Replace("{FIELD_VALUE_1}", BatchInfo.Field1.Value);
          bathReport = bathReport.Replace("{FIELD_2}", BatchInfo.Field2.Key.ToUpper() + " : ");
          bathReport = bathReport.Replace("{FIELD_VALUE_2}", BatchInfo.Field2.Value);
          bathReport = bathReport.Replace("{FIELD_3}", BatchInfo.Field3.Key.ToUpper() + " : ");
          bathReport = bathReport.Replace("{FIELD_VALUE_3}", BatchInfo.Field3.Value);
          bathReport = bathReport.Replace("{FIELD_4}", BatchInfo.Field4.Key.ToUpper() + " : ");
          bathReport = bathReport.Replace("{FIELD_VALUE_4}", BatchInfo.Field4.Value);
          bathReport = bathReport.Replace("{FIELD_5}", BatchInfo.Field5.Key.ToUpper() + " : ");
          bathReport = bathReport.Replace("{FIELD_VALUE_5}", BatchInfo.Field5.Value);
          bathReport = bathReport.Replace("{FIELD_6}", BatchInfo.Field6.Key.ToUpper() + " : ");
          bathReport = bathReport.Replace("{FIELD_VALUE_6}", BatchInfo.Field6.Value);

          DateTime batchStart = new DateTime(BatchInfo.BatchStartTime);
          DateTime batchStop = new DateTime(BatchInfo.BatchStopTime);

          string batchStartText = batchStart.ToString(ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture);
          string batchStopText = batchStop.ToString(ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture);
          bathReport = bathReport.Replace("{START_DATE_AND_TIME}", batchStartText);
          bathReport = bathReport.Replace("{STOP_DATE_AND_TIME}", batchStopText);
          // A version of zero or more keeps the region and drops only its markers. A negative one
          // cuts from the first marker through the end of the last, so
          // a{VERSION_INFO}v{VERSION_NUMBER}{VERSION_INFO}b becomes ab.
          if(ReportInputs.VersionNo > -1)
          {
            bathReport = bathReport.Replace("{VERSION_INFO}", "");
            bathReport = bathReport.Replace("{VERSION_NUMBER}", ReportInputs.VersionNo.ToString());
          }
          else
          {
            int index = bathReport.IndexOf("{VERSION_INFO}");
            int last = bathReport.LastIndexOf("{VERSION_INFO}");
            int length = last - index;
            length += "{VERSION_INFO}".Length;
            bathReport = bathReport.Remove(index, length);
          }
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
            // The blocks filled so far are put in front of a fresh copy of the device template, so
            // devices appear in list order. Earlier blocks already have their placeholders
            // replaced, so only the new copy changes.
            dataloggerReport = (signalReportStr) + dataloggerReport.Replace("{NAME}", device.DeviceName);
            dataloggerReport = dataloggerReport.Replace("{MAKE}", device.CompanyName);
            dataloggerReport = dataloggerReport.Replace("{RANGE}", device.GetSensorType);
            dataloggerReport = dataloggerReport.Replace("{MODEL}", device.ProductCode);
            dataloggerReport = dataloggerReport.Replace("{ACCURACY}", device.Accuracy);

            // The serial is the model code up to and including its first hyphen, plus the serial
            // number. AB-100 with serial 5 gives AB-5, and a code with no hyphen gives just 5,
            // since IndexOf returns -1 and Substring(0, 0) is empty.
            dataloggerReport = dataloggerReport.Replace("{SERIAL_NO}", device.ProductCode.Substring(0, device.ProductCode.IndexOf('-') + 1) + device.SerialNumber);
            dataloggerReport = dataloggerReport.Replace("{CALIBRATION_CERTIFICATE_NO}", device.CalibrationCertificateNumber);
            dataloggerReport = dataloggerReport.Replace("{VALID_UP_TO}", device.CalibrationCertificateValidityUpto);
            dataloggerReport = dataloggerReport.Replace("{CERTIFYING_AGENCY}", device.CalibratedBy);

            signalReportStr = dataloggerReport;
            sHtml = signalReportStr;
          }
        }
        // The result is the text before the device marker followed by the filled blocks. With
        // device info off, no blocks follow the prefix.
        sHtml = dataloggerSplitStr[0] + signalReportStr;
      }
      return sHtml;
    }
  }
}
