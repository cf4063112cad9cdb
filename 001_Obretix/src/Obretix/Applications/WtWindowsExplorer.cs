/*
 * Builds lists of Windows files and folders for categories such as logs, caches, dumps, temporary
 * files and broken shortcuts. Each category is a static property that recomputes its list on every
 * read. Most properties join a base folder from WtApplication with a relative path constant, call
 * WtDirectory.GetElementsAll with a mask list and an exclusion list, and concatenate the results
 * from several locations. Leftovers instead gathers desktop, Start menu and Program Files entries
 * and filters them through LeftoversProcessing. Clipboard clears the clipboard when read rather
 * than listing anything.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Management;
using System.Windows;
using System.Threading;

using IWshRuntimeLibrary;

namespace Obretix.Applications
{
  public class WtWindowsExplorer : WtApplication
  {
    /// <summary>
    /// Relative paths in this class start with a backslash so they can be appended directly to a
    /// base folder, while the masks and bare file names have none.
    /// </summary>
    protected const string ExplorerPath = @"\Explorer";

    protected const string WERPath = @"\WER";
    protected const string SystemProfilePath = @"\config\systemprofile\AppData\Local\Microsoft";
    protected const string TempPath = @"\TEMP";
    protected const string LogMask = @".log";

    protected const string DebugPath = @"\Debug";
    protected const string LogSecurityPath = @"\security\logs";
    protected const string SoftwareDistributionPath = @"\SoftwareDistribution";
    protected const string LogsPath = @"\Logs";
    protected const string ServiceProfilesPath = @"\ServiceProfiles";
    /// <summary>
    /// A bare file name used as a mask entry; Logs adds it only before its final scan of the
    /// Windows folder.
    /// </summary>
    protected const string LogNtbtlogFile = @"ntbtlog.txt";
    protected const string LogMicrosoftNetPath = @"\Microsoft.NET";
    protected const string LogInfPath = @"\inf";
    protected const string PerformancePath = @"\Performance";
    protected const string LogWindowsUpdatePath = @"\DataStore\Logs";

    protected const string FntCacheDatFile = @"FNTCACHE.DAT";
    protected const string FontCacheFile = @"FontCache";

    protected const string SymbolsPath = @"\symbols";

    protected const string DownloadPath = @"\Download";

    protected const string ShaderCacheMask = @"ShaderCache";

    protected const string PowerEfficiencyDiagnosticsPath = @"\Power Efficiency Diagnostics";
    protected const string xmlMask = @".xml";

    protected const string DNSPath = @"\DNS";
    protected const string DNSMask = @"CACHE";

    protected const string MemoryDumpMask = @".DMP";
    protected const string MiniDumpMask = @"Minidump";

    /// <summary>
    /// Has no leading backslash because ChkdskFileFragments appends it straight to each drive path,
    /// so the result is a folder path only if the drive path already ends in a separator.
    /// </summary>
    protected const string ChkdskFileFragmentsPath = @"FOUND.000";
    protected const string ChkdskFileFragmentsFileMask = @".chk";

    protected const string PrefetchPath = @"\Prefetch";
    protected const string PrefetchMask = @".pf";
    /// <summary>
    /// Age limit for OldPrefetchData; a file qualifies when it was last written before midnight
    /// this many days ago.
    /// </summary>
    protected const int PrefetchDaysBefore = 30;

    protected const string RecentPath = @"\Recent";
    protected const string AutomaticDestinationsPath = @"\AutomaticDestinations";
    protected const string CustomDestinationsPath = @"\CustomDestinations";

    protected const string NetworkShortcutsPath = @"\Network Shortcuts";
    protected const string PrinterShortcutsPath = @"\Printer Shortcuts";

    protected const string CachesPath = @"\Caches";
    
    private const string DownloadsPath = @"\Downloads";

    /// <summary>
    /// SystemMask is added to the exclusion list for the Start menu scan; the other names are
    /// matched by LeftoversProcessing as substrings of full directory paths, so such directories
    /// are never reported as leftovers.
    /// </summary>
    private const string SystemMask = @"System";
    private const string ProgramsPath = @"\Programs";
    private const string AccessibilityMask = @"Accessibility";
    private const string AccessoriesMask = @"Accessories";
    private const string SystemToolsMask = @"System Tools";
    private const string AdministrativeToolsMask = @"Administrative Tools";
    private const string StartupMask = @"Startup";
    private const string MaintenanceMask = @"Maintenance";
    private const string UninstallInformation = @"Uninstall Information";
    private const string WindowsMask = @"Windows";

    private const string RingtonesPath = @"\Ringtones";
    private const string PublicPath = @"\Public";
    private const string RecordedTVPath = @"\Recorded TV";



    /// <summary>
    /// Joins the three leftover sources in order: desktop, Start menu Programs, then Program Files.
    /// The desktop result serves as the accumulator, which works because LeftoversProcessing
    /// returns a newly built list on each call.
    /// </summary>
    public static List<WtWindowsElement> Leftovers
    {
      get
      {
        List<WtWindowsElement> _leftovers = DesktopLeftovers;
        _leftovers.AddRange(MainMenuLeftovers);
        _leftovers.AddRange(ProgramFilesLeftovers);

        return _leftovers;
      }
    }

    /// <summary>
    /// Desktop entries go through LeftoversProcessing with no directory names excluded, so any
    /// empty desktop folder can be reported.
    /// </summary>
    private static List<WtWindowsElement> DesktopLeftovers
    {
      get
      {
        List<WtWindowsElement> _elements = WtDirectory.GetElementsAll(WtApplication.DesktopFolder, true, false,
                                                                      null, WtApplication.MaskWithout);

        return LeftoversProcessing(_elements);
      }
    }

    /// <summary>
    /// Scans the Start menu Programs folder with "System" added to the exclusion list, then filters
    /// the results while keeping six named folder groups out of the empty-directory check.
    /// </summary>
    private static List<WtWindowsElement> MainMenuLeftovers
    {
      get
      {
        List<string> _mask = WtApplication.MaskWithout;
        _mask.Add(SystemMask);

        List<WtWindowsElement> _elements = WtDirectory.GetElementsAll(WtApplication.MainMenuFolder + ProgramsPath, 
                                                                      true, false, null, _mask);
        
        List<string> _directoriesWithoutMask = new List<string>();
        _directoriesWithoutMask.Add(AccessibilityMask);
        _directoriesWithoutMask.Add(AccessoriesMask);
        _directoriesWithoutMask.Add(SystemToolsMask);
        _directoriesWithoutMask.Add(AdministrativeToolsMask);
          _directoriesWithoutMask.Add(StartupMask);
        _directoriesWithoutMask.Add(MaintenanceMask);

        return LeftoversProcessing(_elements, _directoriesWithoutMask);
      }
    }

    /// <summary>
    /// Both Program Files folders are scanned with the same arguments and joined before filtering.
    /// A path such as "C:\Program Files\Windows Mail" contains "Windows" and is therefore never
    /// reported, even when empty.
    /// </summary>
    private static List<WtWindowsElement> ProgramFilesLeftovers
    {
      get
      {
        List<string> _directoriesWithoutMask = new List<string>();
        _directoriesWithoutMask.Add(UninstallInformation);
        _directoriesWithoutMask.Add(WindowsMask);

        List<WtWindowsElement> _elements = WtDirectory.GetElementsAll(WtApplication.ProgramFilesFolder,
                                                                      false, false, null,
                                                                      WtApplication.MaskWithout, true);
        _elements.AddRange(WtDirectory.GetElementsAll(WtApplication.ProgramFilesX86Folder,
                                                      false, false, null,
                                                      WtApplication.MaskWithout, true));

        return LeftoversProcessing(_elements, _directoriesWithoutMask);
      }
    }

    /// <summary>
    /// Keeps each file that is a shortcut to a missing target and each empty directory that is not
    /// excluded by name; every other element is dropped. A null exclusion list means no directory
    /// is skipped by name.
    /// </summary>
    private static List<WtWindowsElement> LeftoversProcessing(List<WtWindowsElement> elements, 
                                                             List<string> directoriesWithoutMask = null)
    {
      List<WtWindowsElement> _leftovers = new List<WtWindowsElement>();

      // One Windows Script Host shell object is created per call and reused for every file.
      WshShell _wshShell = new WshShellClass();

      for (int i = 0; i < elements.Count; ++i)
      {
        if (elements[i].WinElementType == WinElementTypes.File)
        {
          // Any exception while reading a file as a shortcut is swallowed by the empty catch
          // below, so that file is simply left out of the result.
          try
          {
            // A target counts as present if it exists as a file or as a folder, so shortcuts that
            // point to folders are not flagged.
            IWshShortcut _shortcut = (IWshShortcut)_wshShell.CreateShortcut(elements[i].Path);

            // A shortcut with an empty target, such as an advertised one, is not a leftover.
            if (_shortcut.TargetPath != "" && !File.Exists(_shortcut.TargetPath) &&
                !Directory.Exists(_shortcut.TargetPath))
              _leftovers.Add(elements[i]);
          }
          catch
          {
          }
        }
        else if (elements[i].WinElementType == WinElementTypes.Directory)
        {
          bool _mayAdd = true;

          if (directoriesWithoutMask != null)
          {
            // String.Contains is an ordinal, case-sensitive substring test on the whole path, so
            // "Startup" matches anywhere in the path but "startup" would not.
            for (int j = 0; j < directoriesWithoutMask.Count; ++j)
              if (elements[i].Path.Contains(directoriesWithoutMask[j]))
              {
                _mayAdd = false;
                break;
              }
          }

          if (_mayAdd)
          {
            // The directory is reported only when this scan of it, filtered by the same exclusion
            // list, returns no elements.
            List<WtWindowsElement> _filesInDirectory = WtDirectory.GetElementsAll(elements[i].Path, false, 
                                                                                  false, null, WtApplication.MaskWithout);

            if (_filesInDirectory.Count == 0)
              _leftovers.Add(elements[i]);
          }
        }
      }

      return _leftovers;
    }



    /// <summary>
    /// Lists the current user's Downloads folder, passing null in both mask positions.
    /// </summary>
    public static List<WtWindowsElement> Downloads
    {
      get
      {
        return WtDirectory.GetElementsAll(WtApplication.UserFolder + DownloadsPath, false, false,
                                          null, null, false, true);
      }
    }



    /// <summary>
    /// Lists the roaming Microsoft\Windows\Network Shortcuts folder.
    /// </summary>
    public static List<WtWindowsElement> NetworkShortcuts
    {
      get
      {
        return WtDirectory.GetElementsAll(WtApplication.RoamingFolder + @"\Microsoft\Windows" + NetworkShortcutsPath,
                                          true, true, null, WtApplication.MaskWithout, true, true);
      }
    }

    /// <summary>
    /// Same scan as NetworkShortcuts, applied to the Printer Shortcuts folder.
    /// </summary>
    public static List<WtWindowsElement> PrinterShortcuts
    {
      get
      {
        return WtDirectory.GetElementsAll(WtApplication.RoamingFolder + @"\Microsoft\Windows" + PrinterShortcutsPath,
                                          true, true, null, WtApplication.MaskWithout, true, true);
      }
    }

    /// <summary>
    /// Resolves the Recent folder through the Shell32 namespace and joins the listings of its
    /// AutomaticDestinations and CustomDestinations subfolders.
    /// </summary>
    public static List<WtWindowsElement> TaskbarJumpLists
    {
      get
      {
        // Shell special-folder constant for the user's Recent items folder.
        const int ssfRECENT = 0x8;

        List<WtWindowsElement> _elements = new List<WtWindowsElement>();

        _elements.AddRange(WtDirectory.GetElementsAll(WtShell32Dll.GetShell32NameSpace(ssfRECENT).Items().Item().Path + 
                                                      AutomaticDestinationsPath, false, true, null, 
                                                      WtApplication.MaskWithout, true, true));

        _elements.AddRange(WtDirectory.GetElementsAll(WtShell32Dll.GetShell32NameSpace(ssfRECENT).Items().Item().Path + 
                                                      CustomDestinationsPath, false, true, null, 
                                                      WtApplication.MaskWithout, true, true));

        return _elements;
      }
    }

    /// <summary>
    /// Lists .pf files in the Windows Prefetch folder and keeps only those not written for about a
    /// month.
    /// </summary>
    public static List<WtWindowsElement> OldPrefetchData
    {
      get
      {
        List<WtWindowsElement> _elements = new List<WtWindowsElement>();

        List<string> _mask = new List<string>();
        _mask.Add(PrefetchMask);

        _elements.AddRange(WtDirectory.GetElementsAll(WtApplication.WindowsFolder + PrefetchPath,
                                                      false, true, _mask, null, true, true));

        List<WtWindowsElement> _result = new List<WtWindowsElement>();

        // Only file entries are kept; other element types from the scan are dropped.
        for (int i = 0; i < _elements.Count; ++i)
          if (_elements[i].WinElementType == WinElementTypes.File)
          {
            FileInfo _fileInfo = new FileInfo(_elements[i].Path);

            // The cutoff is midnight today minus 30 days, so a file written 31 days ago is kept,
            // while one written 29 days ago, or 30 days ago after midnight, is not.
            if (_fileInfo.LastWriteTime < DateTime.Today.AddDays(-PrefetchDaysBefore))
              _result.Add(_elements[i]);
          }

        return _result;
      }
    }

    /// <summary>
    /// For each fixed drive, collects .chk files from the drive root and from FOUND.000 on that
    /// drive; with no fixed drives the result is empty.
    /// </summary>
    public static List<WtWindowsElement> ChkdskFileFragments
    {
      get
      {
        List<WtWindowsElement> _elements = new List<WtWindowsElement>();

        List<string> _mask = new List<string>();
        _mask.Add(ChkdskFileFragmentsFileMask);

        List<string> _drivesPath = WtDrive.GetDrives(WtDriveTypes.Fixed);

        for (int i = 0; i < _drivesPath.Count; ++i)
        {
          _elements.AddRange(WtDirectory.GetElementsAll(_drivesPath[i],
                                                        false, true, _mask, null, true, true));

          _elements.AddRange(WtDirectory.GetElementsAll(_drivesPath[i] + ChkdskFileFragmentsPath,
                                                        true, true, _mask, null, true, true));
        }

        return _elements;
      }
    }

    
    /// <summary>
    /// One scan of the Windows folder with two mask entries, the .DMP extension and the Minidump
    /// name.
    /// </summary>
    public static List<WtWindowsElement> WindowsMemoryDumps
    {
      get
      {
        List<string> _mask = new List<string>();
        _mask.Add(MemoryDumpMask);
        _mask.Add(MiniDumpMask);

        return WtDirectory.GetElementsAll(WtApplication.WindowsFolder, false, true, _mask, null, true, true);
      }
    }

    
    /// <summary>
    /// Reading this property clears the clipboard as a side effect and returns an empty list, since
    /// there are no elements to show.
    /// </summary>
    public static List<WtWindowsElement> Clipboard
    {
      get
      {
        // WPF clipboard access needs a single-threaded apartment, so the clear runs on a new
        // thread whose apartment state is set before Start; the thread is not joined, so the
        // getter can return before the clipboard is cleared.
        Thread t = new Thread(() => { System.Windows.Clipboard.Clear(); });

        t.SetApartmentState(ApartmentState.STA);
        t.Start();

        return new List<WtWindowsElement>();
      }
    }

    
    /// <summary>
    /// Lists entries matching "CACHE" under System32\DNS.
    /// </summary>
    public static List<WtWindowsElement> DNSCaches
    {
      get
      {
        List<string> _mask = new List<string>();
        _mask.Add(DNSMask);

        return WtDirectory.GetElementsAll(WtApplication.System32Folder + DNSPath, true, true, _mask, null, true, true);
      }
    }

    
    /// <summary>
    /// Lists the Windows SoftwareDistribution\Download folder.
    /// </summary>
    public static List<WtWindowsElement> CachedWindowsUpdateDownloads
    {
      get
      {
        return WtDirectory.GetElementsAll(WtApplication.WindowsFolder + SoftwareDistributionPath + DownloadPath,
                                           false, false, null, WtApplication.MaskWithout, true, true);
      }
    }
    
    
    /// <summary>
    /// Gathers four sources, each with its own mask: ShaderCache under Windows\Performance, .xml
    /// files under ProgramData's Power Efficiency Diagnostics, and the inherited CacheMask under
    /// both the local and the all-users Microsoft\Windows folders.
    /// </summary>
    public static List<WtWindowsElement> Caches
    {
      get
      {
        List<WtWindowsElement> _elements = new List<WtWindowsElement>();

        List<string> _mask = new List<string>();
        _mask.Add(ShaderCacheMask);

        _elements = WtDirectory.GetElementsAll(WtApplication.WindowsFolder + PerformancePath, true, true,
                                               _mask, WtApplication.MaskWithout, true, true);

        // One mask list is reused across scans; it is cleared before each new mask is added so
        // earlier entries do not carry into later scans.
        _mask.Clear();
        _mask.Add(xmlMask);

        _elements.AddRange(WtDirectory.GetElementsAll(WtApplication.ProgramDataFolder + @"\Microsoft\Windows" +
                                                      PowerEfficiencyDiagnosticsPath,
                                                      true, true, _mask, WtApplication.MaskWithout, true, true));

        _mask.Clear();
        // This single entry serves both of the last two scans.
        _mask.Add(CacheMask);

        _elements.AddRange(WtDirectory.GetElementsAll(WtApplication.LocalFolder + @"\Microsoft\Windows", true, true, _mask,
                                                      WtApplication.MaskWithout, true, true));

        _elements.AddRange(WtDirectory.GetElementsAll(WtApplication.AllUsersFolder + @"\Microsoft\Windows", true, true,
                                                      _mask, WtApplication.MaskWithout, true, true));

        return _elements;
      }
    }

    
    /// <summary>
    /// Lists the Windows symbols folder.
    /// </summary>
    public static List<WtWindowsElement> DebugSymbols
    {
      get
      {
        return WtDirectory.GetElementsAll(WtApplication.WindowsFolder + SymbolsPath, false, false,
                                          null, WtApplication.MaskWithout, true, true);
      }
    }

    
    /// <summary>
    /// For every profile from AllUserAddressFolders, lists .log files below that profile plus
    /// AppDataPath, excluding paths matched by MicrosoftPath, TEMP and the general exclusions.
    /// </summary>
    public static List<WtWindowsElement> UserLogs
    {
      get
      {
        List<string> _mask = new List<string>();
        _mask.Add(LogMask);

        // The exclusion list is built fresh and MaskWithout's entries are copied in with AddRange,
        // so the list MaskWithout returns is not changed here.
        List<string> _withoutMDirectoryMask = new List<string>();
        _withoutMDirectoryMask.Add(MicrosoftPath);
        _withoutMDirectoryMask.Add(TempPath);
        _withoutMDirectoryMask.AddRange(WtApplication.MaskWithout);

        List<WtWindowsElement> _users = WtApplication.AllUserAddressFolders;

        List<WtWindowsElement> _elements = new List<WtWindowsElement>();

        for (int i = 0; i < _users.Count; ++i)
          _elements.AddRange(WtDirectory.GetElementsAll(_users[i].Path + AppDataPath, 
                                                        true, true, _mask, _withoutMDirectoryMask, true, true));

        return _elements;
      }
    }

    
    /// <summary>
    /// Concatenates twelve scans across Windows, local AppData and ProgramData folders, mostly with
    /// the .log mask; the security logs and Windows Update DataStore scans pass null instead.
    /// </summary>
    public static List<WtWindowsElement> Logs
    {
      get
      {
        List<WtWindowsElement> _elements = new List<WtWindowsElement>();

        List<string> _mask = new List<string>();
        _mask.Add(LogMask);

        _elements.AddRange(WtDirectory.GetElementsAll(WtApplication.WindowsFolder + DebugPath, 
                                                       false, true, _mask, WtApplication.MaskWithout, true, true));

        _elements.AddRange(WtDirectory.GetElementsAll(WtApplication.WindowsFolder + LogSecurityPath,
                                                      false, true, null, WtApplication.MaskWithout, true, true));

        _elements.AddRange(WtDirectory.GetElementsAll(WtApplication.WindowsFolder + SoftwareDistributionPath, 
                                                       false, true, _mask, WtApplication.MaskWithout, true, true));

        _elements.AddRange(WtDirectory.GetElementsAll(WtApplication.WindowsFolder + LogsPath, true, true, 
                                                       _mask, WtApplication.MaskWithout, true, true));

        _elements.AddRange(WtDirectory.GetElementsAll(WtApplication.WindowsFolder + ServiceProfilesPath, 
                                                       true, true, _mask, WtApplication.MaskWithout, true, true));

        _elements.AddRange(WtDirectory.GetElementsAll(WtApplication.LocalFolder + MicrosoftPath, true, true,
                                                      _mask, WtApplication.MaskWithout, false, true));

        _elements.AddRange(WtDirectory.GetElementsAll(WtApplication.WindowsFolder + LogMicrosoftNetPath, 
                                                       true, true, _mask, WtApplication.MaskWithout, true, true));

        _elements.AddRange(WtDirectory.GetElementsAll(WtApplication.WindowsFolder + LogInfPath, true, true, 
                                                       _mask, WtApplication.MaskWithout, true, true));

        _elements.AddRange(WtDirectory.GetElementsAll(WtApplication.WindowsFolder + PerformancePath, true, true,
                                                      _mask, WtApplication.MaskWithout, true, true));

        _elements.AddRange(WtDirectory.GetElementsAll(WtApplication.WindowsFolder + SoftwareDistributionPath +
                                                      LogWindowsUpdatePath, 
                                                      false, false, null, WtApplication.MaskWithout, true, true));

        _elements.AddRange(WtDirectory.GetElementsAll(WtApplication.ProgramDataFolder + MicrosoftPath, true, true,
                                                      _mask, WtApplication.MaskWithout, true, true));

        // ntbtlog.txt joins the mask only now, so it affects just the final scan of the Windows
        // folder itself, which then matches both .log files and that file.
        _mask.Add(LogNtbtlogFile);
        _elements.AddRange(WtDirectory.GetElementsAll(WtApplication.WindowsFolder, false, true, _mask, 
                                                      WtApplication.MaskWithout, true, true));

        return _elements;
      }
    }

    
    /// <summary>
    /// Looks for FNTCACHE.DAT and FontCache entries in System32 and under Windows\ServiceProfiles;
    /// only the second scan uses the exclusion list, extended with "~".
    /// </summary>
    public static List<WtWindowsElement> FontCache
    {
      get
      {
        List<WtWindowsElement> _elements = new List<WtWindowsElement>();

        List<string> _mask = new List<string>();
        _mask.Add(FntCacheDatFile);
        _mask.Add(FontCacheFile);

        List<string> _withoutMask = WtApplication.MaskWithout;
        _withoutMask.Add(@"~");
        _elements.AddRange(WtDirectory.GetElementsAll(WtApplication.System32Folder, true, true,
                                                      _mask, null, true, true));
        
        _elements.AddRange(WtDirectory.GetElementsAll(WtApplication.WindowsFolder + ServiceProfilesPath, true, true, 
                                                      _mask, _withoutMask, true, true));

        return _elements;
      }
    }

    
    /// <summary>
    /// Collects WER folders from ProgramData and from each profile's
    /// AppData\Local\Microsoft\Windows.
    /// </summary>
    public static List<WtWindowsElement> ErrorReporting
    {
      get
      {
        List<WtWindowsElement> _elements = new List<WtWindowsElement>();

        _elements.AddRange(WtDirectory.GetElementsAll(WtApplication.ProgramDataFolder + @"\Microsoft\Windows" + WERPath, 
                                                      true, true, null, WtApplication.MaskWithout, true, true));

        List<WtWindowsElement> _users = WtApplication.AllUserAddressFolders;

        // The per-user path is built from a literal AppData subpath appended to each profile path.
        for (int i = 0; i < _users.Count; ++i)
          _elements.AddRange(WtDirectory.GetElementsAll(_users[i].Path + @"\AppData\Local\Microsoft\Windows" + 
                                                        WERPath, true, true, null, WtApplication.MaskWithout, true,
                                                        true));

        return _elements;
      }
    }

    
    public static List<WtWindowsElement> RecentDocuments
    {
      get
      {
        return WtDirectory.GetElementsAll(WtApplication.RecentDocumentsFolder, false, true, 
                                          null, WtApplication.MaskWithout, true, true);
      }
    }

    /// <summary>
    /// Lists the local Microsoft\Windows\Explorer folder.
    /// </summary>
    public static List<WtWindowsElement> ThumbnailCache
    {
      get
      {
        return WtDirectory.GetElementsAll(WtApplication.LocalFolder + @"\Microsoft\Windows" + ExplorerPath, true, true,
                                          null, WtApplication.MaskWithout, false, true);
      }
    }
    

    /// <summary>
    /// Joins Windows\TEMP with each profile's AppData\Local\TEMP; the per-user scans use different
    /// flag values from the system TEMP scan.
    /// </summary>
    public static List<WtWindowsElement> TemporaryFiles
    {
      get
      {
        List<WtWindowsElement> _elements = WtDirectory.GetElementsAll(WtApplication.WindowsFolder + TempPath,
                                                                      true, true, null, WtApplication.MaskWithout,
                                                                      true, true);

        List<WtWindowsElement> _users = WtApplication.AllUserAddressFolders;

        for (int i = 0; i < _users.Count; ++i)
          _elements.AddRange(WtDirectory.GetElementsAll(_users[i].Path + @"\AppData\Local" + TempPath,
                                                        false, false, null, WtApplication.MaskWithout, false, true));

        return _elements;
      }
    }

    /// <summary>
    /// Lists .log files under System32's systemprofile local Microsoft folder.
    /// </summary>
    public static List<WtWindowsElement> SystemLogs
    {
      get
      {
        List<string> _mask = new List<string>();
        _mask.Add(LogMask);

        return WtDirectory.GetElementsAll(WtApplication.System32Folder + SystemProfilePath, true, true,
                                          _mask, null, true, true);
      }
    }

    /// <summary>
    /// Joins ringtones from the all-users Microsoft\Windows folder, the common music, pictures and
    /// videos folders, and Users\Public\Recorded TV, all scanned with the same arguments.
    /// </summary>
    public static List<WtWindowsElement> PublicMultimedia
    {
      get
      {
        List<WtWindowsElement> _elements = WtDirectory.GetElementsAll(WtApplication.AllUsersFolder + @"\Microsoft\Windows" + 
                                                                      RingtonesPath, false, false, null, 
                                                                      WtApplication.MaskWithout, false, true);

        _elements.AddRange(WtDirectory.GetElementsAll(WtApplication.CommonMusicFolder, false, false, null,
                                                      WtApplication.MaskWithout, false, true));

        _elements.AddRange(WtDirectory.GetElementsAll(WtApplication.CommonPicturesFolder, false, false, null,
                                                      WtApplication.MaskWithout, false, true));

        _elements.AddRange(WtDirectory.GetElementsAll(WtApplication.CommonVideosFolder, false, false, null,
                                                      WtApplication.MaskWithout, false, true));

        _elements.AddRange(WtDirectory.GetElementsAll(WtApplication.UsersFolder + PublicPath + RecordedTVPath, false,
                                                       false, null, WtApplication.MaskWithout, false, true));
          
        return _elements;
      }
    }
  }
}
