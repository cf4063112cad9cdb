using Microsoft.Win32;
using System.Collections.Generic;
using WtSystemEnvironment;

namespace WtRegistry
{
    /// <summary>
    /// Checks each sound assigned under Apps\&lt;app&gt;\&lt;event&gt;\.Current. A value whose
    /// search does not end with status Ok becomes a delete-value problem.
    /// </summary>
    public class WtRegystrySoundEventScaner : WtRegystryScaner
    {
        private string TARGET_PATH = @"AppEvents\Schemes\Apps";
        private const WtRegystriProblemType PROBLEM_TYPE = WtRegystriProblemType.SoundEvent;

        private RegistryKey SECTION = Registry.CurrentUser;

        public List<WtRegystryProblem> Scan()
        {
            List<WtRegystryProblem> problems = new List<WtRegystryProblem>();
            RegistryKey apiKey = WtRegystryUtils._openSubKey(SECTION, TARGET_PATH, false, RegWow64Options.KEY_WOW64_32KEY);
            string[] names = apiKey.GetSubKeyNames();
            RegistryKey volume;
            string[] subVolumes;
            RegistryKey schemeKey;
            string[] schemesKeyNames;

            foreach (string name in names)
            {
                schemeKey = WtRegystryUtils._openSubKey(SECTION, TARGET_PATH + @"\" + name, false, RegWow64Options.KEY_WOW64_32KEY);
                schemesKeyNames = schemeKey.GetSubKeyNames();

                foreach (string schemesKeyName in schemesKeyNames)
                {
                    volume = WtRegystryUtils._openSubKey(SECTION, TARGET_PATH + @"\" + name + @"\" + schemesKeyName + @"\.Current", false, RegWow64Options.KEY_WOW64_32KEY);

                    // Events with no .Current key are skipped.
                    if (volume == null)
                    {
                        continue;
                    }

                    subVolumes = volume.GetValueNames();

                    WtWavSearch wopPatch;

                    foreach (string subVolume in subVolumes)
                    {
                        // Each value is searched as a Url with the given encoding. DeleteSearcher
                        // runs after every search, whatever the result.
                        wopPatch = new WtWavSearch((string)volume.GetValue(subVolume), WtWavSearch.WtPatchType.Url,
                                                        WtWavSearch.PatchEncode.UTF32_HTML_ESCAP);

                        wopPatch.StartSearch();
                        if (wopPatch.Status != WtWavSearch.SearchStatus.Ok)
                        {
                            problems.Add(new WtRegystryProblem(SECTION, TARGET_PATH + @"\" + name + @"\" + schemesKeyName + @"\.Current",
                                  subVolume,
                                  (string)volume.GetValue(subVolume),
                                  WtRegystriActionType.DELETE_VALUE,
                                  WtRegystriProblemType.Startup));
                        }
                        wopPatch.DeleteSearcher();

                    }

                    volume.Close();
                }

                schemeKey.Close();
            }

            apiKey.Close();

            return problems;
        }
    }
}
