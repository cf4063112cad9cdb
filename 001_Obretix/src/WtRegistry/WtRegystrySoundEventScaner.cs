using Microsoft.Win32;
using System.Collections.Generic;
using WtSystemEnvironment;

namespace WtRegistry
{
    /// <summary>
    /// Checks the sound file of every leaf key under Apps; a missing file becomes a delete-key
    /// problem. The scan stands in WtRegystrySoundEventScaner.2.cs.
    /// </summary>
    public partial class WtRegystrySoundEventScaner : WtRegystryScaner
    {
    }
}
