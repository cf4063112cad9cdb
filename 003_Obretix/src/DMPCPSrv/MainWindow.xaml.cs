/*
 * Builds the window, then runs the monitoring loop on the UI thread; Close is reached only after
 * Start returns.
 */
using System.Management;
using System.Windows;
using System.Windows.Controls;
using Obretix;

namespace DMPCPSrv
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();

            new MonitoringBase().Start();

            this.Close();
        }
    }
}
