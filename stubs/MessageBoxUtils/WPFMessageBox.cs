// Stand-in for the styled WPF message box library (namespace MessageBoxUtils) that PridaRex's
// Messenger calls: it hands each call on to System.Windows.MessageBox.
using System.Windows;

namespace MessageBoxUtils
{
    public static class WPFMessageBox
    {
        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon)
        {
            return MessageBox.Show(messageBoxText, caption, button, icon);
        }

        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon, MessageBoxResult defaultResult)
        {
            return MessageBox.Show(messageBoxText, caption, button, icon, defaultResult);
        }
    }
}
