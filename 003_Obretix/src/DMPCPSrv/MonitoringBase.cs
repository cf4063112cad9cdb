/*
 * Runs a blocking loop that polls every three seconds for two events: one of five browser
 * processes closing after it was seen running, and a change in the recycle bin's item count. Each
 * pass first rereads two switches from a settings file under the ProgramData shell folder. It then
 * scans the process list and reads the edge-detecting properties, whose getters update the
 * was-running and count state they compare against. A detected event launches the messenger
 * executable with a short code argument and waits for it to exit before polling goes on. Stop,
 * Pause and Continue act through static flags that all instances share.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Threading;
using Obretix;

namespace DMPCPSrv
{
    public class MonitoringBase
    {
        #region Контроль расширений браузера
        private const string Process_IE = "iexplore";
        private const string Process_MF = "firefox";
        private const string Process_GH = "chrome";
        private const string Process_OP = "opera";
        private const string Process_SF = "Safari";

        /// <summary>
        /// Messenger executable; StartWarning joins it to WtCommon.GetExeFileLocation() by plain
        /// concatenation.
        /// </summary>
        const string MessengerName = "DMPCBMsg.exe";


        //Для передачи как параметра в DMPCBMsg.exe
        public const string ID_IE = "IE";
        public const string ID_MF = "MF";
        public const string ID_GH = "CH";
        public const string ID_OP = "OP";
        public const string ID_SF = "SF";
        public const string ID_RB = "RB";

        /// <summary>
        /// Set by CheckRunningApplications for the current poll only; every scan resets them to
        /// false first.
        /// </summary>
        bool isRunning_IE;
        bool isRunning_MF;
        bool isRunning_GH;
        bool isRunning_OP;
        bool isRunning_SF;


        /// <summary>
        /// Whether the browser was seen running on an earlier poll; the Is...Closing getters set
        /// and clear these, so they carry state from one poll to the next.
        /// </summary>
        bool wasRunning_IE;
        bool wasRunning_MF;
        bool wasRunning_GH;
        bool wasRunning_OP;
        bool wasRunning_SF;


        /// <summary>
        /// Возвращает признак закрытия IE (после того как он был открыт вернет TRUE)
        /// </summary>
        bool IsDetectedIEClosing
        {
            // The getter has side effects and must be read exactly once per poll, after
            // CheckRunningApplications. Trace: on poll 1 the browser is running, so wasRunning_IE
            // is set and false is returned; on poll 2 it is not running, so the flag is cleared
            // and true is returned; on poll 3 it is still not running and false is returned. A
            // start and exit that both fall between two polls is never seen.
            get
            {
                if (isRunning_IE && !wasRunning_IE)
                    wasRunning_IE = true;


                if (!isRunning_IE && wasRunning_IE)
                {
                    wasRunning_IE = false;
                    return true;
                }

                return false;
            }
        }


        /// <summary>
        /// Возвращает признак закрытия Mozilla Fairefox (после того как он был открыт вернет TRUE)
        /// </summary>
        bool IsDetectedMFClosing
        {
            // Same edge detection as IsDetectedIEClosing, over the MF pair of flags.
            get
            {
                if (isRunning_MF && !wasRunning_MF)
                    wasRunning_MF = true;


                if (!isRunning_MF && wasRunning_MF)
                {
                    wasRunning_MF = false;
                    return true;
                }

                return false;
            }
        }


        /// <summary>
        /// Возвращает признак закрытия Google Chrome (после того как он был открыт вернет TRUE)
        /// </summary>
        bool IsDetectedGoogleChromeClosing
        {
            get
            {
                if (isRunning_GH && !wasRunning_GH)
                    wasRunning_GH = true;


                if (!isRunning_GH && wasRunning_GH)
                {
                    wasRunning_GH = false;
                    return true;
                }

                return false;
            }
        }


        /// <summary>
        /// Same edge detection over the OP flags, read once per poll.
        /// </summary>
        bool IsDetectedOPClosing
        {
            get
            {
                if (isRunning_OP && !wasRunning_OP)
                    wasRunning_OP = true;


                if (!isRunning_OP && wasRunning_OP)
                {
                    wasRunning_OP = false;
                    return true;
                }

                return false;
            }
        }


        /// <summary>
        /// Same edge detection over the SF flags, read once per poll.
        /// </summary>
        bool IsDetectedSFClosing
        {
            get
            {
                if (isRunning_SF && !wasRunning_SF)
                    wasRunning_SF = true;


                if (!isRunning_SF && wasRunning_SF)
                {
                    wasRunning_SF = false;
                    return true;
                }

                return false;
            }
        }
        #endregion



        #region Корзина
        /// <summary>
        /// Item count seen on the last read; the constructor seeds it, so items already in the bin
        /// at start are not reported.
        /// </summary>
        int recycleBinElementCount;


        bool IsDetectedRBActivity
        {
            // Reports any change in a non-zero item count, up or down; an empty bin updates the
            // stored count silently. Trace from 3: a count of 5 returns true and stores 5, a count
            // of 4 returns true, a count of 0 returns false and stores 0, and a count of 2 then
            // returns true.
            get
            {


                // Enumerates the whole bin through the shell on every poll.
                List<WtWindowsElement> elements = WtRecycleBin.LoadRecycle();

                if (elements.Count > 0)
                {
                    if (elements.Count != recycleBinElementCount)
                    {
                        recycleBinElementCount = elements.Count;
                        return true;
                    } 
                }

                recycleBinElementCount = elements.Count;
                return false;
            }
        }
        #endregion





        #region Свойства

        /// <summary>
        /// Static, so Pause, Continue and Stop on any instance affect every running loop.
        /// </summary>
        static bool IsPause
        {
            get;
            set;
        }

        static bool IsStop
        {
            get;
            set;
        }

        #endregion


        #region Конструкторы

        public MonitoringBase()
        {
            #region Инициализация

            isRunning_IE = false;
            isRunning_MF = false;
            isRunning_GH = false;
            isRunning_OP = false;
            isRunning_SF = false;

            wasRunning_IE = false;
            wasRunning_MF = false;
            wasRunning_GH = false;
            wasRunning_OP = false;
            wasRunning_SF = false;

            // Takes the current bin count as the baseline; after the block below,
            // recycleBinElementCount equals elements.Count on both paths.
            List<WtWindowsElement> elements = WtRecycleBin.LoadRecycle();

            if (elements.Count > 0)
            {
                if (elements.Count != recycleBinElementCount)
                {
                    recycleBinElementCount = elements.Count;

                }
            }

            // Both notifications default to on, and they stay on when the settings file is
            // missing, because LoadServiceDataFromFile then assigns nothing.
            serviceData.isNotifyInternetBrowser = true;
            serviceData.isNotifyRecycleBin = true;


            recycleBinElementCount = elements.Count;

            #endregion

        }

        #endregion


        #region Методы

        /// <summary>
        /// Blocks the calling thread until Stop is called, so Stop, Pause and Continue must come
        /// from another thread; it also resets both flags, so a Stop issued before Start is
        /// discarded.
        /// </summary>
        public void Start()
        {
            IsStop = false;
            IsPause = false;
            while (!IsStop)
            {
                // Settings are reread on each pass, so edits to the file take effect within one
                // poll interval.
                LoadServiceDataFromFile();


                if (serviceData.isNotifyInternetBrowser)
                {
                    // Must come before the getters below, which compare its fresh flags with the
                    // stored ones.
                    CheckRunningApplications();

                    if (IsDetectedIEClosing)
                        StartWarning(ID_IE);

                    if (IsDetectedMFClosing)
                        StartWarning(ID_MF);

                    if (IsDetectedGoogleChromeClosing)
                        StartWarning(ID_GH);

                    if (IsDetectedOPClosing)
                        StartWarning(ID_OP);

                    if (IsDetectedSFClosing)
                        StartWarning(ID_SF);
                }

                // While recycle bin notification is off the count is not refreshed, so after it is
                // turned back on, the first read compares against the count from before it was
                // turned off.
                if (serviceData.isNotifyRecycleBin)
                {
                    if (IsDetectedRBActivity)
                        StartWarning(ID_RB);
                }


                // Sleeps at least once per pass; while paused it keeps sleeping in 3-second steps,
                // and a Stop only ends the outer loop after the pause is lifted.
                do
                {
                    Awaiting();
                }
                while (IsPause);
            }
        }




        public void Stop()
        {
            IsStop = true;
        }

        public void Continue()
        {
            IsPause = false;
        }

        public void Pause()
        {
            IsPause = true;
        }

        void Awaiting()
        {
            System.Threading.Thread.Sleep(3000);
        }


        /// <summary>
        /// Runs the messenger with the event code as its only argument and blocks until it exits.
        /// No polling happens while a warning is open, and several events from one pass are shown
        /// one after another.
        /// </summary>
        void StartWarning(string parameter)
        {

            Process process = new Process();

            // Указываем имя файла и программы, которая запустит процесс
            process.EnableRaisingEvents = false;
            process.StartInfo.FileName = WtCommon.GetExeFileLocation() + MessengerName;
            process.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal;
            process.StartInfo.ErrorDialog = true;
            process.StartInfo.Arguments = parameter;

            if (process.Start())
            {
                process.WaitForExit();
            }
            process.Dispose();
        }

        #endregion



        #region Проверка запущенных браузеров
        /// <summary>
        /// Names are compared with == (ordinal, case-sensitive) against ProcessName, which carries
        /// no .exe extension; several matching processes still give a single true.
        /// </summary>
        private void CheckRunningApplications()
        {
            Process[] processList = Process.GetProcesses();

            isRunning_IE = false;
            isRunning_GH = false;
            isRunning_MF = false;
            isRunning_OP = false;
            isRunning_SF = false;

            foreach (Process process in processList)
            {
                if (process.ProcessName == Process_IE)
                    isRunning_IE = true;

                if (process.ProcessName == Process_GH)
                    isRunning_GH = true;

                if (process.ProcessName == Process_MF)
                    isRunning_MF = true;

                if (process.ProcessName == Process_OP)
                    isRunning_OP = true;

                if (process.ProcessName == Process_SF)
                    isRunning_SF = true;
            }
        }

        #endregion

        #region Выгрузка файла и загрузка настроек в переменные

        /// <summary>
        /// Конфигурационные настройки приложения
        /// </summary>
        private PridaRex.ServiceData serviceData;

        /// <summary>
        /// Выгрузка настроек из файла в переменные системы
        /// </summary>
        private void LoadServiceDataFromFile()
        {
            // Any failure, such as a value that Convert.ToBoolean cannot parse, is swallowed; the
            // first setting may already be applied when the second one fails.
            try
            {
                string filePath = GetSettingsFilePath();

                WtFile settingsFile = new WtFile(filePath);

                if (settingsFile.IsExists)
                {

                    // The file holds the browser switch on its first line and the recycle bin
                    // switch on its second; WtFile.ReadLine counts from 1.
                    serviceData.isNotifyInternetBrowser = Convert.ToBoolean(settingsFile.ReadLine(1));
                    serviceData.isNotifyRecycleBin = Convert.ToBoolean(settingsFile.ReadLine(2));
                }
            }
            catch { }
        }

        #endregion

        #region Методы

        private string GetProgramDataAppPath()
        {
            // Takes the Path of the item returned by Items().Item() in the shell folder for
            // SH32F_PROGRAM_DATA and appends a fixed subfolder name.
            return Obretix.WtShell32Dll.GetShell32NameSpace(
                   WtShell32Dll.SH32F_PROGRAM_DATA).Items().Item().Path + @"\PridaRex";
        }

        private string GetSettingsFilePath()
        {
            return GetProgramDataAppPath() + @"\Settings.dat";
        }



        #endregion



    }
}
