/*
 * Holds the shared string constants that drive the popup: short codes that pick which message to
 * show and which purchase address to open, resource paths for the purchase image states, and the
 * title and message text for each code.
 */
using System.Linq;

namespace DMPCBMsg {
  public class Constants {
    /// <summary>
    /// These codes are compared with the first command-line argument by exact, case-sensitive
    /// switch matches in MainWindow and Processing, so "ie" matches none of them.
    /// </summary>
    public const string CodeInternetExplorer = "IE";
    public const string CodeMozillaFirefox = "MF";
    public const string CodeGoogleChrome = "CH";
    public const string CodeOpera = "OP";
    public const string CodeSafari = "SF";
    public const string CodeRecycleBin = "RB";

    public const string _PackApplication = "pack://application:,,,/";
    public const string _ImagesFolderPath = "images/";

    /// <summary>
    /// The paths are relative to the application root; WtVisualBehavior prefixes them with its pack
    /// URI, so each must name an image resource in this assembly. They are the normal, hover and
    /// pressed states of the purchase image.
    /// </summary>
    public const string PictureDoIt = "images/buynow_1.png";
    public const string PictureDoItHover = "images/buynow_2.png";
    public const string PictureDoItClick = "images/buynow_3.png";

    /// <summary>
    /// The recycle bin code uses this title, while every browser code shares TitleBrowser.
    /// </summary>
    public const string TitleRecycleBin = "Securely erase files";
    public const string MessageRecycleBin = "Moving files to your recycle bin does not mean they are safely removed and non-recoverable from your computer. Purchase PridaRex Pro to access the secure erase function and many other features!";

    public const string TitleBrowser = "Clean up after yourself!";
    /// <summary>
    /// The browser messages differ only in the browser they name.
    /// </summary>
    public const string MessageInternetExplorer = "Purchase PridaRex Pro to clean up your Internet Explorer history, download history and cache files to save disk space, help speed up your PC and for better security.";
    public const string MessageMozillaFirefox = "Purchase PridaRex Pro to clean up your Mozilla Firefox history, download history and cache files to save disk space, help speed up your PC and for better security.";
    public const string MessageGoogleChrome = "Purchase PridaRex Pro to clean up your Google Chrome history, download history and cache files to save disk space, help speed up your PC and for better security.";
    public const string MessageOpera = "Purchase PridaRex Pro to clean up your Opera history, download history and cache files to save disk space, help speed up your PC and for better security.";
    public const string MessageSafari = "Purchase PridaRex Pro to clean up your Safari history, download history and cache files to save disk space, help speed up your PC and for better security.";

  }
}
