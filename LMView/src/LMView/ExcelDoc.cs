/*
 * Builds an Excel report in memory with EPPlus, one package and sheet per instance, then saves it
 * as an .xlsx file into a folder named from the current time. The constructor creates the package
 * with one sheet. createHeaders, addHeader and addData write styled cells to that first sheet;
 * AddChart plots its rows 8 to 19. AddNewWorkSheet must run before addDataToNewWorkSheet, which
 * writes to a second sheet. CreateDirectory supplies the folder that openApp saves into, and
 * closeApp only writes back to the file that openApp set.
 */
using System;
using System.IO;
using OfficeOpenXml;
using System.Drawing;
using OfficeOpenXml.Drawing;
using OfficeOpenXml.Drawing.Chart;
using OfficeOpenXml.Drawing.Vml;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace LMView
{
    class ExcelDoc
    {
        const string topLeft = "A1";
        const string bottomRight = "A4";

        const string graphTitle = "Graph Title";
        const string xAxis = "Time";
        const string yAxis = "Value";
        
       
        private ExcelPackage p = new ExcelPackage();
        private ExcelWorksheet ws;

        /// <summary>
        /// The package that every method writes to; createDoc replaces it, so calling createDoc
        /// again drops everything written so far.
        /// </summary>
        ExcelPackage app = null;
        /// <summary>
        /// The sheet the first-sheet methods write to; openApp renames it.
        /// </summary>
        ExcelWorkbook workbook = null;
        ExcelWorksheet worksheet = null;
        /// <summary>
        /// Scratch range shared by the styling methods; each call overwrites it with its own
        /// cell1:cell2 range.
        /// </summary>
        ExcelRange workSheet_range = null;
        /// <summary>
        /// Null until AddNewWorkSheet runs; addDataToNewWorkSheet depends on it.
        /// </summary>
        ExcelWorksheet newWorksheet = null;

        public ExcelDoc()
        {
            createDoc();
        }

        public void createDoc()
        {
            try
            {
                // If any step here throws, the error only reaches the console, and the fields set
                // so far stay as they are.
                app = new ExcelPackage();
                workbook = app.Workbook;
                app.Workbook.Worksheets.Add("LM");
                // The package starts with no sheets, so index 1 is the "LM" sheet added on the
                // line above.
                worksheet = app.Workbook.Worksheets[1];
            }
            catch (Exception exc)
            {
                Console.Write("Error");
            }
            finally
            {

            }
        }

        public void createHeaders(int row, int col, string htext, string cell1, string cell2, int mergeColumns,string b, bool font,int size,string fcolor,bool border)
        {

            // The text goes into (row, col), while merging and styling apply to the separately
            // given cell1:cell2 range.
            worksheet.Cells[row, col].Value = htext;
            workSheet_range = worksheet.Cells[cell1 + ":" + cell2];
            workSheet_range.Merge = true;

            // The names are matched exactly and case-sensitively, so "YELLOW" works but "Yellow"
            // does not. A name outside these five leaves the fill unchanged.
            switch (b) 
            { 
                case "YELLOW":
                    workSheet_range.Style.Fill.BackgroundColor.SetColor(System.Drawing.Color.Yellow);
                    break;
                case "GRAY":
                    workSheet_range.Style.Fill.BackgroundColor.SetColor(System.Drawing.Color.Gray);
                    break;
                case "GAINSBORO":
                    workSheet_range.Style.Fill.BackgroundColor.SetColor(System.Drawing.Color.Gainsboro);
                    break;
                case "Turquoise":
                    workSheet_range.Style.Fill.BackgroundColor.SetColor(System.Drawing.Color.Turquoise);
                    break;
                case "PeachPuff":
                    workSheet_range.Style.Fill.BackgroundColor.SetColor(System.Drawing.Color.PeachPuff);
                    break;
            }

            border = true;

            if (border == true)
            {
                workSheet_range.Style.Border.Left.Color.SetColor(Color.Black);
                workSheet_range.Style.Border.Right.Color.SetColor(Color.Black);
                workSheet_range.Style.Border.Top.Color.SetColor(Color.Black);
                workSheet_range.Style.Border.Bottom.Color.SetColor(Color.Black);
            }
            
            
            workSheet_range.Style.Font.Bold = font;

            // An empty fcolor gives a white font, and any other value, whatever it says, gives
            // black.
            if (fcolor.Equals("")==true)
            { 
                workSheet_range.Style.Font.Color.SetColor(System.Drawing.Color.White); 
            }
            else{ 
                workSheet_range.Style.Font.Color.SetColor(System.Drawing.Color.Black); 
            }
        
        }

        public void addData(int row, int col, string data, string cell1, string cell2, string format, Color forecolor)
        {
            // A number is written as a number, so its format and the chart apply to it; text that
            // only looks like one, such as the defect code 030701, stays text.
            double number;
            // The round-trip check keeps text whose spelling would change as a number: "1.50"
            // parses to 1.5, which prints as "1.5", so it stays text, while "12.5" round-trips and
            // is stored as a double.
            if (double.TryParse(data, out number) && !double.IsNaN(number) && !double.IsInfinity(number) && number.ToString() == data)
                worksheet.Cells[row, col].Value = number;
            else
                worksheet.Cells[row, col].Value = data;
            worksheet.Cells[row, col].Style.Numberformat.Format = format;
            worksheet.Cells[row, col].Style.Font.Color.SetColor(forecolor);
            
            // With either address empty, only the single cell gets the format and colour, and no
            // border is drawn.
            if (cell1 != "" && cell2 != "")
            {
                workSheet_range = worksheet.Cells[cell1 + ":" + cell2];
                workSheet_range.Style.Border.Left.Color.SetColor(Color.Black);
                workSheet_range.Style.Border.Right.Color.SetColor(Color.Black);
                workSheet_range.Style.Border.Top.Color.SetColor(Color.Black);
                workSheet_range.Style.Border.Bottom.Color.SetColor(Color.Black);
                workSheet_range.Style.Numberformat.Format = format;
            }
        }

        /// <summary>
        /// The same as addData except the value is always stored as text and the font size is fixed
        /// at 20.
        /// </summary>
        public void addHeader(int row, int col, string data, string cell1, string cell2, string format, Color forecolor)
        {
            worksheet.Cells[row, col].Value = data;
            worksheet.Cells[row, col].Style.Numberformat.Format = format;
            worksheet.Cells[row, col].Style.Font.Color.SetColor(forecolor);
            worksheet.Cells[row, col].Style.Font.Size = 20;

            if (cell1 != "" && cell2 != "")
            {
                workSheet_range = worksheet.Cells[cell1 + ":" + cell2];
                workSheet_range.Style.Border.Left.Color.SetColor(Color.Black);
                workSheet_range.Style.Border.Right.Color.SetColor(Color.Black);
                workSheet_range.Style.Border.Top.Color.SetColor(Color.Black);
                workSheet_range.Style.Border.Bottom.Color.SetColor(Color.Black);
                workSheet_range.Style.Numberformat.Format = format;
            }
        }

        public void addGraph()
        {
        }
        
        public string CreateDirectory()
        {
            // The date and time parts are not zero-padded, so a minute of 7 gives "7", not "07".
            // Because the name only resolves to the second, two reports made in the same second
            // share one folder.
            string DirPath = Path.Combine(JobCardConstants.CsvFilePath, "Report", DateTime.Now.Day + "_" + DateTime.Now.Month + "_" + DateTime.Now.Year + "_" + DateTime.Now.Hour + "_" + DateTime.Now.Minute + "_" + DateTime.Now.Second);
            try
            {
                DateTime sDate = DateTime.Now;
                if (Directory.Exists(DirPath) == false)
                {
                    Directory.CreateDirectory(DirPath);
                }
                   
            }
            catch (Exception exc)
            {
                // The path is still returned after this message, so callers get a folder that may
                // not exist.
                MessageBox.Show("Error during report generation.");
            }
            return DirPath;
        }

        public void openApp(string path, string report_type)
        {
            // The first sheet, the one addData writes to, is renamed before saving.
            worksheet.Name = report_type;

            try{
            // The workbook is report_type + ".xlsx" in the folder path.
            app.SaveAs(new FileInfo(Path.Combine(path, report_type + ".xlsx")));
            }
            catch (Exception exc)
            {
                MessageBox.Show("Error during report generation.");
            }
        }

        public void closeApp(string path, string report_type)
        {
          
            try
            {
               
                // Save writes to the file the package was last saved as, so this only works after
                // openApp's SaveAs.
                app.Save();
            }
            catch (Exception exc)
            {
                MessageBox.Show("Error during report generation.");
            }
        }

        /// <summary>
        /// The second sheet is first added as "LM1" and is then renamed to sTestType.
        /// </summary>
        public void AddNewWorkSheet(string sTestType)
        {
            app.Workbook.Worksheets.Add("LM1");
            // Index 2 assumes only the "LM" sheet existed before this call. addDataToNewWorkSheet
            // writes to this new sheet; addData and createHeaders stay on the first.
            newWorksheet = app.Workbook.Worksheets[2];
            newWorksheet.Name = sTestType;

        }
       
        public void addDataToNewWorkSheet(int row, int col, string data, string cell1, string cell2, string format, Color forecolor)
        {
            // Unlike addData, the value is always stored as text, even when it looks like a
            // number.
            newWorksheet.Cells[row, col].Value = data;
            newWorksheet.Cells[row, col].Style.Numberformat.Format = format;
            newWorksheet.Cells[row, col].Style.Font.Color.SetColor(forecolor);

            if (cell1 != "" && cell2 != "")
            {
                workSheet_range = newWorksheet.Cells[cell1 + ":" + cell2];
                workSheet_range.Style.Border.Left.Color.SetColor(Color.Black);
                workSheet_range.Style.Border.Right.Color.SetColor(Color.Black);
                workSheet_range.Style.Border.Top.Color.SetColor(Color.Black);
                workSheet_range.Style.Border.Bottom.Color.SetColor(Color.Black);
                workSheet_range.Style.Numberformat.Format = format;
            }
        }

        private void ExcelDocViewer(String fileName)
        {
            try
            {
                System.Diagnostics.Process.Start(fileName);
            }
            catch { }
        }

        public void CreatePivotTable()
        {

        }

        private static void SetCellValue(ExcelWorksheet targetSheet, string cell, object value)
        {
            targetSheet.Cells[cell].Value = value;
        }

        public void AddChart()
        {
        

                // The chart goes on the first sheet under a fixed name, so calling AddChart twice
                // on one package adds a second drawing with the same name.
                var chart = worksheet.Drawings.AddChart("Line Time Graph", OfficeOpenXml.Drawing.Chart.eChartType.Line);
                // Beside the table it plots, from row 6 on in column K.
                chart.SetPosition(5, 0, 10, 0);
                // The size is in pixels, giving a chart 640 wide and 320 high.
                chart.SetSize(640, 320);
                // Each series plots one value column against the shared category range B8:B19, so
                // the rows are fixed at 8 to 19; the column's header (row 7) names it.
                var series = chart.Series.Add(worksheet.Cells["E8:E19"], worksheet.Cells["B8:B19"]);
                series.HeaderAddress = worksheet.Cells["E7"];
                series = chart.Series.Add(worksheet.Cells["H8:H19"], worksheet.Cells["B8:B19"]);
                series.HeaderAddress = worksheet.Cells["H7"];
                // The series use columns E, H and I, so these columns must hold values in rows 8
                // to 19 and a header in row 7.
                series = chart.Series.Add(worksheet.Cells["I8:I19"], worksheet.Cells["B8:B19"]);
                series.HeaderAddress = worksheet.Cells["I7"];
               
        }
    }

   
}
