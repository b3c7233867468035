/*
 * Holds the link to the data logger device and moves the application between online and offline
 * mode. The constructor obtains the device from refObject. setOffline stops the polling and
 * flasher threads, then either asks where to save and downloads the batch, or reports battery and
 * batch state. runCurrentDataThread polls live readings into currentDataPanel and aborts itself on
 * a communication error. littleMasterDevice, batchConfiguration, deviceOffline, FILE_NAME and
 * Constants.OFFLINE are shared by these paths. setOffline(false) must run first, because it loads
 * batchConfiguration, and getCurrentDataPanel must run before polling, because it creates
 * currentDataPanel.
 */
using System;
using System.Linq;
using System.Threading;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using GraphicsUtility;
using GtekUtility;
using System.Diagnostics;

namespace LMView
{
    public class LittleMasterMain : refObject
    {
        private LMView lmDisp;
        
        public LittleMasterDevice littleMasterDevice;
        private BatchConfiguration batchConfiguration;
        
        public CurrentDataPanel currentDataPanel;
        
        public string FILE_NAME;
        private string nameOfDownloadedFile;
        
        public bool deviceOffline = false;
        private string serialNumberString;

        /// <summary>
        /// Static, so every instance's polling loop shares the same monitor.
        /// </summary>
        static readonly object _locker = new object();
        
        public Thread currentDataThread;
        public Thread lowBatteryLabelFlasher;
        
        private string batteryLowString = "Battery Low";
        private Font lowBatteryFont = new Font("Arial", 14, FontStyle.Regular);
        private Font serialNumberFont = new Font("Arial", 8, FontStyle.Bold);

        public bool exitFlag = false;

        /// <summary>
        /// OFFLINE is set true before the device is requested and cleared only if that succeeds, so
        /// a failed connection leaves the application offline with littleMasterDevice null.
        /// refObject.lmView is assigned and setObject called before the device is created.
        /// </summary>
        public LittleMasterMain(LMView lmdisp)
        {
            this.lmDisp = lmdisp;
            Constants.OFFLINE = true;
            refObject.lmView = lmdisp;
            setObject();

            try
            {
                littleMasterDevice = refObject.LittleMasterDevice();//only On startup
                Constants.OFFLINE = false;
            }
            catch (Exception e)
            {
                Logger.Log("Error on Init LittleMasterMain : " + e.Message);
            }
        }



        /// <summary>
        /// Reads the batch configuration from the device before downloading. Any failure switches
        /// to offline mode, which also stops the worker threads, and is rethrown to the caller.
        /// </summary>
        public void downloadBatchFromLM()
        {
            try
            {
                littleMasterDevice.readBatchConfiguration();
                downloadBatch();
            }
            catch (Exception)
            {
                setOffline(true);
                throw;
            }
        }

        /// <summary>
        /// Uses the batchConfiguration field loaded by setOffline(false), so it fails if the
        /// application was never brought online.
        /// </summary>
        public void downloadBatch()
        {
            string fileName = FILE_NAME;
            DateTime deviceRTC = littleMasterDevice.getDeviceRTC();

            // Start time is kept in ticks and compared with the device clock's ticks; a batch that
            // has not started is refused with a warning and nothing is written.
            if (batchConfiguration.getStartTime() > deviceRTC.Ticks)
            {
                MyMessageBox.ShowBox("Can not download.\nBatch has not started yet!!", "Warning", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Warning);
                return;
            }

            try
            {

                string batchName = batchConfiguration.getBatchName();
                long startime = batchConfiguration.getStartTime();
                littleMasterDevice.downloadDataFromLittleMaster(fileName);     //downloads complete information from LM to the .LM file on disk
                nameOfDownloadedFile = Path.GetFileName(fileName);

                // An empty file ends the method quietly, with no success message.
                if (File.ReadAllBytes(fileName).Length < 1)
                {
                    return;
                }

                MyMessageBox.ShowBox("Download Successful.", "Information",
                            MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Information);
            

            }
            catch (Exception)
            {
                // Any failure disconnects the device before rethrowing, so the caller has to
                // reconnect.
                littleMasterDevice.disconnectDevice();
                throw;
            }
        }

        /// <summary>
        /// Downloads to FILE_NAME, then refreshes the list of downloaded batches. Any failure is
        /// logged, reported and rethrown; setOffline catches it and switches the view offline.
        /// </summary>
        public void download()
        {
            lmDisp.Refresh();
            string fileName = this.FILE_NAME;

            try
            {
                littleMasterDevice.downloadDataFromLittleMaster(fileName);

                if(fileName==null)
                {
                    MyMessageBox.ShowBox("Error in Downloading", "Error",
                        MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Error);
                    throw new Exception("Error in Downloading");
                }
                MyMessageBox.ShowBox("Download Successful", "Information",
                        MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Information);
                lmDisp.downloadedBatches();
            }
            catch (Exception e)
            {
                Logger.Log(e.Message);
                
                MyMessageBox.ShowBox("Error in Downloading", "Information",
                        MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Information);
                throw;
            }
        }


        /// <summary>
        /// Both worker threads are aborted before the flag changes, so no thread keeps polling
        /// across the switch. Going offline also clears littleMasterDevice.
        /// </summary>
        public void setOffline(Boolean offline)
        {
            if (currentDataThread != null && currentDataThread.IsAlive)
            {
                currentDataThread.Abort();
            }
            if (lowBatteryLabelFlasher != null && lowBatteryLabelFlasher.IsAlive)
            {
                lowBatteryLabelFlasher.Abort();
            }
            deviceOffline = offline;
            lmDisp.setVisibleProperty(offline);
            if (!offline)
            {
                // The LMDISPO path loads the batch configuration, then asks for a save location.
                // Only a first-use device with a confirmed configuration is downloaded, and that
                // path returns early; every other outcome falls through to showCurrentData.
                if (Constants.LMDISPO)
                {
                    lmDisp.setLMDispoVisibleProperty();

                    batchConfiguration = littleMasterDevice.getBatchConfiguration();

                    SaveFileDialog saveFileDialog = new SaveFileDialog();
                    saveFileDialog.RestoreDirectory = true;
                    saveFileDialog.Title = "Save LM-XS Pro E006 File";
                    saveFileDialog.FileName = "";
                    saveFileDialog.Filter = "LM-XS Pro E006 File|*.lm";

                    // A cancelled dialog or empty file name leaves FILE_NAME unchanged and skips
                    // configuration.
                    if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        if (saveFileDialog.FileName != "")
                        {
                            FILE_NAME = saveFileDialog.FileName;
                            lmDisp.Refresh();

                            if (littleMasterDevice.isFirstUse())
                            {
                                ConfigurationBatchOnLM cblm = new ConfigurationBatchOnLM(this, littleMasterDevice);

                                cblm.StartPosition = FormStartPosition.CenterScreen;

                                if (cblm.ShowDialog() == DialogResult.OK)
                                {
                                    try
                                    {
                                        download();
                                    }
                                    catch (Exception)
                                    {
                                        lmDisp.goOffline();
                                    }
                                    return;
                                }
                                
                            }
                        }
                    }

                    lmDisp.showCurrentData();
                }
                else //LM Process
                {
                    Logger.Log("Battery status :::::: Max voltage is " + littleMasterDevice.getMaxBatteryVoltage());
                    Logger.Log("  Low warning level : " + Constants.LOW_BATTERY_LEVEL);
                    Logger.Log("  Current level     : " + littleMasterDevice.getCurrentBatteryVoltage());

                    // Battery state is checked once here; runCurrentDataThread repeats the check
                    // on every poll.
                    if (littleMasterDevice.batteryLow())
                    {
                        startFlasher(true);
                    }

                    batchConfiguration = littleMasterDevice.getBatchConfiguration();

                    DateTime deviceRTC = littleMasterDevice.getDeviceRTC();

                    serialNumberString = "LM Sr. No. : " + littleMasterDevice.getSerialNumber();

                    // These messages compare the device clock with
                    // refObject.objBatchConfiguration: before start they show the start time,
                    // strictly between start and stop they show the stop time. Times are ticks
                    // turned back into DateTime for display.
                    if (deviceRTC.Ticks < refObject.objBatchConfiguration.getStartTime())
                    {
                        MyMessageBox.ShowBox("Batch is configured to start at " +
                            new DateTime(refObject.objBatchConfiguration.getStartTime()).ToString("dd-MMM-yyyy HH:mm:ss"), "LittleMaster",
                                                MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Information);
                    }
                    if (refObject.objBatchConfiguration.getStartTime() < deviceRTC.Ticks && deviceRTC.Ticks < refObject.objBatchConfiguration.getStopTime())
                    {
                        MyMessageBox.ShowBox("Batch " + refObject.objBatchConfiguration.getBatchName() + " is Running" +
                            "\nStop time of the batch is " + new DateTime(refObject.objBatchConfiguration.getStopTime()).ToString("dd-MMM-yyyy HH:mm:ss"), "LittleMaster",
                                MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Information);
                    }

                    // Zero readings is reported as the batch already stored.
                    if (refObject.objBatchConfiguration.getNumberOfReadings() == 0)
                    {
                        MyMessageBox.ShowBox(refObject.objBatchConfiguration.getBatchName() +
                                                " is Already Stored", "LittleMaster",
                                                MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Information);
                    }
                }
                
            }
            else
            {
                littleMasterDevice = null;
                if (offline)
                {
                    Logger.Log("");
                    Logger.Log("**********************************************************************");
                }
            }
        }

        /// <summary>
        /// Polls the device in an endless loop while holding _locker, updating the panel and
        /// logging the first two readings on each pass. A communication error marks the application
        /// offline, shows a warning and aborts this thread. The empty outer catch lets the loop end
        /// without reporting anything further.
        /// </summary>
        public void runCurrentDataThread()
        {
            try
            {
             
                while (true)
                {
                    lock (_locker)
                    {
                        Logger.Log("-------> Current Battery Voltage = " + littleMasterDevice.getCurrentBatteryVoltage() + " 80% is " + Constants.EIGHTY_PERCENT_BATTERY_LEVEL);
                        // This runs on every poll, but a message box and flasher thread are only
                        // started when no flasher is already running.
                        if (littleMasterDevice.batteryLow() && (lowBatteryLabelFlasher == null || !lowBatteryLabelFlasher.IsAlive))
                        {
                            startFlasher(true);
                        }
                        try
                        {
                            // The log line reads currentData[0] and currentData[1], so the device
                            // must return at least two values.
                            double[] currentData = littleMasterDevice.getCurrentData();

                            currentDataPanel.setCurrentValues(currentData);

                            Constants.TODAY = DateTime.Now;
                            
                            Logger.Log(Constants.TODAY.ToString("dd-MMM-yyyy HH:mm:ss") + "\t\t" +
                                                                    currentData[0] + "\t\t" + currentData[1]);


                            currentDataPanel.setUnit();
                            //This thread sleeper will satisfy the animation of 
                            //updation of current values
                            Thread.Sleep(10);
                            
                        }
                        catch (ThreadAbortException)
                        {
                            // setOffline stops this thread; that is no device error.
                            throw;
                        }
                        // Mono may hand the abort over as the IOException of an interrupted read.
                        catch (Exception) when ((Thread.CurrentThread.ThreadState & System.Threading.ThreadState.AbortRequested) == 0)
                        {
                            // OFFLINE is set before the message box, so other code sees offline
                            // mode while the warning is still open.
                            Constants.OFFLINE = true;
                            MyMessageBox.ShowBox("Error Communicating With Device....\nSwitching To Offline Mode", "LittleMaster",
                                                                        MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Warning);
                            
                            Thread.CurrentThread.Abort();
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The warning box is shown only when isBatteryLow is true; the flasher thread starts
        /// either way and stops on its own when its loop condition fails.
        /// </summary>
        public void startFlasher(bool isBatteryLow)
        {
            if(isBatteryLow)
                MyMessageBox.ShowBox("Battery Low....Please replace the battery", "Low Battery Warning",
                                                        MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Warning);
            
            lowBatteryLabelFlasher = new Thread(new ThreadStart(lowBatteryFlasher));
            // A background thread, so it does not keep the process alive when the application
            // exits.
            lowBatteryLabelFlasher.IsBackground = true;
            lowBatteryLabelFlasher.Start();
        }

        /// <summary>
        /// Alternates the label every 3 seconds between the red battery warning and the serial
        /// number, a 6-second cycle. It ends when the device goes offline or the battery is no
        /// longer low, checked once per cycle.
        /// </summary>
        public void lowBatteryFlasher()
        {
            while (!deviceOffline && littleMasterDevice.batteryLow())
            {
                if (littleMasterDevice.batteryLow())
                {
                    lmDisp.setMessageLabel(batteryLowString,Color.Red,lowBatteryFont);
                    try { Thread.Sleep(3000); }catch(Exception exception){Console.Write(exception.Message);}
                    lmDisp.setMessageLabel(serialNumberString,Color.Black,serialNumberFont);
                    try{Thread.Sleep(3000);}catch(Exception exception){Console.Write(exception.Message);}
                }
            }
        }

        /// <summary>
        /// Returns true when the device accepted the stop. On failure it marks offline, disconnects
        /// and switches offline, then returns false.
        /// </summary>
        public bool stopBatch()
        {
            Logger.Log(">>> Stop batch.....");

            try
            {
                Debug.Print("##########    before - Current Time : " + DateTime.Now.ToString());

                littleMasterDevice.stopBatch();

                Debug.Print("##########    After - Current Time : " + littleMasterDevice.getDeviceRTC().ToString());
            }
            catch (Exception)
            {
                Constants.OFFLINE = true;
                MyMessageBox.ShowBox("Error : C0008\nError Communicating With Device....\nSwitching To Offline Mode", "Warning",
                                                        MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Warning);
                // Disconnect comes before setOffline(true), because setOffline clears
                // littleMasterDevice.
                littleMasterDevice.disconnectDevice();
                setOffline(true);
                return false;
            }

            return true;
        }

        public Panel getMEIPanel(SplitContainer sc)
        {
            // The offline flag is read at call time and passed to the panel.
            MEIPanel meiPanel = new MEIPanel(sc,littleMasterDevice,Constants.OFFLINE);
            return meiPanel;
        }

        public Panel getOfflinePanel(SplitContainer sc,LMView lmView,LittleMasterFileData littleMasterFileData)
        {
            OfflinePanel offlinePanel = new OfflinePanel(sc, lmView, littleMasterFileData);
            return offlinePanel;
        }

        /// <summary>
        /// Stores the panel in currentDataPanel, which runCurrentDataThread writes to, so this must
        /// run before polling starts.
        /// </summary>
        public SplitContainer getCurrentDataPanel(SplitContainer sc)
        {                        
            currentDataPanel = new CurrentDataPanel(littleMasterDevice, batchConfiguration);
            return currentDataPanel.getCurrentDataPanel(sc);
        }

        /// <summary>
        /// A failure to close the port is only reported; no state here changes.
        /// </summary>
        public void closeCommPort()
        {
            try
            {
                refObject.objModbus.closeCommPort();
            }
            catch (Exception)
            {
                MyMessageBox.ShowBox("Problem closing Comport. \nRestart application if not connect with LM.", "Error",
                                                        MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Error);
            }
        }
    }
}
