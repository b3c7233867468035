/*
 * Computes statistics over the date-filtered readings of the first device in a
 * LittleMasterDataTable, and writes a three-section CSV report from tables the caller supplies.
 * setLittleMasterTableModel must run before any statistic, since each one reads rows and filter
 * dates through the model. getMinimum and getMaximum each store the tick time of the value they
 * found in the shared minDateTime field, which minmaxDateTime turns into a DateTime, so it reports
 * whichever of the two ran last. Each statistic rescans all rows of the model on every call.
 */
using System;
using System.Data;
using System.IO;
using Common;

namespace LMView
{
    public class LittleMasterTableGridView
    {
        private LittleMasterDataTable littleMasterTableModel;
        private long stopDateTime;//Calculated Value//
        /// <summary>
        /// Ticks of the reading behind the last minimum or maximum; shared by getMinimum and
        /// getMaximum.
        /// </summary>
        private long minDateTime;
        public LittleMasterTableGridView()
        {
        }
        public void setLittleMasterTableModel(LittleMasterDataTable lmTableMode)
        {
            littleMasterTableModel = lmTableMode;
            // Treats the stop time as milliseconds since the Unix epoch: times 10000 gives ticks,
            // and 621355968000000000 is that epoch in .NET ticks; a further fixed tick offset is
            // added.
            stopDateTime = (littleMasterTableModel.getEndDate() * 10000L) + 621355968000000000L+198000000000;
        }
        public void exportToCSV(DataTable batchTable, DataTable dataTable, DataTable minmaxTable, double activationEnergy, string csvFileName)
        {
            try
            {
                // Overwrites any existing file, since append is false.
                StreamWriter writer = new StreamWriter(csvFileName, false);
                int filedCount = batchTable.Columns.Count;
                // Section one holds the batch rows only, with no header; DBNull cells are left
                // empty between the commas.
                foreach (DataRow rowData in batchTable.Rows)
                {
                    for (int i = 0; i < filedCount; i++)
                    {
                        if (!Convert.IsDBNull(rowData[i]))
                        {
                            writer.Write(rowData[i].ToString());
                        }
                        if (i < filedCount - 1)
                        {
                            writer.Write(",");
                        }
                    }
                    writer.Write(writer.NewLine);
                }
                // Blank line between sections.
                writer.Write(writer.NewLine);
                int colCount = dataTable.Columns.Count;
                for (int i = 0; i < colCount; i++)
                {
                    // Column names from loadDataTable hold a newline between serial and field
                    // name; it becomes a space so the header stays on one line.
                    string colName = dataTable.Columns[i].ColumnName?.Replace("\n", " ")?.Replace("\r", "");
                    writer.Write(colName);
                    // The separator also follows the last name, so the header ends with a comma
                    // and a space.
                    writer.Write(", ");
                }
                writer.Write(writer.NewLine);
                filedCount = dataTable.Columns.Count;
                foreach (DataRow rowData in dataTable.Rows)
                {
                    for (int i = 0; i < filedCount; i++)
                    {
                        if (!Convert.IsDBNull(rowData[i]))
                        {
                            writer.Write(rowData[i].ToString());
                        }
                        if (i < filedCount - 1)
                        {
                            writer.Write(",");
                        }
                    }
                    writer.Write(writer.NewLine);
                }
                // WriteLine and the NewLine after it leave two blank lines before the min/max
                // section.
                writer.WriteLine();
                filedCount = minmaxTable.Columns.Count;
                writer.Write(writer.NewLine);
                int itrow = 0;
                foreach (DataRow rowData in minmaxTable.Rows)
                {
                    // Rows 0 to 5 are labelled by getRowHeader, with column 0 of minmaxTable
                    // skipped in its place; from row 6 on, rows start directly with column 1.
                    if (itrow < 6)
                    {
                        writer.Write(getRowHeader(itrow));
                        writer.Write(",");
                    }
                    for (int i = 1; i < filedCount; i++)
                    {
                        if (!Convert.IsDBNull(rowData[i]))
                        {
                            writer.Write(rowData[i].ToString());
                        }
                        if (i < filedCount - 1)
                        {
                            writer.Write(",");
                        }
                    }
                    writer.Write(writer.NewLine);
                    itrow++;
                }
                writer.Close();
                MyMessageBox.ShowBox(csvFileName + " \ncsv File Created.", "CSV Report", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Information);
           }
            catch (IOException ex)
            {
                // Only IOException is handled: its message is logged and an error box is shown.
                Logger.Log(ex.Message);
                MyMessageBox.ShowBox("CSV report is not generated due to Error.", "Error", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Error);
            }
        }
        public string getRowHeader(int row)
        {
            // Labels for the first six rows of minmaxTable; rows 1 and 3 get an empty label.
            switch (row)
            {
                case 0:
                    return "Minimum";
                case 1:
                    return "";
                case 2:
                    return "Maximum";
                case 3:
                    return "";
                case 4:
                    return "Average";
                case 5:
                    return "MKT";
            }
            return "";
        }
        public double calculateMKT(double activationEnergy, int column)
        {
            // R is in kJ/(K·mol), so activationEnergy must be in kJ/mol for the units to cancel.
            const double R = 0.0083144;//Kj/K.Mol                
            double sum = 0.0;
            int dataLength = littleMasterTableModel.getRowCount();
            int numberOfValues = 0;
            for (int row = 0; row < dataLength; row++)
            {
                DateTime dateAndTime = (DateTime)littleMasterTableModel.getValueAt(row, 0);
                // Rows outside the model's inclusive filter window are left out of both the sum
                // and the count.
                if ((dateAndTime.Ticks >= littleMasterTableModel.filterMinDateTime.Ticks)
                   && !(dateAndTime.Ticks > littleMasterTableModel.filterMaxDateTime.Ticks))
                {
                    // The column holds degrees C; the Arrhenius weight needs kelvin.
                    double exponent = ((double)littleMasterTableModel.getValueAt(row, column) + 273.15) * R;
                    double numerator = -activationEnergy;
                    double chekerr = numerator / exponent;
                    double denominator = Math.Exp(chekerr);
                    // Each reading adds its weight exp(-ΔH / (R·T)).
                    sum += denominator;
                    numberOfValues++;
                }
            }
            // Mean weight over the rows inside the window.
            double totalValue = sum / numberOfValues;
            double log = Math.Log(totalValue);
            // MKT = (ΔH/R) / -ln(mean of e^(-ΔH/RT)), back in degrees C. For example, a constant
            // 25 C returns 25.
            double mKT = (-activationEnergy / R) / log - 273.15;
            // Rounds by formatting with F, which uses the culture's default decimal digits, and
            // parsing back. Readings of 20 C and 30 C with ΔH = 83.144 kJ/mol (ΔH/R = 10000 K)
            // give about 26.26, above their 25 C mean.
            return double.Parse(string.Format("{0:F}", mKT));
        }

        /// <summary>
        /// This method returns minimum values for each of the respective columns
        /// </summary>
        /// <param name="column"></param>
        /// <returns></returns>
        public double getMinimum(int column)
        {
            // An empty model returns 0; rows present but none inside the window leave
            // double.MaxValue.
            if (littleMasterTableModel.getRowCount() == 0)
            {
                return 0;
            }
            double min = double.MaxValue;
            // Reset so that, when no row is inside the window, minmaxDateTime reports the computed
            // stop time.
            minDateTime = stopDateTime;
            for (int row = 0; row < littleMasterTableModel.getRowCount(); row++)
            {
                DateTime dateAndTime = (DateTime)littleMasterTableModel.getValueAt(row, 0);
                if ((dateAndTime.Ticks >= littleMasterTableModel.filterMinDateTime.Ticks)
                   && !(dateAndTime.Ticks > littleMasterTableModel.filterMaxDateTime.Ticks))
                {
                    double obj = (double)littleMasterTableModel.getValueAt(row, column);
                    // The strict comparison keeps the first row on ties.
                    if (obj < min)
                    {
                        min = obj;
                        minDateTime = dateAndTime.Ticks;
                    }
                }
            }

            return min;
        }
        /// <summary>
        /// This method returns maximum values for each of the respective columns
        /// </summary>
        /// <param name="column"></param>
        /// <returns></returns>
        public double getMaximum(int column)
        {
            if (littleMasterTableModel.getRowCount() == 0)
            {
                return 0;
            }
            double max = double.MinValue;
            // Shares minDateTime with getMinimum, so the stored time belongs to whichever ran
            // last.
            minDateTime = stopDateTime;
            for (int row = 0; row < littleMasterTableModel.getRowCount(); row++)
            {
                DateTime dateAndTime = (DateTime)littleMasterTableModel.getValueAt(row, 0);
                if ((dateAndTime.Ticks >= littleMasterTableModel.filterMinDateTime.Ticks)
                   && !(dateAndTime.Ticks > littleMasterTableModel.filterMaxDateTime.Ticks))
                {
                    double obj = (double)littleMasterTableModel.getValueAt(row, column);
                    // The strict comparison keeps the first row on ties.
                    if (obj > max)
                    {
                        max = obj; 
                        minDateTime = dateAndTime.Ticks;
                    }
                }
            }
            return max;
        }
        /// <summary>
        /// This method returns average for each of the respective columns
        /// </summary>
        /// <param name="column"></param>
        /// <returns></returns>
        public double getAverage(int column)
        {
            // Counts only rows inside the filter window; it is the divisor below.
            int NoOfRec = 0;
            if (littleMasterTableModel.getRowCount() == 0)
            {
                return 0;
            }
            double sum = 0;
            for (int row = 0; row < littleMasterTableModel.getRowCount(); row++)
            {
                DateTime dateAndTime = (DateTime)littleMasterTableModel.getValueAt(row, 0);
                if ((dateAndTime.Ticks >= littleMasterTableModel.filterMinDateTime.Ticks)
                   && !(dateAndTime.Ticks > littleMasterTableModel.filterMaxDateTime.Ticks))
                {
                    double obj = (double)littleMasterTableModel.getValueAt(row, column);
                    sum += obj;
                    NoOfRec++;
                }
            }
            sum /= NoOfRec;
            // Rounded the same way as calculateMKT.
            return double.Parse(string.Format("{0:F}", sum));
        }
        /// <summary>
        /// Time Stamp to be displayed when the user select the min or max cell
        /// </summary>
        /// <returns></returns>
        public DateTime minmaxDateTime()
        {
           // Call right after getMinimum or getMaximum to get the time of the value it returned.
           return new DateTime(minDateTime);
        }

    }
}
