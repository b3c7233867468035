/*
 * Drives the main window of the program through its menus and checks the PDF, HTML and CSV reports
 * it writes for a downloaded .lm file, plus the Header Footer dialog on its own. The nested Window
 * points the logger address at a loopback port that nothing listens on, then opens the file. A 50
 * ms WinForms timer keeps answering what appears: OK on message boxes, the next queued path in
 * file dialogs, and a registered action for a matching window. A test must register with On or
 * queue a file before the Click that raises the window, because the click returns only after the
 * dialog closes. Each test saves the config keys it touches, removes them and restores them
 * afterwards; PDF text comes from the literal strings in each page's content stream.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using iTextSharp.text.pdf;
using Xunit;

namespace LMView.Tests
{
    /// <summary>
    /// The report of a downloaded .lm file through the report engine, from File > Report of the
    /// main window: its sections in the order of Settings > Customize Report Sequence, and in a
    /// PDF the header and footer of Settings > Header Footer. Each test starts from the default
    /// settings and puts the runner's back.
    /// </summary>
    public class EngineReportTests : IClassFixture<LmFileTests.Downloaded>, IDisposable
    {
        // The default sequence, as Customize Report Sequence names the sections.
        static readonly string[] Sections = { "Min Max Avg Report", "Data Report", "Data Graph", "Tag Data", "Tag Data Graph", "MKT Calculation" };
        /// <summary>
        /// Keys the tests change: the constructor saves and removes them, and Dispose writes the
        /// saved values back.
        /// </summary>
        static readonly string[] Keys = { "REPORTS_SEQUENCE", "HEADER", "FOOTER", "FOOTER_WITH_REPORT_INFO", "REPORT_INFO_ON" };
        readonly LmFileTests.Downloaded lm;
        /// <summary>
        /// The runner's values, null where a key was absent; restoring null removes that key again
        /// rather than writing an empty value.
        /// </summary>
        readonly Dictionary<string, string> saved = new Dictionary<string, string>();
        /// <summary>
        /// A fresh folder for each test, because xUnit builds a new instance per test; Dispose
        /// deletes it with its contents, including the Images folder the HTML report writes.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "EngineReportTests-" + Guid.NewGuid().ToString("N"));

        public EngineReportTests(LmFileTests.Downloaded lm)
        {
            this.lm = lm;
            Directory.CreateDirectory(dir);
            foreach (string key in Keys)
                saved[key] = setting(key);
            // Every key mapped to null, so setSettings removes each one and the program finds none
            // of them in the file.
            setSettings(Keys.ToDictionary(k => k, k => (string)null));
        }

        public void Dispose()
        {
            setSettings(saved);
            Directory.Delete(dir, true);
        }

        [Fact]
        public void PdfHtmlAndCsvHoldTheReadingsWithTheSectionsInTheSavedOrder()
        {
            using (Window main = new Window(lm.File))
            {
                string pdf = main.Report("PDF", dir);
                string html = main.Report("HTML", dir);
                string csv = main.Report("CSV", dir);
                // Each report should leave exactly one "File Created." box, whose label texts the
                // answering timer has collected.
                Assert.Equal(3, main.Texts.Count(t => t.Contains("File Created.")));

                List<DataRow> readings = main.W.getLittleMasterTableModel().Rows.Cast<DataRow>().ToList();
                // Column 0 holds the reading's time and column 1 its value, rounded to one decimal
                // (23.46 gives "23.5"), matching how the reports print them.
                Func<DataRow, string> time = r => ((DateTime)r[0]).ToString("HH:mm:ss"), value = r => ((double)r[1]).ToString("0.0");
                // After the index and the title page, each page under the header of its section:
                // the batch's name, operator, start and stop; the fixed footer below.
                PdfReader reader = new PdfReader(pdf);
                // Pages 3 to N: a 10-page PDF gives Range(3, 8), pages 3 through 10, skipping the
                // index and the title page.
                List<string> pages = Enumerable.Range(3, reader.NumberOfPages - 2).Select(p => pageText(reader, p)).ToList();
                // Longer names come first in the alternation, so where one name contains another
                // (Data Graph inside Tag Data Graph) the fuller one is tried first; group 1 is
                // empty on a page without this header.
                Regex header = new Regex("(" + string.Join("|", Sections.OrderBy(n => -n.Length)) + ") Batch Name : Batch Operator Name : Ann Start : " + lm.Start.ToString("dd-MM-yyyy HH:mm:ss"));
                List<string> sections = pages.Select(t => header.Match(t).Groups[1].Value).ToList();
                // Runs of equal names collapse to one, so a section spread over several pages
                // counts once; the six names left must be the default order.
                Assert.Equal(Sections, sections.Where((n, i) => i == 0 || n != sections[i - 1]));
                Assert.All(pages, t => Assert.Contains("Performed by:", t));
                // Across all Data Report pages, each reading's time and then its value must appear
                // in the readings' order.
                inOrder(string.Join(" ", pages.Where((t, i) => sections[i] == "Data Report")), readings.SelectMany(r => new[] { time(r), value(r) }).ToArray());
                // If no page belongs to the tag data graph, LastIndexOf gives -1 and the lookup
                // throws, failing the test.
                Assert.Contains("Alarm Trigger", pages[sections.LastIndexOf("Tag Data Graph")]);

                string page = File.ReadAllText(html);
                inOrder(page, Sections.Select(n => "<b>" + n + "<br>").ToArray());
                inOrder(page, readings.Select(r => "<td>" + time(r) + "</td><td>" + value(r) + "</td>").ToArray());
                // The HTML report writes its tag data graph as an image file beside the page, in
                // an Images folder.
                Assert.True(File.Exists(Path.Combine(dir, "Images", "TagDataGraph.PNG")));

                // Only lines starting with a dd-MM-yyyy date are compared, so the header lines
                // drop out; the rows must match the readings in count and order.
                Assert.Equal(readings.Select(r => ((DateTime)r[0]).ToString("dd-MM-yyyy HH:mm:ss") + "," + value(r)),
                    File.ReadAllLines(csv).Where(r => Regex.IsMatch(r, @"^\d\d-\d\d-\d{4} ")));
                Assert.Single(File.ReadAllLines(csv), r => r.StartsWith("BATCH NAME"));
            }
        }

        [Fact]
        public void NextReportFollowsTheSequenceSetInTheDialog()
        {
            using (Window main = new Window(lm.File))
            {
                // Reversed: MKT first, Min Max Avg last.
                main.On(f => f is CustomizeReportSequence, f =>
                {
                    // The boxes in the order the recursive walk finds them, numbered descending:
                    // with six boxes, 6 down to 1.
                    List<NumericUpDown> numbers = all(f).OfType<NumericUpDown>().ToList();
                    for (int i = 0; i < numbers.Count; i++)
                        numbers[i].Value = numbers.Count - i;
                    all(f).OfType<Button>().Single(b => b.Name == "btnSubmit").PerformClick();
                });
                // The action registered above runs when the timer finds the dialog this click
                // opens.
                main.Click("reportSequenceMenuItem");
                Assert.Equal("8,1,11,1,0,6", setting("REPORTS_SEQUENCE"));

                string page = File.ReadAllText(main.Report("HTML", dir));
                // The second data graph in the order is the tag data graph.
                inOrder(page, new[] { "MKT Calculation", "Data Graph", "Tag Data", "Tag Data Graph", "Data Report", "Min Max Avg Report" }.Select(s => "<b>" + s + "<br>").ToArray());
            }
        }

        [Fact]
        public void PdfTakesTheImageHeaderAndTheReportInfoFooterOnTheLastPageChosenInTheDialog()
        {
            // A 300x60 image, later recognised on each PDF page by exactly those dimensions.
            string logo = Path.Combine(dir, "logo.png");
            using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(300, 60))
                bitmap.Save(logo, System.Drawing.Imaging.ImageFormat.Png);
            using (Window main = new Window(lm.File))
            {
                // From the dialog's own loop, so that the image's file dialog gets answered.
                main.On(f => f is HeaderFooter, f => f.BeginInvoke((Action)(() =>
                {
                    all(f).OfType<RadioButton>().Single(r => r.Name == "rbtnImageHeader").Checked = true;
                    // Queued before the click, so the timer's file-dialog branch has a path to
                    // fill in when the image's open dialog appears.
                    main.Files.Enqueue(logo);
                    all(f).OfType<Button>().Single(b => b.Name == "btnLoadImage").PerformClick();
                    all(f).OfType<RadioButton>().Single(r => r.Name == "rbtnFixedFooterWithReportGenInfo").Checked = true;
                    all(f).OfType<ComboBox>().Single(c => c.Name == "cmbReportInfoOn").SelectedIndex = 1;
                    all(f).OfType<Button>().Single(b => b.Name == "btnSet").PerformClick();
                })));
                main.Click("headerFooterMenuItem");
                string pdf = main.Report("PDF", dir);

                PdfReader reader = new PdfReader(pdf);
                int pages = reader.NumberOfPages;
                string text = pdfText(pdf);
                // With an image header and the report-info footer chosen, neither the text header
                // nor the fixed footer should appear on any page.
                Assert.DoesNotContain("Batch Name : Batch", text);
                Assert.DoesNotContain("Performed by:", text);
                // The info only once, at the foot of the last page.
                Assert.Equal(1, Regex.Matches(text, "Report Generated On : ").Count);
                Assert.Contains("Report Generated On : ", pageText(reader, pages));
                Assert.Contains("Reviewed By : ", pageText(reader, pages));
                // The header image on every page after the index and the title.
                for (int page = 3; page <= pages; page++)
                    Assert.True(images(reader, page).Any(size => size == "300x60"), "no header image on page " + page);
                // The dialog opens again on the page chosen.
                int reportInfoOn = -1;
                // The first action was removed when it ran, so this one answers the dialog the
                // next click opens and records its page choice.
                main.On(f => f is HeaderFooter, f =>
                {
                    reportInfoOn = all(f).OfType<ComboBox>().Single(c => c.Name == "cmbReportInfoOn").SelectedIndex;
                    f.Close();
                });
                main.Click("headerFooterMenuItem");
                Assert.Equal(1, reportInfoOn);
            }
        }

        [Fact]
        public void ReportInfoFooterClearsAFooterTextTypedBefore()
        {
            // Used directly, without the main window, so no timer runs and the test clicks the
            // controls itself.
            using (HeaderFooter dialog = new HeaderFooter())
            {
                dialog.Footer = "QA copy";
                dialog.IsFixedFooterWithReportInfo = false;
                dialog.Show();
                all(dialog).OfType<RadioButton>().Single(r => r.Name == "rbtnFixedFooterWithReportGenInfo").Checked = true;
                all(dialog).OfType<Button>().Single(b => b.Name == "btnSet").PerformClick();
                Assert.Equal("", dialog.Footer);
                Assert.True(dialog.IsFixedFooterWithReportInfo);
            }
        }

        // From the file, as the program reads them: Mono's ConfigurationManager.AppSettings keeps
        // the values it first read.
        static string setting(string key)
        {
            // A missing key gives null through the null-conditional operator.
            return ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).AppSettings.Settings[key]?.Value;
        }

        static void setSettings(Dictionary<string, string> values)
        {
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            foreach (KeyValuePair<string, string> value in values)
            {
                // Removed first, so adding never meets an existing key; a null value leaves the
                // key out altogether.
                config.AppSettings.Settings.Remove(value.Key);
                if (value.Value != null)
                    config.AppSettings.Settings.Add(value.Key, value.Value);
            }
            config.Save(ConfigurationSaveMode.Modified);
            // Drops the cached appSettings section, so the next read through ConfigurationManager
            // goes to the file again.
            ConfigurationManager.RefreshSection("appSettings");
        }

        // The strings the page's content shows, joined by spaces.
        static string pageText(PdfReader reader, int page)
        {
            // Decodes the page's content bytes as Windows-1252 and takes every parenthesised
            // literal string, allowing escaped characters such as \) inside, then removes each
            // escaping backslash: "(Tag \(1\))" gives "Tag (1)". Text drawn in several pieces
            // comes back as separate strings joined by spaces.
            return string.Join(" ", Regex.Matches(Encoding.GetEncoding(1252).GetString(reader.GetPageContent(page)), @"\(((?:\\.|[^\\)])*)\)")
                .Cast<Match>().Select(m => Regex.Replace(m.Groups[1].Value, @"\\(.)", "$1")));
        }

        static string pdfText(string pdf)
        {
            PdfReader reader = new PdfReader(pdf);
            // Unlike the tests' own page loops, this covers every page, the index and the title
            // included.
            return string.Join(" ", Enumerable.Range(1, reader.NumberOfPages).Select(p => pageText(reader, p)));
        }

        // Width x height of each image the page draws.
        static IEnumerable<string> images(PdfReader reader, int page)
        {
            // Only images listed directly in the page's own resources are seen; a page with no
            // XObject dictionary yields nothing.
            PdfDictionary xObjects = reader.GetPageN(page).GetAsDict(PdfName.Resources).GetAsDict(PdfName.Xobject);
            if (xObjects == null)
                yield break;
            foreach (PdfName name in xObjects.Keys)
            {
                // Resolves an indirect reference to the image's dictionary.
                PdfDictionary image = (PdfDictionary)PdfReader.GetPdfObject(xObjects.Get(name));
                // Form XObjects are skipped; only entries whose subtype is Image are reported.
                if (PdfName.Image.Equals(image.Get(PdfName.Subtype)))
                    yield return image.GetAsNumber(PdfName.Width).IntValue + "x" + image.GetAsNumber(PdfName.Height).IntValue;
            }
        }

        // Each part must occur in the text after the one before it.
        static void inOrder(string text, params string[] parts)
        {
            // Each search starts just past the previous match, so matches cannot overlap: in "a b
            // a", parts "a", "a" are found at 0 and then 4.
            int at = 0;
            foreach (string part in parts)
            {
                int found = text.IndexOf(part, at, StringComparison.Ordinal);
                Assert.True(found >= 0, "\"" + part + "\" not found after position " + at + " in:\n" + text);
                at = found + part.Length;
            }
        }

        /// <summary>
        /// Depth-first, each control before its descendants, so controls nested in panels and group
        /// boxes are found too.
        /// </summary>
        static IEnumerable<Control> all(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control grandChild in all(child))
                    yield return grandChild;
            }
        }

        /// <summary>
        /// The main window, no logger answering, with the file opened; it answers what the
        /// program asks: message boxes with OK (texts kept), file dialogs with the next queued
        /// file (and the file type of a report) and a matching window with the given action.
        /// </summary>
        class Window : IDisposable
        {
            public readonly global::LMView.LMView W;
            public readonly List<string> Texts = new List<string>();
            public readonly Queue<string> Files = new Queue<string>();
            /// <summary>
            /// Pairs of window test and action; the first pair whose test matches a form is used
            /// once and removed.
            /// </summary>
            readonly List<KeyValuePair<Func<Form, bool>, Action<Form>>> actions = new List<KeyValuePair<Func<Form, bool>, Action<Form>>>();
            /// <summary>
            /// Forms already handled, so one still visible on a later tick is not answered twice.
            /// </summary>
            readonly HashSet<Form> answered = new HashSet<Form>();
            /// <summary>
            /// A WinForms timer ticks on the UI thread, including inside a modal dialog's message
            /// loop, which is how open dialogs get answered while Click waits.
            /// </summary>
            readonly Timer timer = new Timer();
            /// <summary>
            /// The address in use before the test, restored by Dispose.
            /// </summary>
            readonly string host = modbus.LoggerHost;
            readonly int port = modbus.LoggerPort;
            string fileType;
            /// <summary>
            /// The first exception thrown by a registered action, rethrown by Click.
            /// </summary>
            Exception failure;

            public Window(string lmFile)
            {
                // Port 0 asks the system for a free port; once the listener stops, nothing listens
                // there, so no logger can be reached.
                TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
                listener.Start();
                modbus.LoggerHost = "127.0.0.1";
                modbus.LoggerPort = ((IPEndPoint)listener.LocalEndpoint).Port;
                listener.Stop();
                Constants.APPS_FIRST_TIME_RUN = true;
                // Started before the window is built, so boxes raised while it loads or opens the
                // file are answered too.
                timer.Interval = 50;
                timer.Tick += answer;
                timer.Start();
                W = new global::LMView.LMView();
                W.Show();
                Application.DoEvents();
                W.openDownloadedBatch(lmFile);
            }

            public void On(Func<Form, bool> window, Action<Form> action)
            {
                actions.Add(new KeyValuePair<Func<Form, bool>, Action<Form>>(window, action));
            }

            public void Click(string menuItem)
            {
                // Searches only the items under the top-level menus; Single throws if the name
                // matches none or more than one.
                W.MainMenuStrip.Items.OfType<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.OfType<ToolStripItem>()).Single(i => i.Name == menuItem).PerformClick();
                // PerformClick returns only after any modal dialog it opened has closed; the
                // pending messages are then processed before the failure check.
                Application.DoEvents();
                if (failure != null)
                    throw new Exception("answering a window failed", failure);
            }

            /// <summary>File > Report with the given file type; returns the file written.</summary>
            public string Report(string type, string folder)
            {
                // "PDF" gives report.pdf and the file type "PDF File" to pick in the save dialog.
                string file = Path.Combine(folder, "report." + type.ToLower());
                fileType = type + " File";
                Files.Enqueue(file);
                Click("reportMenuItem");
                Assert.True(File.Exists(file), type + " report not written; boxes: " + string.Join(" | ", Texts));
                return file;
            }

            void answer(object sender, EventArgs e)
            {
                // A snapshot, since clicking OK or Save closes forms and changes OpenForms during
                // the loop.
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!form.Visible || answered.Contains(form))
                        continue;
                    if (form is MyMessageBox)
                    {
                        Button ok = all(form).OfType<Button>().FirstOrDefault(b => b.Text == "OK");
                        // Not marked answered, so a later tick tries this box again once it is
                        // modal and shows OK.
                        if (!form.Modal || ok == null)
                            continue;
                        answered.Add(form);
                        Texts.Add(string.Join(" ", all(form).OfType<Label>().Select(l => l.Text)));
                        ok.PerformClick();
                    }
                    else if (form.GetType().Name == "DialogForm" && Files.Count > 0)
                    {
                        answered.Add(form);
                        // Exact ComboBox type only; the file-type box is the one listing fileType,
                        // the name box the first editable one.
                        List<ComboBox> boxes = all(form).OfType<ComboBox>().Where(c => c.GetType() == typeof(ComboBox)).ToList();
                        ComboBox types = boxes.FirstOrDefault(c => c.Items.Cast<object>().Any(i => i.ToString() == fileType));
                        if (types != null)
                            types.SelectedIndex = types.Items.Cast<object>().Select(i => i.ToString()).ToList().IndexOf(fileType);
                        boxes.First(c => c.DropDownStyle != ComboBoxStyle.DropDownList).Text = Files.Dequeue();
                        // Only the form's direct children are searched for the Save or Open
                        // button.
                        form.Controls.OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open").PerformClick();
                    }
                    else
                    {
                        int i = actions.FindIndex(a => a.Key(form));
                        if (i < 0)
                            continue;
                        answered.Add(form);
                        Action<Form> action = actions[i].Value;
                        actions.RemoveAt(i);
                        try
                        {
                            action(form);
                        }
                        catch (Exception ex)
                        {
                            // Keeps the first failure and closes the form, so a modal loop waiting
                            // on it returns and Click can rethrow.
                            failure = failure ?? ex;
                            form.Close();
                        }
                    }
                }
            }

            public void Dispose()
            {
                timer.Stop();
                timer.Dispose();
                W.Close();
                W.Dispose();
                // Puts back the logger address saved when this Window was built.
                modbus.LoggerHost = host;
                modbus.LoggerPort = port;
            }
        }
    }
}
