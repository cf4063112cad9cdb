/*
 * Lists Windows Media Player data from the local Microsoft\Media Player folder: Caches matches the
 * inherited CacheMask and PlayLists matches .wpl files, each with one scan.
 */
using System.Collections.Generic;

namespace Obretix.Applications
{
  public class WtWindowsMediaPlayer : WtApplication
  {
    protected const string MediaPlayerPath = @"\Media Player";
    protected const string WplMask = @".wpl";



    public static List<WtWindowsElement> Caches
    {
      get
      {
        List<string> _mask = new List<string>();
        _mask.Add(CacheMask);

        return WtDirectory.GetElementsAll(WtApplication.LocalFolder + @"\Microsoft" + MediaPlayerPath, true, true,
                                          _mask, null, true, true);
      }
    }

    /// <summary>
    /// Uses the same folder and flags as Caches; only the mask differs.
    /// </summary>
    public static List<WtWindowsElement> PlayLists
    {
      get
      {
        List<string> _mask = new List<string>();
        _mask.Add(WplMask);

        return WtDirectory.GetElementsAll(WtApplication.LocalFolder + @"\Microsoft" + MediaPlayerPath, true, true,
                                          _mask, null, true, true);
      }
    }
  }
}
