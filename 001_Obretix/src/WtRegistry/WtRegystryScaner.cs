using Microsoft.Win32;
using System.Collections.Generic;

namespace WtRegistry
{
    /// <summary>
    /// Base scanner. This Scan returns an empty list; each derived scanner overrides it, so
    /// WtRegystryCleaner.Scan reaches the scanner registered for the type.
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
        public virtual List<WtRegystryProblem> Scan()
        {
            List<WtRegystryProblem> problems = new List<WtRegystryProblem>();

            return problems;
        }
    }
}
