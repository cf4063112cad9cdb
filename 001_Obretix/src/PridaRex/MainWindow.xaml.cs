/*
 * Drives the main window of a tool that scans ten categories (history, caches, logs, temporary
 * files, downloads, leftovers, registry, Windows Explorer, trash and languages) and then runs a
 * detox pass over what the scan found. The constructor restores the window size, builds the
 * options and settings windows, loads each category's saved check state from Settings.Instance,
 * and after a one-second pause on a worker thread fires the Start handler as if it were clicked.
 * Start, Pause and Stop forward to DetoxManager, whose ProgressBarEvent feeds ProgressBarProgress.
 * A final report rebuilds the result tree, and a finished scan that has results moves the window
 * into Detox mode. The fields _currentMode, isStarted and IsDetoxModeAvailable are shared by most
 * handlers and decide which pictures, labels and manager calls apply.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Obretix;
using System.Windows.Resources;

using Aga.Controls.Tree;
using PridaRex.Controls;

namespace PridaRex
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        #region Helper Class
            /// <summary>
            /// Pairs the index of a top-level tree node (first) with the index of one of its
            /// children (second). The tree check-box handler records expanded second-level nodes
            /// this way, so it can expand them again after it replaces the tree model.
            /// </summary>
            private struct NodeIndex
            {
                public NodeIndex(int first, int second)
                {
                    this.first = first;
                    this.second = second;
                }
                public int first;
                public int second;
            }
        #endregion
        #region Fields (Static Const)
            /// <summary>
            /// Width kept for the fixed columns. ColumnName gets ActualWidth minus this value, so a
            /// window 1000 wide gives a name column 353 wide.
            /// </summary>
            private const double StandardWidth = 647;
                    /// <summary>
                    /// Pictures for the unlock button in its default, pressed and hover states.
                    /// Only the _ImageUnlock handlers near the end of the class use them.
                    /// </summary>
                    private const string _PictureUnlockButton = "images/button-unlock-default.png";
                    private const string _PictureUnlockButtonClick = "images/button-unlock-click.png";
                    private const string _PictureUnlockButtonHover = "images/button-unlock-hover.png";
        #endregion
        #region Fields (Self Properties)
            /// <summary>
            /// Either Scan or Detox. SwitchMode sets it, and the start, pause and stop handlers
            /// read it to pick both the manager call and the set of button pictures. The
            /// constructor starts it as Scan.
            /// </summary>
            private ModeType _currentMode;
        #endregion
        #region Fields (Other Objects)
            /// <summary>
            /// Does the scan and detox work and reports progress through ProgressBarEvent. Its
            /// ElementDataList is also read directly, both to build the result tree and to apply
            /// tree check changes.
            /// </summary>
            private DetoxManager detoxManager;
            /// <summary>
            /// Created once in the constructor and after that only hidden and shown. It is closed
            /// only when the user confirms closing the main window.
            /// </summary>
            private OptionsWindow optionsWindow;
            private SettingsWindow settingsWindow;
        #endregion
        #region Fields (Other)
            /// <summary>
            /// Backing field of IsDetoxModeAvailable. It becomes true only when a final progress
            /// report in Scan mode produces tree nodes.
            /// </summary>
            private bool isDetoxModeAvailable;
            /// <summary>
            /// True from a confirmed Start until Stop, a finished run, or a confirmed mode change.
            /// The mode buttons read it to decide whether they must pause the run and ask before
            /// switching. Pause leaves it true.
            /// </summary>
            private bool isStarted;
            /// <summary>
            /// When set, closing skips the exit prompt and skips saving settings. The constructor
            /// sets it before it closes the window on the IsNewVersion path.
            /// </summary>
            private bool isCloseWithoutMessage;
            /// <summary>
            /// Record whether minimizing the main window hid the options window or the settings
            /// window. Restoring the main window then shows again only the windows that had been
            /// visible.
            /// </summary>
            private bool isOptionsWindowMinimized;
            private bool isSettingsWindowMinimized;
        #endregion
        #region Constructors
            /// <summary>
            /// Order matters here. DetoxManager and both child windows must exist before
            /// InitializeSelfVisualComponents and InitializeDelegates use them, and the loading
            /// window stays on screen while this work runs.
            /// </summary>
            public MainWindow()
            {
                // Shown first so it is visible while InitializeComponent and the managers are set
                // up. It is closed on both the early-exit path and the normal path.
                LoadingWindow loadingWindow = new LoadingWindow();
                loadingWindow.Show();
                // Set Window Size =======
                    InitializeComponentEx();
                // Setting Properties ====
                    _currentMode = ModeType.Scan;
                    isCloseWithoutMessage = false;
                    detoxManager = new DetoxManager();
                    // The install report is sent before the version check, so it is sent even when
                    // the window closes at once.
                    detoxManager.SendReportAboutInstall();
                    // On a new version, isCloseWithoutMessage is set before Close so the Closing
                    // handler skips its prompt. That prompt would otherwise touch the options and
                    // settings windows, which are still null at this point. The return means the
                    // worker thread that triggers the automatic start is never created.
                    if (detoxManager.IsNewVersion())
                    {
                        isCloseWithoutMessage = true;
                        this.Close();
                        loadingWindow.Close();
                        return;
                    }
                    InitializeOptionsWindow();
                    InitializeSettingsWindow();

                    InitializeSelfVisualComponents();
                    InitializeDelegates();
                // Close loadingWindow =====
                loadingWindow.Close();

                // Runs after the check boxes have loaded their saved states, so Start begins
                // disabled when no category is checked.
                UpdateStartButton();

                // Start ======
                    System.Threading.Thread th = new System.Threading.Thread(StartInThread);
                    // The worker thread only sleeps and then calls the Start click handler. That
                    // handler queues its own work on the UI dispatcher, so the window can finish
                    // loading before the automatic start asks for confirmation.
                    th.Start();
            }
            /// <summary>
            /// Passes null for both the sender and the arguments. The Start handler reads neither,
            /// and it checks _ImageStart.IsEnabled on the UI thread, so the automatic start does
            /// nothing when no category is checked.
            /// </summary>
            private void StartInThread()
            {
                System.Threading.Thread.Sleep(1000);
                _ImageStart_MouseLeftButtonUp(null, null);
            }
        #endregion
        #region Methods (Initialize)
            /// <summary>
            /// Called once from the constructor. Escape, minimizing and closing only hide this
            /// window, so the same instance is reused for the life of the main window.
            /// </summary>
            private void InitializeOptionsWindow()
            {
                optionsWindow = new OptionsWindow();
                isOptionsWindowMinimized = false;
            }
            private void InitializeSettingsWindow()
            {
                settingsWindow = new SettingsWindow();
                isSettingsWindowMinimized = false;
            }
            /// <summary>
            /// Restores the width, height and maximized flag that the Closing handler saved to
            /// Settings.Instance on the last confirmed exit.
            /// </summary>
            private void InitializeComponentEx()
            {
                InitializeComponent();
                this.Width = Settings.Instance.WindowWidth;
                this.Height = Settings.Instance.WindowHeight;
                this.WindowState = Settings.Instance.IsMaximized ? WindowState.Maximized : WindowState.Normal;
            }
            /// <summary>
            /// Fills the labels of the home view. An empty LastDetoxedValue shows "Never", a
            /// TotalDetoxedValue of zero shows "None", and any other total is formatted by
            /// WtCommon.ConvertBytes. It runs again after each finished detox so the new totals
            /// appear.
            /// </summary>
            private void LoadParametersToMainView()
            {
                _LabelLastDetoxedValue.Content = Settings.Instance.LastDetoxedValue == "" ? "Never" : Settings.Instance.LastDetoxedValue;
                _LabelTotalDetoxedValue.Content = Settings.Instance.TotalDetoxedValue == 0 ? "None" : WtCommon.ConvertBytes(Settings.Instance.TotalDetoxedValue);
                _LabelWindowsVersionValue.Content = WtOSVersionInfo.Name + " " + WtOSVersionInfo.Edition;
                _LabelPridaRexVersionValue.Content = Obretix.WtCommon.GetApplicationVersion(3);
            }
            /// <summary>
            /// Called from InitializeSelfVisualComponents, so the window opens on the Main view
            /// with its labels already filled.
            /// </summary>
            private void CheckingLicense()
            {
                // Fills the home labels and switches to the home canvas.
                LoadParametersToMainView();
                LoadView(ViewTypes.Main);
            }
            /// <summary>
            /// Order matters. The Main view is chosen before the check boxes load.
            /// SetCheckboxesOptionsEnable(true) then enables every category control, and
            /// DisableNotUsedParameters(false) runs after it to disable the options buttons of
            /// every category except Logs and Trash. The start, stop and mode buttons are reset
            /// last, and the status shows Idle.
            /// </summary>
            private void InitializeSelfVisualComponents()
            {
                InitializeTimer();
                CheckingLicense();
                InitializeImageCheckBoxes();
                SetCheckboxesOptionsEnable(true);
                DisableNotUsedParameters(false);
                InitializeOptionsButtons();
                InitializeInfoButtons();
                InitializeStartPauseStopButtons();
                InitializeScanDetoxButtons();
                SetStatus(ResultStatuses.Idle);
            }
            /// <summary>
            /// Writes the date once straight away, because the first Tick comes only after one
            /// second. After that the DispatcherTimer refreshes the date every second on the UI
            /// thread.
            /// </summary>
            private void InitializeTimer()
            {
                _LabelDate.Content = System.DateTime.Now.ToLongDateString() + ", " + System.DateTime.Now.ToShortTimeString();
                DispatcherTimer dispatcherTimer = new DispatcherTimer();
                dispatcherTimer.Tick += new EventHandler(DispatcherTimer_Tick);
                dispatcherTimer.Interval = new System.TimeSpan(0, 0, 1);
                dispatcherTimer.Start();
            }
            /// <summary>
            /// Tags each info icon with its category, so _ImageInfo_MouseLeftButtonUp can choose
            /// the right message from the sender alone.
            /// </summary>
            private void InitializeInfoButtons()
            {
                _ImageInfoDetoxHistory.DetoxType = DetoxTypes.History;
                _ImageInfoDetoxCaches.DetoxType = DetoxTypes.Caches;
                _ImageInfoDetoxLogs.DetoxType = DetoxTypes.Logs;
                _ImageInfoDetoxTemporaryFiles.DetoxType = DetoxTypes.TemporaryFiles;
                _ImageInfoDetoxDownloads.DetoxType = DetoxTypes.Downloads;
                _ImageInfoDetoxLeftovers.DetoxType = DetoxTypes.Leftovers;
                _ImageInfoDetoxRegistry.DetoxType = DetoxTypes.Registry;
                _ImageInfoDetoxWindowsExplorer.DetoxType = DetoxTypes.WindowsExplorer;
                _ImageInfoDetoxTrash.DetoxType = DetoxTypes.Trash;
                _ImageInfoDetoxLanguages.DetoxType = DetoxTypes.Languages;
            }
            /// <summary>
            /// Tags each options button with its category, so _ImageOptions_MouseLeftButtonUp can
            /// open the options window on that category's sub-options from the sender alone.
            /// </summary>
            private void InitializeOptionsButtons()
            {
                _ImageOptionsDetoxHistory.DetoxType = DetoxTypes.History;
                _ImageOptionsDetoxCaches.DetoxType = DetoxTypes.Caches;
                _ImageOptionsDetoxLogs.DetoxType = DetoxTypes.Logs;
                _ImageOptionsDetoxTemporaryFiles.DetoxType = DetoxTypes.TemporaryFiles;
                _ImageOptionsDetoxDownloads.DetoxType = DetoxTypes.Downloads;
                _ImageOptionsDetoxLeftovers.DetoxType = DetoxTypes.Leftovers;
                _ImageOptionsDetoxRegistry.DetoxType = DetoxTypes.Registry;
                _ImageOptionsDetoxWindowsExplorer.DetoxType = DetoxTypes.WindowsExplorer;
                _ImageOptionsDetoxTrash.DetoxType = DetoxTypes.Trash;
                _ImageOptionsDetoxLanguages.DetoxType = DetoxTypes.Languages;
            }
            /// <summary>
            /// Loads each check box's saved state from Settings.Instance.OptionsDictionary, then
            /// calls the MouseLeave handler directly to paint the matching ON or OFF picture; that
            /// handler does not read its null event argument. Indexing the dictionary throws if a
            /// category key is missing. DetoxType is set in the second block, and the click handler
            /// needs it to save the state under the right category.
            /// </summary>
            private void InitializeImageCheckBoxes()
            {
                _ImageCheckBoxDetoxHistory.IsChecked = Settings.Instance.OptionsDictionary[DetoxTypes.History].IsChecked;
                _ImageCheckBox_MouseLeave(_ImageCheckBoxDetoxHistory, null);
                _ImageCheckBoxDetoxCaches.IsChecked = Settings.Instance.OptionsDictionary[DetoxTypes.Caches].IsChecked;
                _ImageCheckBox_MouseLeave(_ImageCheckBoxDetoxCaches, null);
                _ImageCheckBoxDetoxLogs.IsChecked = Settings.Instance.OptionsDictionary[DetoxTypes.Logs].IsChecked;
                _ImageCheckBox_MouseLeave(_ImageCheckBoxDetoxLogs, null);
                _ImageCheckBoxDetoxTemporaryFiles.IsChecked = Settings.Instance.OptionsDictionary[DetoxTypes.TemporaryFiles].IsChecked;
                _ImageCheckBox_MouseLeave(_ImageCheckBoxDetoxTemporaryFiles, null);
                _ImageCheckBoxDetoxDownloads.IsChecked = Settings.Instance.OptionsDictionary[DetoxTypes.Downloads].IsChecked;
                _ImageCheckBox_MouseLeave(_ImageCheckBoxDetoxDownloads, null);
                _ImageCheckBoxDetoxLeftovers.IsChecked = Settings.Instance.OptionsDictionary[DetoxTypes.Leftovers].IsChecked;
                _ImageCheckBox_MouseLeave(_ImageCheckBoxDetoxLeftovers, null);
                _ImageCheckBoxDetoxRegistry.IsChecked = Settings.Instance.OptionsDictionary[DetoxTypes.Registry].IsChecked;
                _ImageCheckBox_MouseLeave(_ImageCheckBoxDetoxRegistry, null);
                _ImageCheckBoxDetoxWindowsExplorer.IsChecked = Settings.Instance.OptionsDictionary[DetoxTypes.WindowsExplorer].IsChecked;
                _ImageCheckBox_MouseLeave(_ImageCheckBoxDetoxWindowsExplorer, null);
                _ImageCheckBoxDetoxTrash.IsChecked = Settings.Instance.OptionsDictionary[DetoxTypes.Trash].IsChecked;
                _ImageCheckBox_MouseLeave(_ImageCheckBoxDetoxTrash, null);
                _ImageCheckBoxDetoxLanguages.IsChecked = Settings.Instance.OptionsDictionary[DetoxTypes.Languages].IsChecked;
                _ImageCheckBox_MouseLeave(_ImageCheckBoxDetoxLanguages, null);

                _ImageCheckBoxDetoxHistory.DetoxType = DetoxTypes.History;
                _ImageCheckBoxDetoxCaches.DetoxType = DetoxTypes.Caches;
                _ImageCheckBoxDetoxLogs.DetoxType = DetoxTypes.Logs;
                _ImageCheckBoxDetoxTemporaryFiles.DetoxType = DetoxTypes.TemporaryFiles;
                _ImageCheckBoxDetoxDownloads.DetoxType = DetoxTypes.Downloads;
                _ImageCheckBoxDetoxLeftovers.DetoxType = DetoxTypes.Leftovers;
                _ImageCheckBoxDetoxRegistry.DetoxType = DetoxTypes.Registry;
                _ImageCheckBoxDetoxWindowsExplorer.DetoxType = DetoxTypes.WindowsExplorer;
                _ImageCheckBoxDetoxTrash.DetoxType = DetoxTypes.Trash;
                _ImageCheckBoxDetoxLanguages.DetoxType = DetoxTypes.Languages;
            }
            /// <summary>
            /// Sets the idle layout, in which only Start is enabled. UpdateStartButton runs later
            /// in the constructor and may disable Start again.
            /// </summary>
            private void InitializeStartPauseStopButtons()
            {
                _ImageStart.IsEnabled = true;
                _ImagePause.IsEnabled = false;
                _ImageStop.IsEnabled = false;
                this.isStarted = false;
            }
            /// <summary>
            /// Scan is the starting mode, so its button is disabled and Detox is enabled. Setting
            /// IsDetoxModeAvailable to false then disables the Detox button as well. Both mode
            /// buttons stay off until a scan finishes with results.
            /// </summary>
            private void InitializeScanDetoxButtons()
            {
                _ImageScanMode.IsEnabled = false;
                _ImageDetoxMode.IsEnabled = true;
                IsDetoxModeAvailable = false;
            }
            /// <summary>
            /// Connects manager progress to ProgressBarProgress and check changes made in the
            /// options window to SetImageCheckBoxChecked. Both handlers queue their work on the UI
            /// dispatcher, so these events may be raised from any thread.
            /// </summary>
            private void InitializeDelegates()
            {
                detoxManager.ProgressBarEvent += new ProgressBarDelegate(ProgressBarProgress);
                optionsWindow.SetCheckedEvent += new SetCheckedDelegate(SetImageCheckBoxChecked);
            }
            /// <summary>
            /// Queues the change through the button's dispatcher, so this may be called from a
            /// thread other than the UI thread.
            /// </summary>
            private void SetStart()
            {
                _ImageStart.Dispatcher.BeginInvoke((Action)delegate ()
                    {
                        _ImageStart.IsEnabled = true;
                    });
            }
            /// <summary>
            /// The switch runs with Invoke, so code that follows, such as IsLoadedTreeView, sees the
            /// new view. Only the Main view resets the background image; Tree leaves it as it was.
            /// </summary>
            private void LoadView(ViewTypes viewType)
            {
                MainBackgroundImage.Dispatcher.Invoke((Action)delegate()
                    {
                        switch (viewType)
                        {
                            case ViewTypes.Main:
                                WtVisualBehavior.SetImageFromResource(MainBackgroundImage, "images/DMPC-main-home.png");
                                viewMain.Visibility = Visibility.Visible;
                                viewTree.Visibility = Visibility.Hidden;
                                break;
                            case ViewTypes.Tree:
                                viewMain.Visibility = Visibility.Hidden;
                                viewTree.Visibility = Visibility.Visible;
                                break;
                            default:
                                break;
                        }
                    });
            }
            /// <summary>
            /// True only when the tree is shown and the main view is hidden, which is the state
            /// LoadView(ViewTypes.Tree) leaves. The Stop handler and the finish handler use it to
            /// tell whether the scan produced results.
            /// </summary>
            private bool IsLoadedTreeView()
            {
                return (viewTree.Visibility == Visibility.Visible && viewMain.Visibility == Visibility.Hidden);
            }
            /// <summary>
            /// Entering Scan stops any detox and unlocks the category controls. Entering Detox
            /// stops any scan and locks them. In both cases the three run buttons are then reset,
            /// and the tree is unlocked.
            /// </summary>
            private void SwitchMode(ModeType mode)
            {
                // Detox Available ========
                if (IsDetoxModeAvailable == false && mode == ModeType.Detox)
                {
                    // A request for Detox while detox is unavailable falls back to Scan, and
                    // _currentMode records the fallback value.
                    mode = ModeType.Scan;
                }
                this._currentMode = mode;
                switch (mode)
                {
                    case ModeType.Scan:
                        this._ImageScanMode.IsEnabled = false;
                        this._ImageDetoxMode.IsEnabled = true;
                        this.SetCheckboxesOptionsEnable(true);
                        this.detoxManager.StopDetox();
                        break;
                    case ModeType.Detox:
                        this._ImageScanMode.IsEnabled = true;
                        this._ImageDetoxMode.IsEnabled = false;
                        this.SetCheckboxesOptionsEnable(false);
                        this.detoxManager.StopScan();
                        break;
                }
                // Enables all three buttons first. Pause and Stop then go back to false below, and
                // those changes raise IsEnabledChanged, so they are repainted with the pictures of
                // the new mode.
                this._ImageStart.IsEnabled = true;
                this._ImagePause.IsEnabled = true;
                this._ImageStop.IsEnabled = true;

                // Called by hand because setting IsEnabled to the value it already has raises no
                // IsEnabledChanged. Without this call, Start would keep the previous mode's
                // picture. The handler reads neither the dummy sender nor the default arguments.
                object sender = new object();
                _ImageStart_IsEnabledChanged(sender, default(DependencyPropertyChangedEventArgs));
                this._ImagePause.IsEnabled = false;
                this._ImageStop.IsEnabled = false;
                this.viewTree.IsEnabled = true;
            }
            /// <summary>
            /// Relabels the per-category column as Scanned or Detoxed, sets every bar to 0 and
            /// every count label to "n/a", so a new run starts from a blank table. Only a confirmed
            /// new run calls this, not a paused run that resumes, so a resumed run keeps its
            /// partial figures.
            /// </summary>
            private void SwitchModeLabels(ModeType mode)
            {
                switch (mode)
                {
                    case ModeType.Scan:
                        this.LabelScannedDetoxHistoryName.Content = this.LabelScannedDetoxCachesName.Content = this.LabelScannedDetoxLogsName.Content =
                        this.LabelScannedDetoxTemporaryFilesName.Content = this.LabelScannedDetoxDownloadsName.Content = this.LabelScannedDetoxLeftoversName.Content =
                        this.LabelScannedDetoxRegistryName.Content = this.LabelScannedDetoxWindowsExplorerName.Content = this.LabelScannedDetoxTrashName.Content = 
                        this.LabelScannedDetoxLanguagesName.Content = "Scanned";
                        this.LabelTotalScannedName.Content = "Total Scanned";
                        break;
                    case ModeType.Detox:
                        this.LabelScannedDetoxHistoryName.Content = this.LabelScannedDetoxCachesName.Content = this.LabelScannedDetoxLogsName.Content =
                        this.LabelScannedDetoxTemporaryFilesName.Content = this.LabelScannedDetoxDownloadsName.Content = this.LabelScannedDetoxLeftoversName.Content =
                        this.LabelScannedDetoxRegistryName.Content = this.LabelScannedDetoxWindowsExplorerName.Content = this.LabelScannedDetoxTrashName.Content = 
                        this.LabelScannedDetoxLanguagesName.Content = "Detoxed";
                        this.LabelTotalScannedName.Content = "Total Detoxed";
                        break;
                    default:
                        break;
                }
                this.ProgressBarHistory.Value = this.ProgressBarCaches.Value = this.ProgressBarLogs.Value = this.ProgressBarTemporaryFiles.Value = this.ProgressBarDownloads.Value =
                        this.ProgressBarLeftovers.Value = this.ProgressBarRegistry.Value = this.ProgressBarWindowsExplorer.Value =
                        this.ProgressBarTrash.Value = this.ProgressBarLanguages.Value = this.ProgressBarTotal.Value = 0;

                this.LabelFoundDetoxHistory.Content = this.LabelFoundDetoxCaches.Content = this.LabelFoundDetoxLogs.Content =
                        this.LabelFoundDetoxTemporaryFiles.Content = this.LabelFoundDetoxDownloads.Content = this.LabelFoundDetoxLeftovers.Content =
                        this.LabelFoundDetoxRegistry.Content = this.LabelFoundDetoxWindowsExplorer.Content = this.LabelFoundDetoxTrash.Content =
                        this.LabelFoundDetoxLanguages.Content = this.LabelTotalFound.Content = this.LabelScannedDetoxHistory.Content = this.LabelScannedDetoxCaches.Content =
                        this.LabelScannedDetoxLogs.Content = this.LabelScannedDetoxTemporaryFiles.Content = this.LabelScannedDetoxDownloads.Content = 
                        this.LabelScannedDetoxLeftovers.Content = this.LabelScannedDetoxRegistry.Content = this.LabelScannedDetoxWindowsExplorer.Content =
                        this.LabelScannedDetoxTrash.Content = this.LabelScannedDetoxLanguages.Content = this.LabelTotalScanned.Content = "n/a";
            }
        #endregion
        #region Methods (Self Properties)
            /// <summary>
            /// Setting false also disables the Detox mode button. Setting true only records
            /// availability and leaves the button as it is, which is why TotalProgressBarProgress
            /// follows it with EnableDetoxMode(true).
            /// </summary>
            private bool IsDetoxModeAvailable
            {
                get
                {
                    return isDetoxModeAvailable;
                }
                set
                {
                    if(value == false)
                    {
                        this._ImageDetoxMode.IsEnabled = false;
                    }
                    this.isDetoxModeAvailable = value;
                }
            }
            private void EnableDetoxMode(bool isEnable)
            {
                this._ImageDetoxMode.IsEnabled = isEnable;
            }
        #endregion
        #region Events (Window)
            /// <summary>
            /// Escape hides both child windows and also clears the options window. Neither window
            /// is closed, so both can be shown again.
            /// </summary>
            private void _MainWindow_KeyDown(object sender, KeyEventArgs e)
            {
                if (e.Key == Key.Escape)
                {
                    optionsWindow.Hide();
                    optionsWindow.Clear();
                    settingsWindow.Hide();
                }
            }
            /// <summary>
            /// Unless isCloseWithoutMessage is set, this hides both child windows and asks for
            /// confirmation. On OK it saves the window size and maximized flag, writes the settings
            /// file, frees the manager's threads and closes the child windows. On Cancel it sets
            /// e.Cancel, and the window stays open with the child windows still hidden.
            /// </summary>
            private void _MainWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
            {
                if (!isCloseWithoutMessage)
                {
                    optionsWindow.Hide();
                    settingsWindow.Hide();
                    if (Messenger.MessageOkCancel(Messenger.OkCancelType.ClosePridaRex))
                    {
                        #region Saving properties
                            Settings.Instance.WindowWidth = this.Width;
                            Settings.Instance.WindowHeight = this.Height;
                            Settings.Instance.IsMaximized = (WindowState == WindowState.Maximized);
                            Settings.Instance.SaveToFile();
                            // Frees the manager's threads after the settings are written, so the
                            // window geometry is already saved when the worker threads are freed.
                            detoxManager.FreeThreads();
                            optionsWindow.Close();
                            settingsWindow.Close();
                        #endregion
                    }
                    else
                    {
                        e.Cancel = true;
                    }
                }
            }
            /// <summary>
            /// Minimizing hides each child window that is visible and records that it was hidden.
            /// Going back to Normal or Maximized shows those windows again and clears the flags.
            /// Both non-minimized states also resize ColumnName from ActualWidth; for example a
            /// width of 1280 gives 633.
            /// </summary>
            private void _MainWindow_StateChanged(object sender, EventArgs e)
            {
                switch (WindowState)
                {
                    case WindowState.Maximized:
                        if (this.isOptionsWindowMinimized)
                        {
                            optionsWindow.Show();
                            this.isOptionsWindowMinimized = false;
                        }
                        if (this.isSettingsWindowMinimized)
                        {
                            settingsWindow.Show();
                            this.isSettingsWindowMinimized = false;
                        }
                        this.ColumnName.Width = this.ActualWidth - StandardWidth;
                        break;
                    case WindowState.Minimized:
                        // Only windows that were visible are flagged, so a child window the user
                        // had already hidden stays hidden after the main window is restored.
                        if (optionsWindow.IsVisible)
                        {
                            optionsWindow.Hide();
                            this.isOptionsWindowMinimized = true;
                        }
                        if (settingsWindow.IsVisible)
                        {
                            settingsWindow.Hide();
                            this.isSettingsWindowMinimized = true;
                        }
                        break;
                    case WindowState.Normal:
                        if (this.isOptionsWindowMinimized)
                        {
                            optionsWindow.Show();
                            this.isOptionsWindowMinimized = false;
                        }
                        if (this.isSettingsWindowMinimized)
                        {
                            settingsWindow.Show();
                            this.isSettingsWindowMinimized = false;
                        }
                        this.ColumnName.Width = this.ActualWidth - StandardWidth;
                        break;
                    default:
                        break;
                }
            }
            /// <summary>
            /// Keeps ColumnName filling the width left after StandardWidth on every resize; for
            /// example a window 900 wide gives 253.
            /// </summary>
            private void _MainWindow_SizeChanged(object sender, SizeChangedEventArgs e)
            {
                this.ColumnName.Width = this.ActualWidth - StandardWidth;
            }
            /// <summary>
            /// Refreshes the clock label, then asks WPF to check command CanExecute states again,
            /// which otherwise happens mainly on input and focus changes.
            /// </summary>
            private void DispatcherTimer_Tick(object sender, EventArgs e)
            {
                _LabelDate.Content = System.DateTime.Now.ToLongDateString() + ", " + System.DateTime.Now.ToShortTimeString();
                CommandManager.InvalidateRequerySuggested();
            }
        #endregion
        #region Events (Self Visual Components)
            // ===[Status Image&Label]
                private void SetStatus(ResultStatuses status)
                {
                    // Stops any running animation first, so each state except the two Start states
                    // ends with a still picture. The two Start states load the same animated
                    // picture and start it again.
                    _ImageStatus.StopAnimation();
                    switch (status)
                    {
                        case ResultStatuses.Idle:
                            WtVisualBehavior.SetImageFromResource(_ImageStatus, "images/icon-idle.png");
                            this._LabelStatus.Content = "Idle";
                            break;
                        case ResultStatuses.StartScan:
                            this._LabelStatus.Content = "Scanning...";
                            _ImageStatus.GifSource = "/images/290.gif";
                            _ImageStatus.StartAnimation();
                            break;
                        case ResultStatuses.StartDetox:
                            this._LabelStatus.Content = "Detoxing...";
                            _ImageStatus.GifSource = "/images/290.gif";
                            _ImageStatus.StartAnimation();
                            break;
                        case ResultStatuses.PauseScan:
                            this._LabelStatus.Content = "Scanning Paused";
                            WtVisualBehavior.SetImageFromResource(_ImageStatus, "images/icon-pause.png");
                            break;
                        case ResultStatuses.PauseDetox:
                            this._LabelStatus.Content = "Detox Paused";
                            WtVisualBehavior.SetImageFromResource(_ImageStatus, "images/icon-pause.png");
                            break;
                        case ResultStatuses.StopScan:
                            this._LabelStatus.Content = "Scanning Stopped";
                            WtVisualBehavior.SetImageFromResource(_ImageStatus, "images/icon-stop.png");
                            break;
                        case ResultStatuses.StopDetox:
                            this._LabelStatus.Content = "Detox Stopped";
                            WtVisualBehavior.SetImageFromResource(_ImageStatus, "images/icon-stop.png");
                            break;
                        case ResultStatuses.FinishScan:
                            this._LabelStatus.Content = "Scanning Finished!";
                            WtVisualBehavior.SetImageFromResource(_ImageStatus, "images/icon-tick.png");
                            break;
                        case ResultStatuses.FinishDetox:
                            this._LabelStatus.Content = "Detox Finished!";
                            WtVisualBehavior.SetImageFromResource(_ImageStatus, "images/icon-tick.png");
                            break;
                        default:
                            break;
                    }
                }
            // ===[Scan/Detox Mode]
                private void _ImageScanMode_MouseEnter(object sender, MouseEventArgs e)
                {
                    // Hover and leave pictures change only while the button is enabled, so a
                    // disabled mode button keeps its disabled picture under the pointer.
                    if (this._ImageScanMode.IsEnabled == true)
                    {
                        WtVisualBehavior.SetImageFromResource(this._ImageScanMode, "images/btn-mode-scan-hover.png");
                    }
                }
                private void _ImageScanMode_MouseLeave(object sender, MouseEventArgs e)
                {
                    if (this._ImageScanMode.IsEnabled == true)
                    {
                        WtVisualBehavior.SetImageFromResource(this._ImageScanMode, "images/btn-mode-scan-enabled.png");
                    }
                }
                /// <summary>
                /// Repaints each time the enabled state flips. SwitchMode, the IsDetoxModeAvailable
                /// setter and EnableDetoxMode cause these flips.
                /// </summary>
                private void _ImageScanMode_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
                {
                    if (_ImageScanMode.IsEnabled == true)
                    {
                        WtVisualBehavior.SetImageFromResource(this._ImageScanMode, "images/btn-mode-scan-enabled.png");
                    }
                    else
                    {
                        WtVisualBehavior.SetImageFromResource(this._ImageScanMode, "images/btn-mode-scan-disabled.png");
                    }
                }
                /// <summary>
                /// While a run is active, this pauses the run first and then asks. On OK the run is
                /// dropped: the window goes to Scan mode and the Main view, and detox is no longer
                /// available. On Cancel the run stays paused, and Start resumes it. When nothing is
                /// running it switches straight to Scan.
                /// </summary>
                private void _ImageScanMode_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
                {
                    if (this.isStarted == true)
                    {
                        this._ImagePause_MouseLeftButtonUp(sender, e);
                        if (Messenger.MessageOkCancel(Messenger.OkCancelType.ScanMode))
                        {
                            this.isStarted = false;
                            SetStatus(ResultStatuses.Idle);
                            SwitchMode(ModeType.Scan);
                            LoadView(ViewTypes.Main);
                            this.IsDetoxModeAvailable = false;
                        }
                    }
                    else
                    {
                        SwitchMode(ModeType.Scan);
                    }
                }
                /// <summary>
                /// Same hover rule as the Scan button: the picture changes only while the Detox
                /// button is enabled.
                /// </summary>
                private void _ImageDetoxMode_MouseEnter(object sender, MouseEventArgs e)
                {
                    if (this._ImageDetoxMode.IsEnabled == true)
                    {
                        WtVisualBehavior.SetImageFromResource(this._ImageDetoxMode, "images/btn-mode-detox-hover.png");
                    }
                }
                private void _ImageDetoxMode_MouseLeave(object sender, MouseEventArgs e)
                {
                    if (this._ImageDetoxMode.IsEnabled == true)
                    {
                        WtVisualBehavior.SetImageFromResource(this._ImageDetoxMode, "images/btn-mode-detox-enabled.png");
                    }
                }
                private void _ImageDetoxMode_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
                {
                    if (this._ImageDetoxMode.IsEnabled == true)
                    {
                        WtVisualBehavior.SetImageFromResource(this._ImageDetoxMode, "images/btn-mode-detox-enabled.png");
                    }
                    else
                    {
                        WtVisualBehavior.SetImageFromResource(this._ImageDetoxMode, "images/btn-mode-detox-disabled.png");
                    }
                }
                /// <summary>
                /// Follows the same pattern as the Scan button. A confirmed switch leaves the view
                /// and IsDetoxModeAvailable as they were, so SwitchMode can still enter Detox. If
                /// detox is unavailable, SwitchMode falls back to Scan.
                /// </summary>
                private void _ImageDetoxMode_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
                {
                    if (this.isStarted == true)
                    {
                        this._ImagePause_MouseLeftButtonUp(sender, e);
                        if (Messenger.MessageOkCancel(Messenger.OkCancelType.DetoxMode))
                        {
                            this.isStarted = false;
                            SetStatus(ResultStatuses.Idle);
                            SwitchMode(ModeType.Detox);
                        }
                    }
                    else
                    {
                        SwitchMode(ModeType.Detox);
                    }
                }
            // ===[Start/Pause/Stop]
                // ===(Start)
                    private void _ImageStart_MouseEnter(object sender, MouseEventArgs e)
                    {
                        // The set of pictures follows _currentMode: scan-start pictures in Scan
                        // mode and detox pictures in Detox mode. The same rule applies to the
                        // Pause and Stop handlers below.
                        if (this._ImageStart.IsEnabled == true)
                        {
                            switch (this._currentMode)
                            {
                                case ModeType.Scan:
                                WtVisualBehavior.SetImageFromResource(this._ImageStart, "images/DMPC-button-start-scan-hover.png");
                                    break;
                                case ModeType.Detox:
                                WtVisualBehavior.SetImageFromResource(this._ImageStart, "images/DMPC-button-detox-hover.png");
                                    break;
                            }
                        }
                    }
                    private void _ImageStart_MouseLeave(object sender, MouseEventArgs e)
                    {
                        if (this._ImageStart.IsEnabled == true)
                        {
                            switch (this._currentMode)
                            {
                                case ModeType.Scan:
                                WtVisualBehavior.SetImageFromResource(this._ImageStart, "images/DMPC-button-start-scan.png");
                                    break;
                                case ModeType.Detox:
                                WtVisualBehavior.SetImageFromResource(this._ImageStart, "images/DMPC-button-detox.png");
                                    break;
                            }
                        }
                    }
                    /// <summary>
                    /// Besides real IsEnabledChanged events, SwitchMode calls this directly after a
                    /// mode change so the button shows the new mode's picture.
                    /// </summary>
                    private void _ImageStart_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
                    {
                        switch (this._currentMode)
                        {
                            case ModeType.Scan:
                                if (this._ImageStart.IsEnabled == true)
                                {
                                    WtVisualBehavior.SetImageFromResource(this._ImageStart, "images/DMPC-button-start-scan.png");
                                }
                                else
                                {
                                    WtVisualBehavior.SetImageFromResource(this._ImageStart, "images/DMPC-button-start-scan-disabled.png");
                                }
                                break;
                            case ModeType.Detox:
                                if (this._ImageStart.IsEnabled == true)
                                {
                                    WtVisualBehavior.SetImageFromResource(this._ImageStart, "images/DMPC-button-detox.png");
                                }
                                else
                                {
                                    WtVisualBehavior.SetImageFromResource(this._ImageStart, "images/DMPC-button-detox-disabled.png");
                                }
                                break;
                        }
                    }
                    /// <summary>
                    /// The body runs on the dispatcher because StartInThread calls this handler
                    /// from a worker thread. The IsEnabled check is inside the queued body so it
                    /// reads the button on the UI thread. If the manager is paused, the run resumes
                    /// with no prompt and the labels are kept. Otherwise a confirmed run first
                    /// resets the table through SwitchModeLabels. Cancelling returns before any
                    /// button changes, so the idle layout stays.
                    /// </summary>
                    private void _ImageStart_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
                    {
                        optionsWindow.Dispatcher.BeginInvoke((Action)delegate()
                        {
                            if (_ImageStart.IsEnabled == false)
                            {
                                return;
                            }
                            optionsWindow.Hide();
                            switch (_currentMode)
                            {
                                case ModeType.Scan:
                                    // IsPause decides between resuming and starting fresh. This is
                                    // why Pause leaves Start enabled: the next Start click takes
                                    // this branch.
                                    if (detoxManager.IsPause)
                                    {
                                        this.detoxManager.StartScan();
                                        SetStatus(ResultStatuses.StartScan);
                                    }
                                    else
                                    {
                                        if (Messenger.MessageOkCancel(Messenger.OkCancelType.StartScan))
                                        {
                                            SwitchModeLabels(ModeType.Scan);
                                            this.detoxManager.StartScan();
                                            SetStatus(ResultStatuses.StartScan);
                                        }
                                        else
                                        {
                                            return;
                                        }
                                    }
                                    break;
                                case ModeType.Detox:
                                    if (detoxManager.IsPause)
                                    {
                                        this.detoxManager.StartDetox();
                                        SetStatus(ResultStatuses.StartDetox);
                                    }
                                    else
                                    {
                                        // The detox prompt gets two sizes from the manager, each
                                        // formatted by ConvertBytes: the size available for detox
                                        // and the total size.
                                        if (Messenger.MessageOkCancel(Messenger.OkCancelType.StartDetox, WtCommon.ConvertBytes(detoxManager.GetAvailableForDetoxSize()), WtCommon.ConvertBytes(detoxManager.GetTotalSize())))
                                        {
                                            SwitchModeLabels(ModeType.Detox);
                                            this.detoxManager.StartDetox();
                                            SetStatus(ResultStatuses.StartDetox);
                                        }
                                        else
                                        {
                                            return;
                                        }
                                    }
                                    break;
                            }
                            // Reached only after a start or a resume. The category controls and
                            // the tree are locked, and only Pause and Stop can be used until the
                            // run pauses, stops or finishes.
                            this.isStarted = true;
                            SetCheckboxesOptionsEnable(false);
                            this._ImageStart.IsEnabled = false;
                            this._ImagePause.IsEnabled = true;
                            this._ImageStop.IsEnabled = true;
                            this.viewTree.IsEnabled = false;
                        });
                    }
                    /// <summary>
                    /// Start is enabled when at least one category in
                    /// Settings.Instance.OptionsDictionary is checked. It is disabled when none is
                    /// checked or the dictionary is empty. The loop keeps going after a match,
                    /// which does not change the result.
                    /// </summary>
                    private void UpdateStartButton()
                    {
                        bool isChecked = false;
                        for (int i = 0; i < Settings.Instance.OptionsDictionary.Count; i++)
                        {
                            if (Settings.Instance.OptionsDictionary.ElementAt(i).Value.IsChecked == true)
                            {
                                isChecked = true;
                            }
                        }
                        _ImageStart.IsEnabled = isChecked;
                    }
                // ===(Pause)
                    private void _ImagePause_MouseEnter(object sender, MouseEventArgs e)
                {
                        // Hover pictures for Pause change only while it is enabled and follow
                        // _currentMode, like Start.
                        if (this._ImagePause.IsEnabled == true)
                        {
                            switch (this._currentMode)
                            {
                                case ModeType.Scan:
                                {
                                    WtVisualBehavior.SetImageFromResource(this._ImagePause, "images/DMPC-button-pause-scan-hover.png");
                                    break;
                                }
                                case ModeType.Detox:
                                {
                                    WtVisualBehavior.SetImageFromResource(this._ImagePause, "images/DMPC-button-pause-detox-hover.png");
                                    break;
                                }
                            }
                        }
                    }
                    private void _ImagePause_MouseLeave(object sender, MouseEventArgs e)
                    {
                        if (this._ImagePause.IsEnabled == true)
                        {
                            switch (this._currentMode)
                            {
                                case ModeType.Scan:
                                {
                                    WtVisualBehavior.SetImageFromResource(this._ImagePause, "images/DMPC-button-pause-scan.png");
                                    break;
                                }
                                case ModeType.Detox:
                                {
                                    WtVisualBehavior.SetImageFromResource(this._ImagePause, "images/DMPC-button-pause-detox.png");
                                    break;
                                }
                            }
                        }
                    }
                    /// <summary>
                    /// Repaints on each enabled flip. SwitchMode sets this button to true and back
                    /// to false so it picks up the disabled picture of the new mode.
                    /// </summary>
                    private void _ImagePause_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
                    {
                        switch (this._currentMode)
                        {
                            case ModeType.Scan:
                            {
                                if (this._ImagePause.IsEnabled == true)
                                {
                                    WtVisualBehavior.SetImageFromResource(this._ImagePause, "images/DMPC-button-pause-scan.png");
                                }
                                else
                                {
                                    WtVisualBehavior.SetImageFromResource(this._ImagePause, "images/DMPC-button-pause-scan-disabled.png");
                                }
                                break;
                            }
                            case ModeType.Detox:
                            {
                                if (this._ImagePause.IsEnabled == true)
                                {
                                    WtVisualBehavior.SetImageFromResource(this._ImagePause, "images/DMPC-button-pause-detox.png");
                                }
                                else
                                {
                                    WtVisualBehavior.SetImageFromResource(this._ImagePause, "images/DMPC-button-pause-detox-disabled.png");
                                }
                                break;
                            }
                        }
                    }
                    /// <summary>
                    /// Pauses whichever job matches _currentMode and unlocks the tree. Start stays
                    /// enabled, so the next Start click resumes through its IsPause branch.
                    /// isStarted stays true, so the mode buttons still treat the run as active. The
                    /// mode buttons and Stop call this handler first, passing their own sender and
                    /// arguments, which it does not read.
                    /// </summary>
                    private void _ImagePause_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
                    {
                        switch (this._currentMode)
                        {
                            case ModeType.Scan:
                            {
                                this.detoxManager.PauseScan();
                                SetStatus(ResultStatuses.PauseScan);
                                break;
                            }
                            case ModeType.Detox:
                            {
                                this.detoxManager.PauseDetox();
                                SetStatus(ResultStatuses.PauseDetox);
                                break;
                            }
                        }
                        this._ImagePause.IsEnabled = false;
                        this._ImageStart.IsEnabled = true;
                        this.viewTree.IsEnabled = true;
                    }
                // ===(Stop)
                    private void _ImageStop_MouseEnter(object sender, MouseEventArgs e)
                        {
                            // Hover pictures for Stop change only while it is enabled and follow
                            // _currentMode, like Start and Pause.
                            if (this._ImageStop.IsEnabled == true)
                            {
                                switch (this._currentMode)
                                {
                                    case ModeType.Scan:
                                    {
                                        WtVisualBehavior.SetImageFromResource(this._ImageStop, "images/DMPC-button-stop-scan-hover.png");
                                        break;
                                    }
                                    case ModeType.Detox:
                                    {
                                        WtVisualBehavior.SetImageFromResource(this._ImageStop, "images/DMPC-button-stop-detox-hover.png");
                                        break;
                                    }
                                }
                            }
                        }
                        private void _ImageStop_MouseLeave(object sender, MouseEventArgs e)
                        {
                            if (this._ImageStop.IsEnabled == true)
                            {
                                switch (this._currentMode)
                                {
                                    case ModeType.Scan:
                                    {
                                        WtVisualBehavior.SetImageFromResource(this._ImageStop, "images/DMPC-button-stop-scan.png");
                                        break;
                                    }
                                    case ModeType.Detox:
                                    {
                                        WtVisualBehavior.SetImageFromResource(this._ImageStop, "images/DMPC-button-stop-detox.png");
                                        break;
                                    }
                                }
                            }
                        }
                        /// <summary>
                        /// Repaints on each enabled flip. As with Pause, SwitchMode's
                        /// true-then-false flip brings in the new mode's disabled picture.
                        /// </summary>
                        private void _ImageStop_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
                        {
                            switch (this._currentMode)
                            {
                                case ModeType.Scan:
                                {
                                    if (this._ImageStop.IsEnabled == true)
                                    {
                                        WtVisualBehavior.SetImageFromResource(this._ImageStop, "images/DMPC-button-stop-scan.png");
                                    }
                                    else
                                    {
                                        WtVisualBehavior.SetImageFromResource(this._ImageStop, "images/DMPC-button-stop-scan-disabled.png");
                                    }
                                    break;
                                }
                                case ModeType.Detox:
                                {
                                    if (this._ImageStop.IsEnabled == true)
                                    {
                                        WtVisualBehavior.SetImageFromResource(this._ImageStop, "images/DMPC-button-stop-detox.png");
                                    }
                                    else
                                    {
                                        WtVisualBehavior.SetImageFromResource(this._ImageStop, "images/DMPC-button-stop-detox-disabled.png");
                                    }
                                    break;
                                }
                            }
                        }
                        /// <summary>
                        /// Pauses before asking, so the run is held while the prompt is open. On
                        /// Cancel it returns, and the run stays paused with Start enabled. Both
                        /// confirmed paths end by resetting the buttons to the idle layout and
                        /// clearing isStarted.
                        /// </summary>
                        private void _ImageStop_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
                        {
                            switch (this._currentMode)
                            {
                                case ModeType.Scan:
                                {
                                    this._ImagePause_MouseLeftButtonUp(sender, e);
                                    if (Messenger.MessageOkCancel(Messenger.OkCancelType.StopScan))
                                    {
                                        this.detoxManager.StopScan();
                                        // A scan stopped after the tree view appeared moves into
                                        // Detox mode, since results exist. Otherwise only the
                                        // category controls are unlocked, and the window stays in
                                        // Scan mode.
                                        if (IsLoadedTreeView())
                                        {
                                            this.SwitchMode(ModeType.Detox);
                                        }
                                        else
                                        {
                                            this.SetCheckboxesOptionsEnable(true);
                                        }
                                    }
                                    else
                                    {
                                        return;
                                    }
                                    SetStatus(ResultStatuses.StopScan);
                                    break;
                                }
                                case ModeType.Detox:
                                {
                                    this._ImagePause_MouseLeftButtonUp(sender, e);
                                    if (Messenger.MessageOkCancel(Messenger.OkCancelType.StopDetox))
                                    {
                                        this.detoxManager.StopDetox();
                                        // A confirmed detox stop drops the tree model, returns to
                                        // the Main view and Scan mode, and withdraws detox
                                        // availability, so a new scan is needed before detoxing
                                        // again.
                                        this.viewTree.Model = null;
                                        LoadView(ViewTypes.Main);
                                        SwitchMode(ModeType.Scan);
                                        this.IsDetoxModeAvailable = false;
                                    }
                                    else
                                    {
                                        return;
                                    }
                                    SetStatus(ResultStatuses.StopDetox);
                                    break;
                                }
                            }
                            this.isStarted = false;
                            this._ImageStart.IsEnabled = true;
                            this._ImagePause.IsEnabled = false;
                            this._ImageStop.IsEnabled = false;
                            this.viewTree.IsEnabled = true;
                        }
            // ==[Options]
                private void _ImageOptions_MouseEnter(object sender, MouseEventArgs e)
                {
                    // Reads the control from the sender because one set of handlers serves all ten
                    // options buttons.
                    ImageCheckBox imageCheckOptions = sender as ImageCheckBox;
                    WtVisualBehavior.SetImageFromResource(imageCheckOptions, "images/DMPC-options-hover.png");
                }
                private void _ImageOptions_MouseLeave(object sender, MouseEventArgs e)
                {
                    ImageCheckBox imageCheckOptions = sender as ImageCheckBox;
                    WtVisualBehavior.SetImageFromResource(imageCheckOptions, "images/DMPC-options.png");
                }
                private void _ImageOptions_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
                {
                    ImageCheckBox imageCheckOptions = sender as ImageCheckBox;
                    WtVisualBehavior.SetImageFromResource(imageCheckOptions, "images/DMPC-options-click.png");
                }
                /// <summary>
                /// Picks the enabled or disabled options picture. SetCheckboxesOptionsEnable and
                /// DisableNotUsedParameters cause the flips that run this handler.
                /// </summary>
                private void _ImageOptions_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
                {
                    ImageCheckBox imageCheckOptions = sender as ImageCheckBox;
                    if (imageCheckOptions.IsEnabled == true)
                    {
                        WtVisualBehavior.SetImageFromResource(imageCheckOptions, "images/DMPC-options.png");
                    }
                    else
                    {
                        WtVisualBehavior.SetImageFromResource(imageCheckOptions, "images/DMPC-options-disabled.png");
                    }
                }
                /// <summary>
                /// Shows the hover picture again because the pointer is still over the button, then
                /// opens the options window on the sub-options of the clicked button's category.
                /// </summary>
                private void _ImageOptions_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
                {
                    ImageCheckBox imageCheckOptions = sender as ImageCheckBox;
                    WtVisualBehavior.SetImageFromResource(imageCheckOptions, "images/DMPC-options-hover.png");

                    optionsWindow.SetDetoxSubOptions(imageCheckOptions.DetoxType);
                    optionsWindow.Show();
                }
            // ==[Info]
                private void _ImageInfo_MouseEnter(object sender, MouseEventArgs e)
                {
                    // Serves all ten info icons through the sender, swapping between the normal,
                    // hover and pressed icon pictures.
                    Image imageInfo = sender as Image;
                    WtVisualBehavior.SetImageFromResource(imageInfo, "images/DMPC-info-icon-hover.png");
                }
                private void _ImageInfo_MouseLeave(object sender, MouseEventArgs e)
                {
                    Image imageInfo = sender as Image;
                    WtVisualBehavior.SetImageFromResource(imageInfo, "images/DMPC-info-icon.png");
                }
                private void _ImageInfo_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
                {
                    Image imageInfo = sender as Image;
                    WtVisualBehavior.SetImageFromResource(imageInfo, "images/DMPC-info-icon-click.png");
                }
                /// <summary>
                /// Chooses a title and message from the sender's DetoxType. Both start empty and
                /// the message box is shown only when both are filled, so a category with no case
                /// shows nothing.
                /// </summary>
                private void _ImageInfo_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
                {
                    ImageCheckBox imageInfo = sender as ImageCheckBox;
                    WtVisualBehavior.SetImageFromResource(imageInfo, "images/DMPC-info-icon-hover.png");

                    String message = String.Empty, title = String.Empty;
                    switch (imageInfo.DetoxType)
                    {
                        case DetoxTypes.History:
                            title = "Detox History";
                            message = "Files containing webpage visits, preferences and history.";
                            break;
                        case DetoxTypes.Caches:
                            title = "Detox Caches";
                            message = "Temporary files used by your computer to save time when repeating a process.";
                            break;
                        case DetoxTypes.Logs:
                            title = "Detox Logs";
                            message = "Files mostly used by developers to debug programs and solve problems.";
                            break;
                        case DetoxTypes.TemporaryFiles:
                            title = "Detox Temporary Files";
                            message = "Temporary files that are not needed by your computer.";
                            break;
                        case DetoxTypes.Downloads:
                            title = "Detox Downloads";
                            message = "Your downloads folder.";
                            break;
                        case DetoxTypes.Leftovers:
                            title = "Detox Leftovers";
                            message = "Useless files leftover by the movement or uninstallation of applications.";
                            break;
                        case DetoxTypes.Registry:
                            title = "Detox Registry";
                            message = "Unused configurations and settings in the Windows registry.";
                            break;
                        case DetoxTypes.WindowsExplorer:
                            title = "Detox Windows Explorer";
                            message = "Preferences and files that are not necessary for the running of your computer.";
                            break;
                        case DetoxTypes.Trash:
                            title = "Detox Trash";
                            message = "Your recycle bin.";
                            break;
                        case DetoxTypes.Languages:
                            title = "Detox Languages";
                            message = "Unused language files for certain applications can be removed.";
                            break;
                    }
                    if ((message != String.Empty) && (title != String.Empty))
                    {
                        Messenger.Show(message, title, MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                }
                /// <summary>
                /// Sets the enabled state of the options buttons for eight categories and leaves
                /// out Logs and Trash. The default is false. SetCheckboxesOptionsEnable writes the
                /// same buttons, so whichever of the two runs last decides their state; at startup
                /// this one runs last.
                /// </summary>
                private void DisableNotUsedParameters(Boolean isEnabled = false)
                {
                    this._ImageOptionsDetoxHistory.IsEnabled = isEnabled;
                    this._ImageOptionsDetoxCaches.IsEnabled = isEnabled;
                    this._ImageOptionsDetoxTemporaryFiles.IsEnabled = isEnabled;
                    this._ImageOptionsDetoxDownloads.IsEnabled = isEnabled;
                    this._ImageOptionsDetoxLeftovers.IsEnabled = isEnabled;
                    this._ImageOptionsDetoxRegistry.IsEnabled = isEnabled;
                    this._ImageOptionsDetoxWindowsExplorer.IsEnabled = isEnabled;
                    this._ImageOptionsDetoxLanguages.IsEnabled = isEnabled;
                }
            // ==[Checkboxes Parameters]
                private void SetCheckboxesOptionsEnable(Boolean isEnabled)
                {
                    // Locks or unlocks the thirty category controls together: ten check boxes, ten
                    // options buttons and ten info icons. Each real change raises
                    // IsEnabledChanged, and the check-box handler then picks a picture from both
                    // IsChecked and IsEnabled.
                    this._ImageCheckBoxDetoxHistory.IsEnabled = 
                        this._ImageCheckBoxDetoxCaches.IsEnabled = this._ImageCheckBoxDetoxLogs.IsEnabled = 
                        this._ImageCheckBoxDetoxTemporaryFiles.IsEnabled = this._ImageCheckBoxDetoxDownloads.IsEnabled = 
                        this._ImageCheckBoxDetoxLeftovers.IsEnabled = this._ImageCheckBoxDetoxRegistry.IsEnabled = 
                        this._ImageCheckBoxDetoxWindowsExplorer.IsEnabled = this._ImageCheckBoxDetoxTrash.IsEnabled = 
                        this._ImageCheckBoxDetoxLanguages.IsEnabled = isEnabled;

                    this._ImageOptionsDetoxHistory.IsEnabled =
                        this._ImageOptionsDetoxCaches.IsEnabled = this._ImageOptionsDetoxLogs.IsEnabled =
                        this._ImageOptionsDetoxTemporaryFiles.IsEnabled = this._ImageOptionsDetoxDownloads.IsEnabled =
                        this._ImageOptionsDetoxLeftovers.IsEnabled = this._ImageOptionsDetoxRegistry.IsEnabled =
                        this._ImageOptionsDetoxWindowsExplorer.IsEnabled = this._ImageOptionsDetoxTrash.IsEnabled = 
                        this._ImageOptionsDetoxLanguages.IsEnabled = isEnabled;

                    this._ImageInfoDetoxHistory.IsEnabled =
                        this._ImageInfoDetoxCaches.IsEnabled = this._ImageInfoDetoxLogs.IsEnabled =
                        this._ImageInfoDetoxTemporaryFiles.IsEnabled = this._ImageInfoDetoxDownloads.IsEnabled =
                        this._ImageInfoDetoxLeftovers.IsEnabled = this._ImageInfoDetoxRegistry.IsEnabled =
                        this._ImageInfoDetoxWindowsExplorer.IsEnabled = this._ImageInfoDetoxTrash.IsEnabled = 
                        this._ImageInfoDetoxLanguages.IsEnabled = isEnabled;
                }
            // ==[Checkbox]
                private void _ImageCheckBox_MouseEnter(object sender, MouseEventArgs e)
                {
                    // Pictures follow IsChecked, in the hover, normal and pressed variants of ON
                    // and OFF.
                    ImageCheckBox imageCheckBox = sender as ImageCheckBox;
                    if (imageCheckBox.IsChecked)
                    {
                        WtVisualBehavior.SetImageFromResource(imageCheckBox, "images/DMPC-checkbox-ON-hover.png");
                    }
                    else
                    {
                        WtVisualBehavior.SetImageFromResource(imageCheckBox, "images/DMPC-checkbox-OFF-hover.png");
                    }
                }
                private void _ImageCheckBox_MouseLeave(object sender, MouseEventArgs e)
                {
                    ImageCheckBox imageCheckBox = sender as ImageCheckBox;
                    if (imageCheckBox.IsChecked)
                    {
                        WtVisualBehavior.SetImageFromResource(imageCheckBox, "images/DMPC-checkbox-ON.png");
                    }
                    else
                    {
                        WtVisualBehavior.SetImageFromResource(imageCheckBox, "images/DMPC-checkbox-OFF.png");
                    }
                }
                private void _ImageCheckBox_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
                {
                    ImageCheckBox imageCheckBox = sender as ImageCheckBox;
                    if (imageCheckBox.IsChecked)
                    {
                        WtVisualBehavior.SetImageFromResource(imageCheckBox, "images/DMPC-checkbox-ON-click.png");
                    }
                    else
                    {
                        WtVisualBehavior.SetImageFromResource(imageCheckBox, "images/DMPC-checkbox-OFF-click.png");
                    }
                }
                /// <summary>
                /// Four pictures cover the combinations of checked or not and enabled or not.
                /// </summary>
                private void _ImageCheckBox_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
                {
                    ImageCheckBox imageCheckBox = sender as ImageCheckBox;
                    if (imageCheckBox.IsChecked)
                    {
                        if (imageCheckBox.IsEnabled)
                        {
                            WtVisualBehavior.SetImageFromResource(imageCheckBox, "images/DMPC-checkbox-ON.png");
                        }
                        else
                        {
                            WtVisualBehavior.SetImageFromResource(imageCheckBox, "images/DMPC-checkbox-ON-disabled.png");
                        }
                    }
                    else
                    {
                        if (imageCheckBox.IsEnabled)
                        {
                            WtVisualBehavior.SetImageFromResource(imageCheckBox, "images/DMPC-checkbox-OFF.png");
                        }
                        else
                        {
                            WtVisualBehavior.SetImageFromResource(imageCheckBox, "images/DMPC-checkbox-OFF-disabled.png");
                        }
                    }
                }
                /// <summary>
                /// Toggles the check state and saves it at once, then shows the hover picture
                /// because the pointer is still over the box. Withdrawing detox availability below
                /// means SwitchMode falls back to Scan until a later scan finishes with results.
                /// The options window is then pointed at this category, and Start is checked again,
                /// so clearing the last box disables Start.
                /// </summary>
                private void _ImageCheckBox_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
                {
                    ImageCheckBox imageCheckBox = sender as ImageCheckBox;
                    imageCheckBox.IsChecked = !imageCheckBox.IsChecked;
                    Settings.Instance.SaveDetoxCheckedSettings(imageCheckBox.DetoxType, imageCheckBox.IsChecked, true);
                    if (imageCheckBox.IsChecked)
                    {
                        WtVisualBehavior.SetImageFromResource(imageCheckBox, "images/DMPC-checkbox-ON-hover.png");
                    }
                    else
                    {
                        WtVisualBehavior.SetImageFromResource(imageCheckBox, "images/DMPC-checkbox-OFF-hover.png");
                    }
                    // Detox Disabled when Checkbox Clicked ===
                        this.IsDetoxModeAvailable = false;
                        this.optionsWindow.SetDetoxSubOptions(imageCheckBox.DetoxType);
                        this.UpdateStartButton();
                }
            // ==[TreeCheckBox (ImageCheckBox)]
                private void _ImageTreeCheckBox_MouseEnter(object sender, MouseEventArgs e)
                {
                    // Tree check boxes track their state by the current picture, not by IsChecked.
                    // On hover only the plain ON picture becomes ON-hover; any other picture
                    // becomes OFF-hover.
                    ImageCheckBox imageCheckBox = sender as ImageCheckBox;
                    if (WtVisualBehavior.IsSameResource(imageCheckBox, "images/", "images/DMPC-checkbox-ON.png"))
                    {
                        WtVisualBehavior.SetImageFromResource(imageCheckBox, "images/DMPC-checkbox-ON-hover.png");
                    }
                    else
                    {
                        WtVisualBehavior.SetImageFromResource(imageCheckBox, "images/DMPC-checkbox-OFF-hover.png");
                    }
                }
                /// <summary>
                /// When the pointer leaves, ON-hover and ON-click count as checked and become plain
                /// ON; every other picture becomes OFF.
                /// </summary>
                private void _ImageTreeCheckBox_MouseLeave(object sender, MouseEventArgs e)
                {
                    ImageCheckBox imageCheckBox = sender as ImageCheckBox;
                    if (
                        (WtVisualBehavior.IsSameResource(imageCheckBox, "images/", "images/DMPC-checkbox-ON-hover.png")) ||
                        (WtVisualBehavior.IsSameResource(imageCheckBox, "images/", "images/DMPC-checkbox-ON-click.png"))
                        )
                    {
                        WtVisualBehavior.SetImageFromResource(imageCheckBox, "images/DMPC-checkbox-ON.png");
                    }
                    else
                    {
                        WtVisualBehavior.SetImageFromResource(imageCheckBox, "images/DMPC-checkbox-OFF.png");
                    }
                }
                /// <summary>
                /// Only ON-hover turns into ON-click. Every other picture, plain ON included, turns
                /// into OFF-click.
                /// </summary>
                private void _ImageTreeCheckBox_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
                {
                    ImageCheckBox imageCheckBox = sender as ImageCheckBox;
                    if (WtVisualBehavior.IsSameResource(imageCheckBox, "images/", "images/DMPC-checkbox-ON-hover.png"))
                    {
                        WtVisualBehavior.SetImageFromResource(imageCheckBox, "images/DMPC-checkbox-ON-click.png");
                    }
                    else
                    {
                        WtVisualBehavior.SetImageFromResource(imageCheckBox, "images/DMPC-checkbox-OFF-click.png");
                    }
                }
                /// <summary>
                /// Toggles the element of the selected tree node. Only Logs and Trash elements can
                /// change; any other category calls Messenger.ShowLocked. The outer catch swallows
                /// any exception, for instance from a null selection, and the click then has no
                /// further effect.
                /// </summary>
                private void _ImageTreeCheckBox_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
                {
                    try
                    {
                        ImageCheckBox imageCheckBox = sender as ImageCheckBox;
                        // The element comes from the Tag of the selected node, not from the check
                        // box under the pointer, so the click acts on whichever node the tree has
                        // selected.
                        DetoxTreeElement dtree = viewTree.SelectedNode.Tag as DetoxTreeElement;
                        if ((dtree.DetoxType == DetoxTypes.Logs) || (dtree.DetoxType == DetoxTypes.Trash))
                        {
                            if (dtree.IsChecked)
                            {
                                dtree.IsChecked = false;
                                WtVisualBehavior.SetImageFromResource(imageCheckBox, "images/DMPC-checkbox-OFF-hover.png");
                            }
                            else
                            {
                                dtree.IsChecked = true;
                                WtVisualBehavior.SetImageFromResource(imageCheckBox, "images/DMPC-checkbox-ON-hover.png");
                            }

                            // Saving Settings ======
                            Int32 parentParentIndex = -1, parentIndex = -1, nodeIndex = -1;
                            // If the grandparent lookup throws, parentParentIndex keeps -1. Both
                            // indices at -1 means the node is handled as top level, only
                            // parentParentIndex at -1 means second level, and any other case means
                            // a leaf.
                            try
                            {
                                parentParentIndex = viewTree.SelectedNode.Parent.Parent.Index;
                            }
                            catch
                            {
                            }
                            parentIndex = viewTree.SelectedNode.Parent.Index;
                            nodeIndex = viewTree.SelectedNode.Index;
                            if (parentParentIndex == -1 && parentIndex == -1)
                            {
                                DetoxTreeModel dtreeModel = viewTree.Model as DetoxTreeModel;
                                // Top level: the new state goes down to every grandchild, and each
                                // one is saved through SaveElementDataChecked with a new
                                // ElementData built from that tree element. A child whose
                                // SubOptionType is RecycleBin is not walked; instead every
                                // RecycleBin entry in ElementDataList takes the state directly.
                                for (int i = 0; i < dtreeModel.Root.Children[nodeIndex].Children.Count; i++)
                                {
                                    if (dtreeModel.Root.Children[nodeIndex].Children[i].SubOptionType == SubOptionTypes.RecycleBin)
                                    {
                                        for (int j = 0; j < this.detoxManager.ElementDataList.Count; j++)
                                        {
                                            if (this.detoxManager.ElementDataList[j].SubOptionType == SubOptionTypes.RecycleBin)
                                            {
                                                this.detoxManager.ElementDataList[j].IsChecked = dtree.IsChecked;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        for (int j = 0; j < dtreeModel.Root.Children[nodeIndex].Children[i].Children.Count; j++)
                                        {
                                            dtreeModel.Root.Children[nodeIndex].Children[i].Children[j].IsChecked = dtree.IsChecked;
                                            this.detoxManager.SaveElementDataChecked(new ElementData(dtreeModel.Root.Children[nodeIndex].Children[i].Children[j].elementDataID, null,
                                                dtreeModel.Root.Children[nodeIndex].Children[i].Children[j].DetoxType, dtreeModel.Root.Children[nodeIndex].Children[i].Children[j].SubOptionType,
                                                dtreeModel.Root.Children[nodeIndex].Children[i].Children[j].IsChecked));
                                        }
                                    }
                                }
                            }
                            else if (parentParentIndex == -1 && parentIndex != -1)
                            {
                                // Second level: the same rule applied one level down to the node's
                                // own children, with RecycleBin again handled through
                                // ElementDataList.
                                DetoxTreeModel dtreeModel = viewTree.Model as DetoxTreeModel;
                                if (dtreeModel.Root.Children[parentIndex].Children[nodeIndex].SubOptionType == SubOptionTypes.RecycleBin)
                                {
                                    for (int j = 0; j < this.detoxManager.ElementDataList.Count; j++)
                                    {
                                        if (this.detoxManager.ElementDataList[j].SubOptionType == SubOptionTypes.RecycleBin)
                                        {
                                            this.detoxManager.ElementDataList[j].IsChecked = dtree.IsChecked;
                                        }
                                    }
                                }
                                else
                                {
                                    for (int i = 0; i < dtreeModel.Root.Children[parentIndex].Children[nodeIndex].Children.Count; i++)
                                    {
                                        dtreeModel.Root.Children[parentIndex].Children[nodeIndex].Children[i].IsChecked = dtree.IsChecked;
                                        this.detoxManager.SaveElementDataChecked(new ElementData(dtreeModel.Root.Children[parentIndex].Children[nodeIndex].Children[i].elementDataID, null,
                                            dtreeModel.Root.Children[parentIndex].Children[nodeIndex].Children[i].DetoxType, dtreeModel.Root.Children[parentIndex].Children[nodeIndex].Children[i].SubOptionType,
                                            dtreeModel.Root.Children[parentIndex].Children[nodeIndex].Children[i].IsChecked));
                                    }
                                }
                            }
                            else
                            {
                                // Leaf: only the clicked element is saved.
                                this.detoxManager.SaveElementDataChecked(new ElementData(dtree.elementDataID, null, dtree.DetoxType, dtree.SubOptionType, dtree.IsChecked));
                            }

                            // Expanded Nodes Parameters ========
                            List<Int32> expandedList = new List<Int32>();
                            // Records expanded top-level nodes, and expanded second-level nodes
                            // under any top-level node, before the model is replaced, because
                            // replacing the model builds new nodes.
                            List<NodeIndex> expandedList2 = new List<NodeIndex>();
                            for (int i = 0; i < viewTree.Nodes.Count; i++)
                            {
                                if (viewTree.Nodes[i].IsExpanded == true)
                                {
                                    expandedList.Add(i);
                                }
                                for (int j = 0; j < viewTree.Nodes[i].Nodes.Count; j++)
                                {
                                    if (viewTree.Nodes[i].Nodes[j].IsExpanded == true)
                                    {
                                        expandedList2.Add(new NodeIndex(i, j));
                                    }
                                }
                            }
                            // Rebuilt from ElementDataList, so the tree shows the states that were
                            // just saved.
                            viewTree.Model = DetoxTreeModel.CreateModel(this.detoxManager.ElementDataList);

                            // Restores expansion by position, so it relies on the new model having
                            // the same order and counts; an index past the end throws and the
                            // outer catch swallows it. A second-level node opens only if its
                            // parent was also expanded. For example, expandedList {0, 2} and
                            // expandedList2 {(2,1), (1,0)} expand nodes 0, 2 and 2.1, but not 1.0.
                            for (int i = 0; i < expandedList.Count; i++)
                            {
                                viewTree.Nodes[expandedList[i]].IsExpanded = true;
                                for (int j = 0; j < expandedList2.Count; j++)
                                {
                                    if (expandedList[i] == expandedList2[j].first)
                                    {
                                        viewTree.Nodes[expandedList2[j].first].Nodes[expandedList2[j].second].IsExpanded = true;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Every category other than Logs and Trash takes this branch, and its
                            // element is left unchanged.
                            Messenger.ShowLocked();
                        }
                    }
                    catch
                    {
                    }
                }
            // ==[Progress Bars]
                private void ProgressBarProgress(DetoxTypes detoxType, Double progress, Int64 size, Double totalProgress, Int64 totalSize, Boolean isReal)
                {
                    // Raised through ProgressBarEvent, possibly off the UI thread, so all work is
                    // queued with BeginInvoke and runs in dispatcher order after this method
                    // returns. Each report updates one category row and then the totals.
                    // Convert.ToInt16 rounds to the nearest whole number, with halves going to the
                    // even one, so 42.5 shows 42% and 43.5 shows 44%.
                    this.ProgressBarHistory.Dispatcher.BeginInvoke(
                            (Action)delegate()
                            {
                                switch (detoxType)
                                {
                                    case DetoxTypes.History:
                                        this.ProgressBarHistory.Value = progress;
                                        this.LabelScannedDetoxHistory.Content = Convert.ToInt16(progress) + "%";
                                        this.LabelFoundDetoxHistory.Content = WtCommon.ConvertBytes(size);
                                        break;
                                    case DetoxTypes.Caches:
                                        this.ProgressBarCaches.Value = progress;
                                        this.LabelScannedDetoxCaches.Content = Convert.ToInt16(progress) + "%";
                                        this.LabelFoundDetoxCaches.Content = WtCommon.ConvertBytes(size);
                                        break;
                                    case DetoxTypes.Logs:
                                        this.ProgressBarLogs.Value = progress;
                                        this.LabelScannedDetoxLogs.Content = Convert.ToInt16(progress) + "%";
                                        this.LabelFoundDetoxLogs.Content = WtCommon.ConvertBytes(size);
                                        break;
                                    case DetoxTypes.TemporaryFiles:
                                        this.ProgressBarTemporaryFiles.Value = progress;
                                        this.LabelScannedDetoxTemporaryFiles.Content = Convert.ToInt16(progress) + "%";
                                        this.LabelFoundDetoxTemporaryFiles.Content = WtCommon.ConvertBytes(size);
                                        break;
                                    case DetoxTypes.Downloads:
                                        this.ProgressBarDownloads.Value = progress;
                                        this.LabelScannedDetoxDownloads.Content = Convert.ToInt16(progress) + "%";
                                        this.LabelFoundDetoxDownloads.Content = WtCommon.ConvertBytes(size);
                                        break;
                                    case DetoxTypes.Leftovers:
                                        this.ProgressBarLeftovers.Value = progress;
                                        this.LabelScannedDetoxLeftovers.Content = Convert.ToInt16(progress) + "%";
                                        this.LabelFoundDetoxLeftovers.Content = WtCommon.ConvertBytes(size);
                                        break;
                                    case DetoxTypes.Registry:
                                        this.ProgressBarRegistry.Value = progress;
                                        this.LabelScannedDetoxRegistry.Content = Convert.ToInt16(progress) + "%";
                                        // Registry reports a count rather than bytes: size 1 shows
                                        // "1 entry", while 0 or 3 show "0 entries" and "3
                                        // entries".
                                        this.LabelFoundDetoxRegistry.Content = size + (size == 1 ? " entry" : " entries");
                                        break;
                                    case DetoxTypes.WindowsExplorer:
                                        this.ProgressBarWindowsExplorer.Value = progress;
                                        this.LabelScannedDetoxWindowsExplorer.Content = Convert.ToInt16(progress) + "%";
                                        this.LabelFoundDetoxWindowsExplorer.Content = WtCommon.ConvertBytes(size);
                                        break;
                                    case DetoxTypes.Trash:
                                        this.ProgressBarTrash.Value = progress;
                                        this.LabelScannedDetoxTrash.Content = Convert.ToInt16(progress) + "%";
                                        this.LabelFoundDetoxTrash.Content = WtCommon.ConvertBytes(size);
                                        break;
                                    case DetoxTypes.Languages:
                                        this.ProgressBarLanguages.Value = progress;
                                        this.LabelScannedDetoxLanguages.Content = Convert.ToInt16(progress) + "%";
                                        this.LabelFoundDetoxLanguages.Content = WtCommon.ConvertBytes(size);
                                        break;
                                }
                                // The total update runs inside the same queued delegate, so the
                                // category row and the totals change together.
                                this.TotalProgressBarProgress(totalProgress, totalSize, isReal);
                            });
                }
                /// <summary>
                /// Expands only the top-level nodes; their children become visible but stay
                /// collapsed.
                /// </summary>
                private void ExpandTreeToSecondLevel()
                {
                    for (int i = 0; i < viewTree.Nodes.Count; i++)
                    {
                        viewTree.Nodes[i].IsExpanded = true;
                    }
                }
                /// <summary>
                /// Shows total progress and size. Only reports with isReal set rebuild the tree and
                /// can finish the run; other reports only move the bar and the labels. A rebuild
                /// that has nodes keeps the tree visible, and in Scan mode it also makes Detox
                /// available and switches to the tree. A rebuild with no nodes returns to the Main
                /// view.
                /// </summary>
                private void TotalProgressBarProgress(Double progress, Int64 size, Boolean isReal)
                {
                    this.ProgressBarTotal.Value = progress;
                    this.LabelTotalScanned.Content = Convert.ToInt16(progress) + "%";
                    this.LabelTotalFound.Content = WtCommon.ConvertBytes(size);
                    if (isReal)
                    {
                        viewTree.Model = DetoxTreeModel.CreateModel(this.detoxManager.ElementDataList);
                        if (viewTree.Nodes.Count > 0)
                        {
                            if (this._currentMode == ModeType.Scan)
                            {
                                this.IsDetoxModeAvailable = true;
                                this.EnableDetoxMode(true);
                                LoadView(ViewTypes.Tree);
                            }
                            ExpandTreeToSecondLevel();
                        }
                        else
                        {
                            LoadView(ViewTypes.Main);
                        }
                        // The run ends only on an exact match, so a final value such as 99.9
                        // leaves it open. The idle button layout is set before the mode-specific
                        // steps.
                        if (progress == 100)
                        {
                            this._ImagePause.IsEnabled = false;
                            this._ImageStop.IsEnabled = false;
                            this._ImageStart.IsEnabled = true;
                            this.isStarted = false;
                            switch (this._currentMode)
                            {
                                case ModeType.Scan:
                                    // A scan that produced tree nodes moves straight into Detox
                                    // mode. An empty scan withdraws availability and unlocks the
                                    // category controls, and the window stays in Scan mode.
                                    if (IsLoadedTreeView())
                                    {
                                        this.SwitchMode(ModeType.Detox);
                                    }
                                    else
                                    {
                                        this.IsDetoxModeAvailable = false;
                                        SetCheckboxesOptionsEnable(true);
                                    }
                                    SetStatus(ResultStatuses.FinishScan);
                                    break;
                                // A finished detox returns to Scan mode and the Main view, stores
                                // today's long date as the last detox, and adds the reported size
                                // to the running total. For example, a stored total of 1,000,000
                                // bytes and a final size of 250,000 gives 1,250,000. It then
                                // refreshes the home labels and, if the user agrees, opens the buy
                                // page.
                                case ModeType.Detox:
                                    SetStatus(ResultStatuses.FinishDetox);
                                    this.SwitchMode(ModeType.Scan);
                                    this.IsDetoxModeAvailable = false;
                                    LoadView(ViewTypes.Main);
                                    SetCheckboxesOptionsEnable(true);
                                    Settings.Instance.LastDetoxedValue = System.DateTime.Now.ToLongDateString();
                                    Settings.Instance.TotalDetoxedValue += size;
                                    LoadParametersToMainView();
                                    if (Messenger.MessageBuyCancel())
                                    {
                                        detoxManager.OpenBuyWebPage();
                                    }
                                    break;
                            }
                            this.viewTree.IsEnabled = true;
                        }
                    }
                }
                /// <summary>
                /// Handles the options window's SetCheckedEvent. The queued work finds the check
                /// box for the category, sets and saves its state with false as the last argument
                /// where the click handler passes true, paints the plain picture, and checks Start
                /// again. Unlike a click, it leaves IsDetoxModeAvailable unchanged.
                /// </summary>
                public void SetImageCheckBoxChecked(DetoxTypes detoxType, Boolean isChecked)
                {
                    _ImageCheckBoxDetoxHistory.Dispatcher.BeginInvoke((Action)delegate()
                    {
                        ImageCheckBox imageCheckBox = ParseImageCheckBox(detoxType);
                        imageCheckBox.IsChecked = isChecked;
                        Settings.Instance.SaveDetoxCheckedSettings(imageCheckBox.DetoxType, isChecked, false);
                        if (isChecked)
                        {
                            WtVisualBehavior.SetImageFromResource(imageCheckBox, "images/DMPC-checkbox-ON.png");
                        }
                        else
                        {
                            WtVisualBehavior.SetImageFromResource(imageCheckBox, "images/DMPC-checkbox-OFF.png");
                        }
                        UpdateStartButton();
                    });
                }
                /// <summary>
                /// Maps a category to its main check box; any value with no case returns null.
                /// </summary>
                private ImageCheckBox ParseImageCheckBox(DetoxTypes detoxType)
                {
                    ImageCheckBox imageCheckBox = null;
                    switch (detoxType)
                    {
                        case DetoxTypes.History:
                            imageCheckBox = _ImageCheckBoxDetoxHistory;
                            break;
                        case DetoxTypes.Caches:
                            imageCheckBox = _ImageCheckBoxDetoxCaches;
                            break;
                        case DetoxTypes.Logs:
                            imageCheckBox = _ImageCheckBoxDetoxLogs;
                            break;
                        case DetoxTypes.TemporaryFiles:
                            imageCheckBox = _ImageCheckBoxDetoxTemporaryFiles;
                            break;
                        case DetoxTypes.Downloads:
                            imageCheckBox = _ImageCheckBoxDetoxDownloads;
                            break;
                        case DetoxTypes.Leftovers:
                            imageCheckBox = _ImageCheckBoxDetoxLeftovers;
                            break;
                        case DetoxTypes.Registry:
                            imageCheckBox = _ImageCheckBoxDetoxRegistry;
                            break;
                        case DetoxTypes.WindowsExplorer:
                            imageCheckBox = _ImageCheckBoxDetoxWindowsExplorer;
                            break;
                        case DetoxTypes.Trash:
                            imageCheckBox = _ImageCheckBoxDetoxTrash;
                            break;
                        case DetoxTypes.Languages:
                            imageCheckBox = _ImageCheckBoxDetoxLanguages;
                            break;
                    }
                    return imageCheckBox;
                }
            // ==[ImageUnlock]
                private void _ImageUnlock_MouseEnter(object sender, MouseEventArgs e)
                {
                    // The unlock button has no disabled picture. Its handlers swap only among the
                    // three constant pictures.
                    WtVisualBehavior.SetImageFromResource(_ImageUnlock, _PictureUnlockButtonHover);
                }
                private void _ImageUnlock_MouseLeave(object sender, MouseEventArgs e)
                {
                    WtVisualBehavior.SetImageFromResource(_ImageUnlock, _PictureUnlockButton);
                }
                private void _ImageUnlock_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
                {
                    WtVisualBehavior.SetImageFromResource(_ImageUnlock, _PictureUnlockButtonClick);
                }
                /// <summary>
                /// Shows the hover picture again because the pointer is still over the button, then
                /// asks the manager to open the unlock page.
                /// </summary>
                private void _ImageUnlock_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
                {
                    WtVisualBehavior.SetImageFromResource(_ImageUnlock, _PictureUnlockButtonHover);
                    detoxManager.OpenUnlockWebPage();
                }
            // ==[ImageSettings]
                private void _ImageSettings_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
                {
                    // Shows the settings window made in the constructor. Escape, minimizing and
                    // the exit prompt hide it again.
                    settingsWindow.Show();
                }
        #endregion
		
    }
}
