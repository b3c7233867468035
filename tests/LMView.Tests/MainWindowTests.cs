/*
 * Checks that the main window opens offline when the logger address points at a loopback port that
 * nothing listens on. The test aims the shared modbus host and port there, marks the run as a
 * first start, shows the window and pumps messages until its main part exists. It then checks the
 * menu entries, toolbar, status bar and left panel. Host and port are put back whatever the
 * outcome.
 */
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Xunit;

namespace LMView.Tests
{
    /// <summary>
    /// The start of the program: the main window as Program.Main opens it.
    /// </summary>
    public class MainWindowTests
    {
        [Fact]
        public void ProgramStartsOfflineWithMenuAndToolbarWhenNoLoggerAnswers()
        {
            // A port nothing listens on.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            // The logger address is static and shared by every test, so the old values are kept
            // for the finally block.
            string host = modbus.LoggerHost;
            int oldPort = modbus.LoggerPort;
            modbus.LoggerHost = "127.0.0.1";
            modbus.LoggerPort = port;
            // As at a fresh start, when a failed connect shows no error box.
            Constants.APPS_FIRST_TIME_RUN = true;
            try
            {
                using (global::LMView.LMView window = new global::LMView.LMView())
                {
                    window.Show();
                    // Each pass runs the message loop once, so the window's start-up work can
                    // create littleMasterMain; the loop stops early once it exists, after at most
                    // 100 passes.
                    for (int i = 0; i < 100 && window.littleMasterMain == null; i++)
                        Application.DoEvents();

                    Assert.Equal("LMView", window.Name);
                    Assert.Same(window, refObject.lmView);
                    Assert.True(Constants.OFFLINE);
                    Assert.Null(window.littleMasterMain.littleMasterDevice);

                    ToolStripMenuItem[] jobs = window.MainMenuStrip.Items.OfType<ToolStripMenuItem>()
                        .SelectMany(m => m.DropDownItems.OfType<ToolStripMenuItem>()).ToArray();
                    // Counts the drop-down entries of every top-level menu, one level deep;
                    // separators are left out because they are not ToolStripMenuItem.
                    Assert.Equal(20, jobs.Length);
                    Assert.True(jobs.Single(m => m.Name == "connectMenuItem").Enabled);
                    Assert.False(jobs.Single(m => m.Name == "stopBatchMenuItem").Enabled);
                    Assert.False(jobs.Single(m => m.Name == "graphMenuItem").Enabled);

                    // MenuStrip and StatusStrip both derive from ToolStrip, so both are excluded
                    // to find the one toolbar.
                    ToolStrip toolbar = window.Controls.OfType<ToolStrip>().Single(t => !(t is MenuStrip) && !(t is StatusStrip));
                    Assert.True(toolbar.Visible);
                    Assert.All(toolbar.Items.OfType<ToolStripButton>(), b => Assert.NotNull(b.Image));

                    StatusStrip status = window.Controls.OfType<StatusStrip>().Single();
                    Assert.Contains("offline", status.Items[0].Text.ToLower());
                    SplitContainer split = window.Controls.OfType<SplitContainer>().Single();
                    Assert.IsType<MEIPanel>(split.Panel1.Controls[0]);
                }
            }
            finally
            {
                // Restored even when an assertion above fails, so later tests see the original
                // logger address.
                modbus.LoggerHost = host;
                modbus.LoggerPort = oldPort;
            }
        }
    }
}
