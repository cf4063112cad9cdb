using System;
using System.Runtime.InteropServices;
using Shell32;

namespace Obretix
{
    public class WtShell32Dll
    {
        [DllImport("shell32.dll")]
        private static extern IntPtr ShellExecute(IntPtr hwnd, string lpOperation, string lpFile, string lpParameters, string lpDirectory, ShowCommands nShowCmd);
        public enum ShowCommands : int
        {
            SW_HIDE = 0,
            SW_SHOWNORMAL = 1,
            SW_NORMAL = 1,
            SW_SHOWMINIMIZED = 2,
            SW_SHOWMAXIMIZED = 3,
            SW_MAXIMIZE = 3,
            SW_SHOWNOACTIVATE = 4,
            SW_SHOW = 5,
            SW_MINIMIZE = 6,
            SW_SHOWMINNOACTIVE = 7,
            SW_SHOWNA = 8,
            SW_RESTORE = 9,
            SW_SHOWDEFAULT = 10,
            SW_FORCEMINIMIZE = 11,
            SW_MAX = 11
        }

        //https://msdn.microsoft.com/en-us/library/windows/desktop/bb762494%28v=vs.85%29.aspx
        //use IWshRuntimeLibrary to get the folder path

        public const int SH32F_DESKTOP = 0; //IWshRuntimeLibrary.WshSpecialFolders.WshDesktop
        public const int SH32F_INTERNET = 1;
        public const int SH32F_PROGRAMS = 2;
        public const int SH32F_CONTROL_PANEL_ALL_ELEMENTS = 3;
        public const int SH32F_PRINTERS = 4;
        public const int SH32F_MY_DOCUMENTS = 5; //IWshRuntimeLibrary.WshSpecialFolders.WshMyDocuments
        public const int SH32F_FAVOURITES = 6;
        public const int SH32F_STARTUP = 7;
        public const int SH32F_RECENT_DOCUMENTS = 8;
        public const int SH32F_SEND_TO = 9;
        public const int SH32F_TRASH = 10;
        public const int SH32F_MAIN_MENU = 11;
        public const int SH32F_MY_MUSIC = 13;
        public const int SH32F_MY_VIDEO = 14; //IWshRuntimeLibrary.WshSpecialFolders.WshMyVideo
        public const int SH32F_DESKTOP_ = 16;
        public const int SH32F_COMPUTER = 17;
        public const int SH32F_NETWORK = 18;
        public const int SH32F_NETWORK_SHORTCUTS = 19;
        public const int SH32F_FONTS = 20;
        public const int SH32F_TEMPLATES = 21;
        public const int SH32F_MAIN_MENU_ = 22;
        public const int SH32F_PROGRAMS_ = 23;
        public const int SH32F_STARTUP_ = 24;
        public const int SH32F_COMMON_DESKTOP = 25;
        public const int SH32F_ROAMING = 26;
        public const int SH32F_PRINTER_SHORTCUTS = 27;
        public const int SH32F_LOCAL = 28;
        public const int SH32F_STARTUP__ = 29;
        public const int SH32F_STARTUP___ = 30;
        public const int SH32F_FAVOURITES_ = 31;
        public const int SH32F_TEMPORARY_INTERNET_FILES = 32;
        public const int SH32F_COOKIES = 33;
        public const int SH32F_HISTORY = 34;
        public const int SH32F_PROGRAM_DATA = 35;
        public const int SH32F_WINDOWS = 36;
        public const int SH32F_SYSTEM32 = 37;
        public const int SH32F_PROGRAM_FILES = 38;
        public const int SH32F_MY_IMAGES = 39;
        public const int SH32F_USER = 40;
        public const int SH32F_SYSTEM32_ = 41;
        public const int SH32F_PROGRAM_FILES_ = 42;
        public const int SH32F_COMMON_FILES = 43;
        public const int SH32F_COMMON_FILES_ = 44;
        public const int SH32F_TEMPLATES_ = 45;
        public const int SH32F_COMMON_DOCUMENTS = 46;
        public const int SH32F_ADMINISTRATION = 47;
        public const int SH32F_ADMINISTRATION_ = 48;
        public const int SH32F_NETWORK_CONNECTION = 49;
        public const int SH32F_COMMON_MUSIC = 53;
        public const int SH32F_COMMON_PICTURES = 54;
        public const int SH32F_COMMON_VIDEO = 55;
        public const int SH32F_RESOURCES = 56;
        public const int SH32F_RESOURCES_0419 = 57;
        public const int SH32F_OEM_LINKS = 58;
        public const int SH32F_BURN_TEMPORARY_FOLDER_FOR_RECORDING = 59;
        public const int SH32F_NETWORK_ = 61;


        public static Shell32.Folder GetShell32NameSpace(object folder)
        {
            Type shellAppType = Type.GetTypeFromProgID("Shell.Application");
            object shell = Activator.CreateInstance(shellAppType);
            return (Folder)shellAppType.InvokeMember("NameSpace", System.Reflection.BindingFlags.InvokeMethod, null, shell, new object[] { folder });
        }

    }
}
