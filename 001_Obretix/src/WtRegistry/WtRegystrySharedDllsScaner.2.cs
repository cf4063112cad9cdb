using System;
using System.Collections.Generic;
using Microsoft.Win32;
using WtSystemEnvironment;

namespace WtRegistry
{
    /// <summary>
    /// Reports every value under HKLM SharedDLLs whose name is a file path the environment manager
    /// says is missing. Each problem deletes only that value, not the key.
    /// </summary>
    public partial class WtRegystrySharedDllsScaner : WtRegystryScaner
    {
    }

}
