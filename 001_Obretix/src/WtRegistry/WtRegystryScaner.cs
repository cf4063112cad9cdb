using Microsoft.Win32;
using System.Collections.Generic;

namespace WtRegistry
{
    /// <summary>
    /// Base scanner. This Scan always returns an empty list; derived scanners declare their own
    /// Scan.
    /// </summary>
    public class WtRegystryScaner
    {
        WtRegystryCleaner mCleaner;

        public WtRegystryScaner() { }

        public WtRegystryScaner(WtRegystryCleaner cleaner)
        {
            mCleaner = cleaner;
        }

        protected WtRegystryCleaner Cleaner
        {
            get
            {
                return mCleaner;
            }
        }
        public List<WtRegystryProblem> Scan()
        {
            List<WtRegystryProblem> problems = new List<WtRegystryProblem>();

            return problems;
        }
    }
}
