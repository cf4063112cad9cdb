/*
 * Lists Windows Live cache entries by scanning Common Files\Windows Live under both Program Files
 * folders with the inherited CacheMask and joining the two results.
 */
using System.Collections.Generic;

namespace Obretix.Applications
{
  public class WtWindowsLive : WtApplication
  {
    protected const string WindowsLivePath = @"\Windows Live";



    public static List<WtWindowsElement> Caches
    {
      get
      {
        List<string> _mask = new List<string>();
        _mask.Add(CacheMask);

        List<WtWindowsElement> _elements = WtDirectory.GetElementsAll(WtApplication.ProgramFilesFolder +
                                                                      @"\Common Files" + WindowsLivePath,
                                                                      true, true, _mask, null, true, true);

        // The same scan is repeated for the x86 Program Files folder and appended to the list.
        _elements.AddRange(WtDirectory.GetElementsAll(WtApplication.ProgramFilesX86Folder + @"\Common Files" +
                                                      WindowsLivePath, true, true, _mask, null, true, true));

        return _elements;
      }
    }
  }
}
