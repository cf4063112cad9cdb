using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;
using System.Runtime.InteropServices;

namespace WtRegistry
{
    public partial class WtRegistryUtils
    {
        [DllImport("advapi32.dll", EntryPoint = "RegOpenKeyEx", CharSet = CharSet.Auto)]
        public static extern int RegOpenKeyEx(IntPtr hKey, string subKey,
            int ulOptions, int samDesired, out IntPtr phkResult);

        private static Dictionary<WtRegistryProblemType, string> mProblemTypeDescriptions = new Dictionary<WtRegistryProblemType, string>() { 
            { WtRegistryProblemType.SharedDll, "Missing Shared DLLs" }, 
            { WtRegistryProblemType.Class, "ActiveX and Class Issues" }, 
            { WtRegistryProblemType.Services, "Windows Services" }, 
            { WtRegistryProblemType.Fonts, "Fonts" }, 
            { WtRegistryProblemType.Startup, "Run At Startup" }, 
            { WtRegistryProblemType.SoundEvent, "Sound Events" }, 
            { WtRegistryProblemType.TypeLib, "Type Libraries" }, 
            { WtRegistryProblemType.Instal, "Instaler" }, 
            { WtRegistryProblemType.App, "Applications Application Paths" }, 
            { WtRegistryProblemType.StartMenu, "Start Menu Ordering" }, 
            { WtRegistryProblemType.Mur, "MUR" }, 
            { WtRegistryProblemType.ObsSoft, "Obs Soft" }
        };

        /// <summary>
        /// Types not in the table map to "unknown problem".
        /// </summary>
        public static string ProblemTypeToString(WtRegistryProblemType problemType)
        {
            if (mProblemTypeDescriptions.ContainsKey(problemType))
                return mProblemTypeDescriptions[problemType];

            return "unknown problem";
        }

        /// <summary>
        /// Opens a key through RegOpenKeyEx so a WOW64 view flag can be ORed into the access mask.
        /// It returns null when the parent is null or the open fails, so callers must check the
        /// result. A key with no native handle (Mono's registry) is opened with OpenSubKey.
        /// </summary>
        public static RegistryKey _openSubKey(RegistryKey parentKey, string subKeyName, bool writable, RegWow64Options options)
        {
            if (parentKey == null)
                return null;

            if (_getRegistryKeyHandle(parentKey) == IntPtr.Zero)
                return parentKey.OpenSubKey(subKeyName, writable);

            const uint KEY_QUERY_VALUE = 0x0001;
            const uint KEY_ENUMERATE_SUB_KEYS = 0x0008;
            const uint KEY_READ = 0x20019;
            const uint KEY_WRITE = 0x20006;
            const int ERROR_SUCCESS = 0;
            // KEY_READ already contains the query and enumerate bits. When writable is set, the
            // mask is replaced by KEY_WRITE alone.
            uint flags = KEY_QUERY_VALUE | KEY_ENUMERATE_SUB_KEYS | KEY_READ;
            if (writable)
                flags = KEY_WRITE;

            IntPtr result;
            int rc = RegOpenKeyEx(_getRegistryKeyHandle(parentKey), subKeyName, 0, (int)flags | (int)options, out result);
            if (rc != ERROR_SUCCESS)
                return null;

            // The wrapper owns the handle, so closing or disposing the returned key releases it.
            return _pointerToRegistryKey(result, writable, true);
        }

        /// <summary>
        /// Reads RegistryKey's private "hkey" field by reflection. This depends on .NET Framework
        /// internals; where the field is missing, the key has no native handle and Zero is returned.
        /// </summary>
        private static IntPtr _getRegistryKeyHandle(RegistryKey registryKey)
        {
            Type type = typeof(RegistryKey);
            System.Reflection.FieldInfo info = type.GetField("hkey", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            if (info == null)
                return IntPtr.Zero;
            System.Runtime.InteropServices.SafeHandle sh = (System.Runtime.InteropServices.SafeHandle)info.GetValue(registryKey);
            return sh.DangerousGetHandle();
        }

        private static RegistryKey _pointerToRegistryKey(IntPtr hKey, bool writable, bool ownsHandle)
        {
            // Create a new Microsoft.Win32.SafeHandles.SafeRegistryHandle 
            // from this handle.
            System.Reflection.BindingFlags privateConstructors = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;

            // SafeRegistryHandle is taken from the assembly that holds
            // SafeHandleZeroOrMinusOneIsInvalid. Its non-public (IntPtr, bool) constructor is
            // invoked, then RegistryKey's private (SafeRegistryHandle, bool) constructor.
            Type safeRegistryHandleType = typeof(Microsoft.Win32.SafeHandles.SafeHandleZeroOrMinusOneIsInvalid).Assembly.GetType("Microsoft.Win32.SafeHandles.SafeRegistryHandle");
            Type[] safeRegistryHandleConstructorTypes = new Type[] { typeof(IntPtr), typeof(Boolean) };
            System.Reflection.ConstructorInfo safeRegistryHandleConstructor = safeRegistryHandleType.GetConstructor(privateConstructors, null, safeRegistryHandleConstructorTypes, null);
            object safeHandle = safeRegistryHandleConstructor.Invoke(new object[] { hKey, ownsHandle });

            // Create a new Registry key using the private constructor using the 
            // SafeRegistryHandle we created above.
            Type registryKeyType = typeof(Microsoft.Win32.RegistryKey);
            Type[] registryKeyConstructorTypes = new Type[] { safeRegistryHandleType, typeof(Boolean) };
            System.Reflection.ConstructorInfo registryKeyConstructor = registryKeyType.GetConstructor(privateConstructors, null, registryKeyConstructorTypes, null);
            return (RegistryKey)registryKeyConstructor.Invoke(new object[] { safeHandle, writable });
        }

    }
}
