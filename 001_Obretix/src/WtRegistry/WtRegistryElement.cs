using Microsoft.Win32;

namespace WtRegistry
{
    /// <summary>
    /// A key to check: a hive base plus a path relative to it.
    /// Pairs a registry base key with a subkey path. Nothing here opens or closes the key.
    /// </summary>
    public class WtRegistryElement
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

        public WtRegistryElement(RegistryKey keyBase, string path)
        {
            this.keyBase = keyBase;
            this.path = path;
        }
    }
}
