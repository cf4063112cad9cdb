using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace WtRegistry
{
    /// <summary>
    /// Owns one scanner per problem type and the processor that fixes reported problems.
    /// </summary>
    public class WtRegistryCleaner
    {
        public Dictionary<WtRegistryProblemType, WtRegistryScanner> mFunctions;
        public WtRegistryProblemProcessor mProblemProcessor;

        /// <summary>
        /// Maps each problem type to exactly one scanner, and Dictionary.Add throws on a repeated
        /// type. Reestart has no entry, so looking it up throws KeyNotFoundException.
        /// </summary>
        protected void Config()
        {
            mFunctions = new Dictionary<WtRegistryProblemType, WtRegistryScanner>();
            mFunctions.Add(WtRegistryProblemType.SharedDll, new WtRegistrySharedDllsScanner());
            mFunctions.Add(WtRegistryProblemType.Class, new WtRegistryClassScanner());
            mFunctions.Add(WtRegistryProblemType.Services, new WtRegistryServicesScanner());
            mFunctions.Add(WtRegistryProblemType.Fonts, new WtRegistryFontsScanner());
            mFunctions.Add(WtRegistryProblemType.Startup, new WtRegistryStartupScanner());
            mFunctions.Add(WtRegistryProblemType.SoundEvent, new WtRegistrySoundEventScanner());
            mFunctions.Add(WtRegistryProblemType.TypeLib, new WtRegistryTypeLibScanner());
            mFunctions.Add(WtRegistryProblemType.Instal, new WtRegistryInstallScanner());
            mFunctions.Add(WtRegistryProblemType.App, new WtRegistryAppScanner());
            mFunctions.Add(WtRegistryProblemType.StartMenu, new WtRegistryStartMenuScanner());
            mFunctions.Add(WtRegistryProblemType.Mur, new WtRegistryMruScanner());
            mFunctions.Add(WtRegistryProblemType.ObsSoft, new WtRegistryObsSoftScanner());
        }

        public WtRegistryCleaner()
        {
            mProblemProcessor = new WtRegistryProblemProcessor();
            Config();
        }

        public List<WtRegistryProblem> Scan(WtRegistryProblemType function)
        {
            return mFunctions[function].Scan();
        }

        /// <summary>
        /// Runs every registered scanner and concatenates their lists in dictionary enumeration
        /// order.
        /// </summary>
        public List<WtRegistryProblem> FullScan(WtRegistryProblemType function)
        {
            List<WtRegistryProblem> problems = new List<WtRegistryProblem>();

            foreach (WtRegistryScanner elem in mFunctions.Values)
            {
                problems.AddRange(elem.Scan());
            }

            return problems;
        }

        /// <summary>
        /// Returns only the problems whose fix reported failure. An empty result means every fix
        /// succeeded.
        /// </summary>
        public List<WtRegistryProblem> Fix(List<WtRegistryProblem> problems)
        {
            List<WtRegistryProblem> failedProblems = new List<WtRegistryProblem>();

            foreach (WtRegistryProblem problem in problems)
            {
                if (!mProblemProcessor.FixProblem(problem))
                    failedProblems.Add(problem);
            }

            return failedProblems;
        }

        public void FixOne(WtRegistryProblem problem)
        {
            mProblemProcessor.FixProblem(problem);
        }

        /// <summary>
        /// After the first entry, "\n\n" is appended on top of AppendLine's line break, so entries
        /// are separated by blank lines. The same text also overwrites WriteLines.txt in the
        /// current working directory.
        /// </summary>
        public string GetProblemsFormat(List<WtRegistryProblem> problems)
        {
            StringBuilder res = new StringBuilder();

            foreach (WtRegistryProblem problem in problems)
            {
                if (res.Length != 0)
                {
                    res.Append("\n\n");
                }

                res.AppendLine(problem.ToString());
            }
            System.IO.File.WriteAllText(@"WriteLines.txt", res.ToString());
            return res.ToString();
        }
    }
}
