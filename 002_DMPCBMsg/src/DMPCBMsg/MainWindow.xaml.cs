/*
 * Shows a small popup in the bottom-right corner of the work area, with its title and text chosen
 * by the first command-line argument. A missing or unknown argument closes the window. The
 * constructor reads App.mArgs, fills the labels from Constants and creates a Processing instance.
 * The purchase image's mouse handlers swap its picture through WtVisualBehavior, and releasing the
 * mouse over it closes the window and passes the same argument to Processing.DoIt.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Obretix;

namespace DMPCBMsg {
  /// <summary>
  /// Interaction logic for MainWindow.xaml
  /// </summary>
  public partial class MainWindow : Window {
    /// <summary>
    /// This is assigned only after arguments are found, so it stays null when the constructor
    /// closes early.
    /// </summary>
    private Processing processing;
    public MainWindow() {
      InitializeComponent();
      this.InitializePosition();

      string[] args = App.mArgs;
      // When there are no arguments, the window closes before processing is created.
      if (args == null) {
        this.Close();
        return;
      }

      processing = new Processing();

      // Only the first argument is read. For example, "RB" sets the recycle bin title and message,
      // and "CH" sets the browser title with the Chrome message.
      switch (args[0]) {
        case Constants.CodeInternetExplorer:
          this._LabelTitle.Content = Constants.TitleBrowser;
          this._TextBlockMessage.Text = Constants.MessageInternetExplorer;
          break;
        case Constants.CodeMozillaFirefox:
          this._LabelTitle.Content = Constants.TitleBrowser;
          this._TextBlockMessage.Text = Constants.MessageMozillaFirefox;
          break;
        case Constants.CodeGoogleChrome:
          this._LabelTitle.Content = Constants.TitleBrowser;
          this._TextBlockMessage.Text = Constants.MessageGoogleChrome;
          break;
        case Constants.CodeOpera:
          this._LabelTitle.Content = Constants.TitleBrowser;
          this._TextBlockMessage.Text = Constants.MessageOpera;
          break;
        case Constants.CodeSafari:
          this._LabelTitle.Content = Constants.TitleBrowser;
          this._TextBlockMessage.Text = Constants.MessageSafari;
          break;
        case Constants.CodeRecycleBin:
          this._LabelTitle.Content = Constants.TitleRecycleBin;
          this._TextBlockMessage.Text = Constants.MessageRecycleBin;
          break;
        // Any other code closes the window, leaving its content unset.
        default:
          this.Close();
          break;
      }
    }

    private void InitializePosition() {
      // This aligns the window's right and bottom edges with the work area's. For example, a 1920
      // by 1040 work area and a 400 by 200 window give Left 1520 and Top 840.
      this.Left = SystemParameters.WorkArea.Width - this.Width;
      this.Top = SystemParameters.WorkArea.Height - this.Height;
    }

    private void WarningWindow_MouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
      // This lets the user drag the window by pressing the left button anywhere that raises this
      // handler.
      this.DragMove();
    }

    private void WarningWindow_KeyDown(object sender, KeyEventArgs e) {
      if (e.Key == Key.Escape)
        this.Close();
    }

    private void _LabelLater_MouseEnter(object sender, MouseEventArgs e) {
      // The opacity gives hover feedback at 0.9 and pressed feedback at 0.6, and returns to 1.0 on
      // leave or release.
      this._LabelLater.Opacity = 0.9;
    }

    private void _LabelLater_MouseLeave(object sender, MouseEventArgs e) {
      this._LabelLater.Opacity = 1.0;
    }

    private void _LabelLater_MouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
      this._LabelLater.Opacity = 0.6;
    }

    private void _LabelLater_MouseLeftButtonUp(object sender, MouseButtonEventArgs e) {
      this._LabelLater.Opacity = 1.0;
      // Releasing the label dismisses the popup without opening anything.
      this.Close();
    }

    private void _ImageDoIt_MouseEnter(object sender, MouseEventArgs e) {
      WtVisualBehavior.SetImageFromResource(this._ImageDoIt, Constants.PictureDoItHover);
    }

    private void _ImageDoIt_MouseLeave(object sender, MouseEventArgs e) {
      WtVisualBehavior.SetImageFromResource(this._ImageDoIt, Constants.PictureDoIt);
    }

    private void _ImageDoIt_MouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
      WtVisualBehavior.SetImageFromResource(this._ImageDoIt, Constants.PictureDoItClick);
    }

    private void _ImageDoIt_MouseLeftButtonUp(object sender, MouseButtonEventArgs e) {
      // The hover picture is restored because the pointer is still over the image.
      WtVisualBehavior.SetImageFromResource(this._ImageDoIt, Constants.PictureDoItHover);
      this.Close();
      // Any exception from DoIt, such as a failure to start the browser, is swallowed.
      try {
        string[] args = App.mArgs;
        if (args != null) {
          // processing is non-null here, because the constructor creates it whenever args is
          // non-null.
          processing.DoIt(args[0]);
        }
      } catch {
      }
    }
  }
}
