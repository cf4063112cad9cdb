/*
 * RegWow64Options mixes access rights with the 32-bit and 64-bit view flags passed to _openSubKey;
 * WtRegistryActionType picks the fix that FixProblem applies, and WtRegistryProblemType tags each
 * scanner's findings.
 */
using Microsoft.Win32;

namespace WtRegistry
{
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
        /// <summary>
        /// 0x0300 is both view flags together, 0x0200 | 0x0100.
        /// </summary>
        KEY_WOW64_RES = 0x0300,
        KEY_READ = 0x00020019,
        KEY_WRITE = 0x00020006,
        KEY_EXECUTE = 131097,
        KEY_ALL_ACCESS = 0x000F003F
    }

    public enum WtRegistryActionType
    {
        DELETE_KEY,
        DELETE_VALUE,
        CHANGE_VALUE
    };

    public enum WtRegistryProblemType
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
    public partial class WtRegistryUtils
    {
    }
}
