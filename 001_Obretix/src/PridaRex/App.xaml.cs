using System.Windows;
using PridaRex.Properties;
using WPFMessageBox;

namespace PridaRex
{
  /// <summary>
  /// Interaction logic for App.xaml
  /// </summary>
  public partial class App : Application
  {
  }
}
