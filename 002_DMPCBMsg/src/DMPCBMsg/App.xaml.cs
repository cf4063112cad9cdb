using System.Windows;

namespace DMPCBMsg {
  /// <summary>
  /// Keeps the start arguments for MainWindow, which reads the code from the first one.
  /// </summary>
  public partial class App : Application {
    public static string[] mArgs;

    private void Application_Startup(object sender, StartupEventArgs e) {
      if (e.Args.Length > 0) {
        mArgs = e.Args;
      }
    }
  }
}
