using Microsoft.Win32;

namespace WtRegistry
{
    /// <summary>
    /// Raw Windows access and WOW64 flag values. KEY_WOW64_32KEY selects the 32-bit registry view
    /// and KEY_WOW64_64KEY the 64-bit one.
    /// </summary>
    public enum RegWow64Options
    {
        None = 0,
        KEY_QUERY_VALUE = 0x0001,
        KEY_SET_VALUE = 0x0002,
        KEY_CREATE_SUB_KEY = 0x0004,
        KEY_ENUMERATE_SUB_KEYS = 0x0008,
        KEY_NOTIFY = 0x0010,
        KEY_CREATE_LINK = 0x0020,
        KEY_WOW64_32KEY = 0x0200,
        KEY_WOW64_64KEY = 0x0100,
        KEY_WOW64_RES = 0x0300,
        KEY_READ = 0x00020019,
        KEY_WRITE = 0x00020006,
        KEY_EXECUTE = 131097,
        KEY_ALL_ACCESS = 0x000F003F
    }

    public enum WtRegystriActionType
    {
        DELETE_KEY,
        DELETE_VALUE,
        CHANGE_VALUE
    };

    public enum WtRegystriProblemType
    {
        SharedDll,
        Class,
        Mur,
        Services,
        Fonts,
        Startup,
        SoundEvent,
        Instal,
        App,
        StartMenu,
        Reestart,
        TypeLib,
        ObsSoft
    };
    public class WtRegystryUtils
    {
        /// <summary>
        /// Opens name under key with OpenSubKey and the writable flag. Returns null for a missing
        /// key; OpenSubKey throws when access is denied.
        /// </summary>
        public static RegistryKey _openSubKey(
                    RegistryKey key,
                    string name,
                    bool writable,
                    RegWow64Options options)
        {
            return key.OpenSubKey(name, writable);
        }

        /// <summary>
        /// Display text for reports; a value outside the enum gives error.
        /// </summary>
        public static string ProblemTypeToString(WtRegystriProblemType problemType)
        {
            switch (problemType)
            {
                case WtRegystriProblemType.SharedDll:
                    return "SharedDll";
                case WtRegystriProblemType.Class:
                    return "Class";
                case WtRegystriProblemType.Mur:
                    return "Mur";
                case WtRegystriProblemType.Services:
                    return "Services";
                case WtRegystriProblemType.Fonts:
                    return "Fonts";
                case WtRegystriProblemType.Startup:
                    return "Startup";
                case WtRegystriProblemType.SoundEvent:
                    return "SoundEvent";
                case WtRegystriProblemType.Instal:
                    return "Instal";
                case WtRegystriProblemType.App:
                    return "App";
                case WtRegystriProblemType.StartMenu:
                    return "StartMenu";
                case WtRegystriProblemType.Reestart:
                    return "Reestart";
                case WtRegystriProblemType.TypeLib:
                    return "TypeLib";
                case WtRegystriProblemType.ObsSoft:
                    return "ObsSoft";
                default:
                    return "error";
            }

        }
    }
}
