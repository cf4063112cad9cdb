using Microsoft.Win32;
using System.Collections.Generic;

namespace WtRegistry
{
    /// <summary>
    /// Base scanner. This Scan returns an empty list; each derived scanner overrides it, so
    /// WtRegistryCleaner.Scan reaches the scanner registered for the type.
    /// </summary>
    public class WtRegistryScanner
    {
        WtRegistryCleaner mCleaner;

        public WtRegistryScanner() { }

        public WtRegistryScanner(WtRegistryCleaner cleaner)
        {
            mCleaner = cleaner;
        }

        protected WtRegistryCleaner Cleaner
        {
            get
            {
                return mCleaner;
            }
        }
        public virtual List<WtRegistryProblem> Scan()
        {
            return new List<WtRegistryProblem>();
        }
    }
}
