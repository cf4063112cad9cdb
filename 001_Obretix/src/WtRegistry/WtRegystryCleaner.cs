using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace WtRegistry
{
    /// <summary>
    /// Owns one scanner per problem type and the processor that fixes reported problems.
    /// </summary>
    public class WtRegystryCleaner
    {
        public Dictionary<WtRegystriProblemType, WtRegystryScaner> mFunctions;
        public WtRegystriProblemProcessor mProblemProcessor;

        /// <summary>
        /// Maps each problem type to exactly one scanner, and Dictionary.Add throws on a repeated
        /// type. Reestart has no entry, so looking it up throws KeyNotFoundException.
        /// </summary>
        protected void Config()
        {
            mFunctions = new Dictionary<WtRegystriProblemType, WtRegystryScaner>();
            mFunctions.Add(WtRegystriProblemType.SharedDll, new WtRegystrySharedDllsScaner());
            mFunctions.Add(WtRegystriProblemType.Class, new WtRegystryClassScaner());
            mFunctions.Add(WtRegystriProblemType.Services, new WtRegystryServicesScaner());
            mFunctions.Add(WtRegystriProblemType.Fonts, new WtRegystryFonstsScaner());
            mFunctions.Add(WtRegystriProblemType.Startup, new WtRegystryStartupScaner());
            mFunctions.Add(WtRegystriProblemType.SoundEvent, new WtRegystrySoundEventScaner());
            mFunctions.Add(WtRegystriProblemType.TypeLib, new WtRegystryTypeLebScaner());
            mFunctions.Add(WtRegystriProblemType.Instal, new WtRegystryInstalScaner());
            mFunctions.Add(WtRegystriProblemType.App, new WtRegystryAppScner());
            mFunctions.Add(WtRegystriProblemType.StartMenu, new WtRegystryStartMenuScaner());
            mFunctions.Add(WtRegystriProblemType.Mur, new WtRegustryMurScaner());
            mFunctions.Add(WtRegystriProblemType.ObsSoft, new WtRegystryObsSoftScaner());
        }

        public WtRegystryCleaner()
        {
            mProblemProcessor = new WtRegystriProblemProcessor();
            Config();
        }

        public List<WtRegystryProblem> Scan(WtRegystriProblemType function)
        {
            return mFunctions[function].Scan();
        }

        /// <summary>
        /// Runs every registered scanner and concatenates their lists in dictionary enumeration
        /// order.
        /// </summary>
        public List<WtRegystryProblem> FullScan(WtRegystriProblemType function)
        {
            List<WtRegystryProblem> problems = new List<WtRegystryProblem>();

            foreach (WtRegystryScaner elem in mFunctions.Values)
            {
                problems.AddRange(elem.Scan());
            }

            return problems;
        }

        /// <summary>
        /// Returns only the problems whose fix reported failure. An empty result means every fix
        /// succeeded.
        /// </summary>
        public List<WtRegystryProblem> Fix(List<WtRegystryProblem> problems)
        {
            List<WtRegystryProblem> faildProblems = new List<WtRegystryProblem>();

            foreach (WtRegystryProblem problem in problems)
            {
                if (!mProblemProcessor.FixProblem(problem))
                    faildProblems.Add(problem);
            }

            return faildProblems;
        }

        public void FixOne(WtRegystryProblem problem)
        {
            mProblemProcessor.FixProblem(problem);
        }

        /// <summary>
        /// After the first entry, "\n\n" is appended on top of AppendLine's line break, so entries
        /// are separated by blank lines. The same text also overwrites WriteLines.txt in the
        /// current working directory.
        /// </summary>
        public string GetProblemsFormat(List<WtRegystryProblem> problems)
        {
            StringBuilder res = new StringBuilder();

            foreach (WtRegystryProblem problem in problems)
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
