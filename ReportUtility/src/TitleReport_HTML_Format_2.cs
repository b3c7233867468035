/*
 * Fills a second HTML title-page template and returns the markup. It inserts one batch field, the
 * batch times, the store interval and a numbered table row per device. The device section is cut
 * twice, first at the data logger marker and then at the row marker, giving a header, one row
 * template and a footer.
 */
using System;
using System.Globalization;
using iTextSharp.text;

namespace com.dalrodor.reportutil
{
  internal class TitleReport_HTML_Format_2 : TitleReport
  {
    internal override void Generate(Document document)
    {
      throw new NotSupportedException();
    }

    internal override string Generate()
    {
      string sHtml = ReportUtility.Properties.Resources.HtmlReportTemplate_2;
      if (sHtml != "")
      {
        sHtml = sHtml.Replace("{REPORT_TITLE}", ReportInputs.ReportTitle);

        sHtml = sHtml.Replace("{COMPANY_TITLE}", ReportInputs.CompanyName);

        sHtml = sHtml.Replace("{ADDITIONAL_INFO}", ReportInputs.AdditionalInformation);

        DateTime batchStart = new DateTime(BatchInfo.BatchStartTime);
        DateTime batchStop = new DateTime(BatchInfo.BatchStopTime);

        string batchStartText = batchStart.ToString(ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture);
        string batchStopText = batchStop.ToString(ReportConstants.DATE_TIME_FORMAT, CultureInfo.InvariantCulture);

        sHtml = sHtml.Replace("{START_DATE_AND_TIME}", batchStartText);

        sHtml = sHtml.Replace("{STOP_DATE_AND_TIME}", batchStopText);

        // StoreInterval is in seconds and is shown as hh:mm:ss from the TimeSpan parts, so 3725
        // gives 01:02:05. Hours leaves out whole days, so 90000 gives 01:00:00.
        string Interval = string.Format("{0,0:00}:{1,0:00}:{2,0:00}", TimeSpan.FromSeconds(BatchInfo.StoreInterval).Hours, TimeSpan.FromSeconds(BatchInfo.StoreInterval).Minutes, TimeSpan.FromSeconds(BatchInfo.StoreInterval).Seconds);
        sHtml = sHtml.Replace("{FIELD_1}", BatchInfo.Field1.Key.ToUpper() + " : ");
        sHtml = sHtml.Replace("{FIELD_VALUE_1}", BatchInfo.Field1.Value);
        sHtml = sHtml.Replace("{INTERVAL}", Interval);

        string[] dataloggerSplitStr = sHtml.Split(new string[] { "{DATA_LOGGER_DETAILS}" }, StringSplitOptions.None);
        string sDataLoggerDetail = dataloggerSplitStr[1];
        string[] dataloggerRows = sDataLoggerDetail.Split(new string[] { "{DEVICE_DATA_ROW}" }, StringSplitOptions.None);
        string dataloggerReport = "";
        int serial_no = 1;
        foreach (DeviceInfo device in DeviceInfo)
        {
          string dataloggerRow = dataloggerRows[1];
          // Row numbers start at 1 and go up by one per device, in list order.
          dataloggerRow = dataloggerRow.Replace("{SR_NO}", (serial_no++).ToString());
          dataloggerRow = dataloggerRow.Replace("{SERIAL_NUMBER}", device.SerialNumber);
          dataloggerRow = dataloggerRow.Replace("{ID_NAME}", device.DeviceName);
          dataloggerReport = dataloggerReport + dataloggerRow;
          sHtml = dataloggerReport;
        }
        // Header, rows and footer are joined after the text before the device marker. An empty
        // device list leaves the header and footer with no rows between them.
        sHtml = dataloggerSplitStr[0] + dataloggerRows[0] + dataloggerReport + dataloggerRows[2];
      }
      return sHtml;
    }
  }
}
