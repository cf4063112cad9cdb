using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Threading;
using Obretix;

namespace DMPCPSrv
{
    /// <summary>
    /// Polls every 3 seconds for browsers that close and for changes in the recycle-bin count,
    /// launching DMPCBMsg.exe with a short ID for each event.
    /// </summary>
    public class MonitoringBase
    {
        #region Контроль расширений браузера
        private const string Process_IE = "iexplore";
        private const string Process_MF = "firefox";
        private const string Process_GH = "chrome";
        private const string Process_OP = "opera";
        /// <summary>
        /// Compared by exact, case-sensitive match against Process.ProcessName, which has no
        /// extension.
        /// </summary>
        private const string Process_SF = "Safari";

        const string MessangerName = "DMPCBMsg.exe";


        //Для передачи как параметра в DMPCBMsg.exe
        public const string ID_IE = "IE";
        public const string ID_MF = "MF";
        public const string ID_GH = "CH";
        public const string ID_OP = "OP";
        public const string ID_SF = "SF";
        public const string ID_RB = "RB";

        bool isRunned_IE;
        bool isRunned_MF;
        bool isRunned_GH;
        bool isRunned_OP;
        bool isRunned_SF;


        bool isWasRunned_IE;
        bool isWasRunned_MF;
        bool isWasRunned_GH;
        bool isWasRunned_OP;
        bool isWasRunned_SF;


        /// <summary>
        /// Возвращает признак закрытия IE (после того как он был открыт вернет TRUE)
        /// </summary>
        bool IsDetectedIEClosing
        {
            get
            {
                // Edge detection: the first poll that sees the browser arms the flag; the first
                // later poll that finds it gone returns true once and disarms the flag. Each
                // getter call changes state, so call it exactly once per poll.
                if (isRunned_IE && !isWasRunned_IE)
                    isWasRunned_IE = true;


                if (!isRunned_IE && isWasRunned_IE)
                {
                    isWasRunned_IE = false;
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
            get
            {
                if (isRunned_MF && !isWasRunned_MF)
                    isWasRunned_MF = true;


                if (!isRunned_MF && isWasRunned_MF)
                {
                    isWasRunned_MF = false;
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
                if (isRunned_GH && !isWasRunned_GH)
                    isWasRunned_GH = true;


                if (!isRunned_GH && isWasRunned_GH)
                {
                    isWasRunned_GH = false;
                    return true;
                }

                return false;
            }
        }


        bool IsDetectedOPClosing
        {
            get
            {
                if (isRunned_OP && !isWasRunned_OP)
                    isWasRunned_OP = true;


                if (!isRunned_OP && isWasRunned_OP)
                {
                    isWasRunned_OP = false;
                    return true;
                }

                return false;
            }
        }


        bool IsDetectedSFClosing
        {
            get
            {
                if (isRunned_SF && !isWasRunned_SF)
                    isWasRunned_SF = true;


                if (!isRunned_SF && isWasRunned_SF)
                {
                    isWasRunned_SF = false;
                    return true;
                }

                return false;
            }
        }
        #endregion



        #region Корзина
        int recycleBinElementCount;


        /// <summary>
        /// Returns true when the count changes while the bin is non-empty; emptying the bin to 0
        /// only resets the count. For example, 3→4 is reported, 4→2 is also reported, and 2→0 is
        /// not. A getter call always updates the stored count.
        /// </summary>
        bool IsDetectedRBActivity
        {
            get
            {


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
        /// Static fields, so every instance shares the pause and stop state.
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

            isRunned_IE = false;
            isRunned_MF = false;
            isRunned_GH = false;
            isRunned_OP = false;
            isRunned_SF = false;

            isWasRunned_IE = false;
            isWasRunned_MF = false;
            isWasRunned_GH = false;
            isWasRunned_OP = false;
            isWasRunned_SF = false;

            // The initial count is read so that items already in the bin do not trigger a warning
            // on the first poll.
            List<WtWindowsElement> elements = WtRecycleBin.LoadRecycle();

            if (elements.Count > 0)
            {
                if (elements.Count != recycleBinElementCount)
                {
                    recycleBinElementCount = elements.Count;

                }
            }

            // Both notifications default to on when the settings file is missing or unreadable.
            serviceData.isNotifyInernetBrowser = true;
            serviceData.isNotifyRecycleBin = true;


            recycleBinElementCount = elements.Count;

            #endregion

        }

        #endregion


        #region Методы

        public void Start()
        {
            IsStop = false;
            IsPause = false;
            while (!IsStop)
            {
                // Settings are reloaded each cycle, so edits to the file take effect without a
                // restart.
                LoadServiceDataFromFile();


                if (serviceData.isNotifyInernetBrowser)
                {
                    CheckRunnedApplication();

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

                if (serviceData.isNotifyRecycleBin)
                {
                    if (IsDetectedRBActivity)
                        StartWarning(ID_RB);
                }


                // At least one 3-second sleep per cycle; while paused it keeps sleeping, and no
                // checks run.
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


        void StartWarning(string parameter)
        {

            Process process = new Process();

            // Указываем имя файла и программы, которая запустит процесс
            process.EnableRaisingEvents = false;
            process.StartInfo.FileName = WtCommon.GetExeFileLocation() + MessangerName;
            process.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal;
            process.StartInfo.ErrorDialog = true;
            process.StartInfo.Arguments = parameter;

            // Waits for the warning program to exit, so polling stops until it closes and only one
            // warning is shown at a time.
            if (process.Start())
            {
                process.WaitForExit();
            }
            process.Dispose();
        }

        #endregion



        #region Проверка запущенных браузеров
        private void CheckRunnedApplication()
        {
            Process[] processList = Process.GetProcesses();

            isRunned_IE = false;
            isRunned_GH = false;
            isRunned_MF = false;
            isRunned_OP = false;
            isRunned_SF = false;

            foreach (Process process in processList)
            {
                if (process.ProcessName == Process_IE)
                    isRunned_IE = true;

                if (process.ProcessName == Process_GH)
                    isRunned_GH = true;

                if (process.ProcessName == Process_MF)
                    isRunned_MF = true;

                if (process.ProcessName == Process_OP)
                    isRunned_OP = true;

                if (process.ProcessName == Process_SF)
                    isRunned_SF = true;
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
            try
            {
                string filePath = GetSettingsFilePath();

                WtFile xmlFile = new WtFile(filePath);

                if (xmlFile.IsExists)
                {

                    // Line 1 holds the browser flag and line 2 the recycle-bin flag, as
                    // "True"/"False". A bad value throws, and the catch keeps the previous
                    // settings.
                    serviceData.isNotifyInernetBrowser = Convert.ToBoolean(xmlFile.ReadLine(1));
                    serviceData.isNotifyRecycleBin = Convert.ToBoolean(xmlFile.ReadLine(2));
                }
            }
            catch { }
        }

        #endregion

        #region Методы

        private string GetProgramDataAppPath()
        {
            string hd;

            // Item() with no argument returns the folder itself, so Path is the common program
            // data folder.
            hd = Obretix.WtShell32Dll.GetShell32NameSpace(
                   WtShell32Dll.SH32F_PROGRAM_DATA).Items().Item().Path + @"\PridaRex";

            return hd;
        }

        private string GetSettingsFilePath()
        {
            return GetProgramDataAppPath() + @"\Settings.dat";
        }



        #endregion



    }
}
