//System
using System.Collections.Generic;


//WT
using Obretix;
using WtRegistry;

namespace PridaRex.Detoxing
{
    /// <summary>
    /// Every scan runs the shared cleaner for one problem type and returns the problems as plain
    /// elements, so they can be listed beside file results.
    /// </summary>
    public class DetoxRegistry : BaseDetox
    { 
        #region Fields
        /// <summary>
        /// Static, so one instance serves all scans in this class; Detox does not use it and builds
        /// its own cleaner.
        /// </summary>
        protected static WtRegistryCleaner mCleaner = new WtRegistryCleaner();
        #endregion

        #region Methods
        #region Scan

        /// <summary>
        /// Scans the regystry for missing shared dlls
        /// </summary>
        /// <returns>The files found</returns>
        public static List<WtWindowsElement> ScanMissingSharedDLLs()
        { 
            // List<T> is invariant, so a List<WtRegistryProblem> cannot be returned as a
            // List<WtWindowsElement>; the loop copies each problem into a new list of the base
            // type. A scan with no problems yields an empty list. The scans below repeat this
            // pattern.
            List<WtRegistryProblem> problems = mCleaner.Scan(WtRegistryProblemType.SharedDll);
            List<WtWindowsElement> dllsList = new List<WtWindowsElement>();
            foreach (WtRegistryProblem item in problems)
            {
                dllsList.Add(item);
            }
            return dllsList;
        }

        /// <summary>
        /// Scans the registry for unused file extesions 
        /// </summary>
        /// <returns>The files found</returns>
        public static List<WtWindowsElement> ScanUnusedFileExtensions()
        {
            // Problems of type Class are the ones reported as unused file extensions.
            List<WtRegistryProblem> problems = mCleaner.Scan(WtRegistryProblemType.Class);
            List<WtWindowsElement> dllsList = new List<WtWindowsElement>();
            foreach (WtRegistryProblem item in problems)
            {
                dllsList.Add(item);
            }
            return dllsList;
        }

        /// <summary>
        /// Scans the registry for unused type libraries
        /// </summary>
        /// <returns>The files found</returns>
        public static List<WtWindowsElement> ScanTypeLibraries()
        {
            List<WtRegistryProblem> problems = mCleaner.Scan(WtRegistryProblemType.TypeLib);
            List<WtWindowsElement> dllsList = new List<WtWindowsElement>();
            foreach (WtRegistryProblem item in problems)
            {
                dllsList.Add(item);
            }
            return dllsList;
        }

        /// <summary>
        /// Scans the registry for software installers left on the regystry
        /// </summary>
        /// <returns>The files found</returns>
        public static List<WtWindowsElement> ScanApplications()
        {

            // App problems are reported as software installers left in the registry.
            List<WtRegistryProblem> problems = mCleaner.Scan(WtRegistryProblemType.App);
            List<WtWindowsElement> dllsList = new List<WtWindowsElement>();
            foreach (WtRegistryProblem item in problems)
            {
                dllsList.Add(item);
            }
            return dllsList;
        }

        /// <summary>
        /// Scans the registry for application registry parameters set to fonts
        /// </summary>
        /// <returns>The files found</returns>
        public static List<WtWindowsElement> ScanFonts()
        {
            // Fonts problems are listed as application registry values pointing at fonts.
            List<WtRegistryProblem> problems = mCleaner.Scan(WtRegistryProblemType.Fonts);
            List<WtWindowsElement> dllsList = new List<WtWindowsElement>();
            foreach (WtRegistryProblem item in problems)
            {
                dllsList.Add(item);
            }
            return dllsList;
        }

        /// <summary>
        /// Scans the registry for installer remains
        /// </summary>
        /// <returns>The files found</returns>
        public static List<WtWindowsElement> ScanInstaller()
        {
            // Instal problems are reported as installer remains.
            List<WtRegistryProblem> problems = mCleaner.Scan(WtRegistryProblemType.Instal);
            List<WtWindowsElement> dllsList = new List<WtWindowsElement>();
            foreach (WtRegistryProblem item in problems)
            {
                dllsList.Add(item);
            }
            return dllsList;
        }


        /// <summary>
        /// Scans the registry for old software
        /// </summary>
        /// <returns>The files found</returns>
        public static List<WtWindowsElement> ScanObsoleteSoftware()
        {
            // ObsSoft problems are listed as obsolete software.
            List<WtRegistryProblem> problems = mCleaner.Scan(WtRegistryProblemType.ObsSoft);
            List<WtWindowsElement> dllsList = new List<WtWindowsElement>();
            foreach (WtRegistryProblem item in problems)
            {
                dllsList.Add(item);
            }
            return dllsList;
        }

        /// <summary>
        /// Scans the registry for application run at startup
        /// </summary>
        /// <returns>The files found</returns>
        public static List<WtWindowsElement> ScanRunAtStartup()
        {
            // Startup problems cover applications set to run at startup.
            List<WtRegistryProblem> problems = mCleaner.Scan(WtRegistryProblemType.Startup);
            List<WtWindowsElement> dllsList = new List<WtWindowsElement>();
            foreach (WtRegistryProblem item in problems)
            {
                dllsList.Add(item);
            }
            return dllsList;
        }


        /// <summary>
        /// Scans the registry for the application that run in the start menu
        /// </summary>
        /// <returns>The files found</returns>
        public static List<WtWindowsElement> ScanStartMenuOrdering()
        {
            List<WtRegistryProblem> problems = mCleaner.Scan(WtRegistryProblemType.StartMenu);
            List<WtWindowsElement> dllsList = new List<WtWindowsElement>();
            foreach (WtRegistryProblem item in problems)
            {
                dllsList.Add(item);
            }
            return dllsList;
        }

        /// <summary>
        /// Scans the registry for the sound events ands their soundfiles
        /// </summary>
        /// <returns>The files found</returns>
        public static List<WtWindowsElement> ScanSoundEvents()
        {
            List<WtRegistryProblem> problems = mCleaner.Scan(WtRegistryProblemType.SoundEvent);
            List<WtWindowsElement> dllsList = new List<WtWindowsElement>();
            foreach (WtRegistryProblem item in problems)
            {
                dllsList.Add(item);
            }
            return dllsList;
        }

        /// <summary>
        /// Scans the registry for shortcuts from the run command
        /// </summary>
        /// <returns>The files found</returns>
        public static List<WtWindowsElement> ScanRunInStartMenu()
        {
            List<WtRegistryProblem> problems = mCleaner.Scan(WtRegistryProblemType.StartMenu);
            List<WtWindowsElement> dllsList = new List<WtWindowsElement>();
            foreach (WtRegistryProblem item in problems)
            {
                dllsList.Add(item);
            }
            return dllsList;
        }

        /// <summary>
        /// Scans the registry for the explorer most recently used (MRUS)
        /// </summary>
        /// <returns>The files found</returns>
        public static List<WtWindowsElement> ScanExplorerMRUs()
        {
            // The Mur problem type backs the Explorer most recently used list.
            List<WtRegistryProblem> problems = mCleaner.Scan(WtRegistryProblemType.Mur);
            List<WtWindowsElement> dllsList = new List<WtWindowsElement>();
            foreach (WtRegistryProblem item in problems)
            {
                dllsList.Add(item);
            }
            return dllsList;
        }

        /// <summary>
        /// Scans the registry for the windows services
        /// </summary>
        /// <returns>The files found</returns>
        public static List<WtWindowsElement> ScanWindowsServices()
        {
            // Services problems are reported as Windows services entries.
            List<WtRegistryProblem> problems = mCleaner.Scan(WtRegistryProblemType.Services);
            List<WtWindowsElement> dllsList = new List<WtWindowsElement>();
            foreach (WtRegistryProblem item in problems)
            {
                dllsList.Add(item);
            }
            return dllsList;
        }
        #endregion

        #region Detox
        /// <summary>
        /// Detoxes the registry
        /// </summary>
        /// <param name="element"> </param>
        public static void Detox(WtWindowsElement element)
        {
            // The element must be a WtRegistryProblem, as the scans above produce; any other
            // element fails the cast. A fresh cleaner is created for each fix instead of reusing
            // mCleaner.
            WtRegistryCleaner cleaner = new WtRegistryCleaner();
            cleaner.FixOne((WtRegistryProblem)element); 
        }


        #endregion
        #endregion
    }
}
