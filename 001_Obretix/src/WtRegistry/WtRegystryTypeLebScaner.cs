using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using WtSystemEnvironment;

namespace WtRegistry
{
    public partial class WtRegystryTypeLebScaner : WtRegystryScaner
    {
    }
}
