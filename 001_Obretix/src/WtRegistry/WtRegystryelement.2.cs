using Microsoft.Win32;

namespace WtRegistry
{
    /// <summary>
    /// A key to check: a hive base plus a path relative to it.
    /// </summary>
    public partial class WtRegystryelement
    {
        public RegistryKey keyBase
        {
            get;
            set;
        }

        public string path
        {
            get;
            set;
        }

        public WtRegystryelement(RegistryKey keyBase, string path)
        {
            this.keyBase = keyBase;
            this.path = path;
        }
    }
}
