/*
 * The twenty-one members carry no explicit values, so each number is its declaration position,
 * from ACCESS_MODE at 0 to ZOOM_TYPE at 20; inserting or reordering a member changes every later
 * number.
 */
namespace com.dalrodor.audittrail
{
    /// <summary>
    /// Settings whose changes the audit trail records.
    /// </summary>
    public enum enumActivity
    {
        ACCESS_MODE,
        BACK_UP_LOCATION,
        COMPANY_LOGO_FILE_NAME,
        COMPANY_NAME,
        CUSTOM_REPORT_DATE_FORMAT,
        DATA_DECIMAL_FORMAT,
        DATA_GRAPH_SAVE_LOCATION,
        DEFAULT_CUSTOMIZATION,
        DOWNLOAD_MODE,
        FORMAT,
        GRAPH_REPORT_FORMAT,
        MAX_MIN_TIME_DURATION_PREVIOUS_SETTING,
        OPEN_DATABASE,
        OPERATOR_NAME,
        PREVIOUS_BACK_UP_LOCATION,
        REPORT_SEQUENCE,
        REPORT_TYPE,
        RTC,
        TIMEZONE_INFORMATION,
        UPDATE_DATABASE,
        ZOOM_TYPE
    }
}
