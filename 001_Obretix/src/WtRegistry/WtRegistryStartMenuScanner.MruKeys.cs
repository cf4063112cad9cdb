using System.Collections.Generic;
using Microsoft.Win32;
using System.IO;

namespace WtRegistry
{
    /// <summary>
    /// A configuration-only scanner: config fills the inherited element list with recent-file and
    /// MRU key paths under USER, and the base class scans them. Every path hard-codes one
    /// application version, such as Office 9.0 or Acrobat 5.0 and 8.0, so the same lists stored
    /// under other version numbers are not covered. The problem type is StartMenu, which
    /// WtRegistryUtils shows as "Start Menu Ordering".
    /// </summary>
    partial class WtRegistryStartMenuScanner : WtRegistryMruScanner
    {
        protected override void config()
        {
            PROBLEM_TYPE = WtRegistryProblemType.StartMenu;
            elements = new List<WtRegistryElement>();

            elements.Add(new WtRegistryElement(USER, @"Software\Adobe\Adobe Acrobat\8.0\AVGeneral\cRecentFiles"));
            elements.Add(new WtRegistryElement(USER, @"Software\Adobe\Acrobat Reader\5.0\AVGeneral\cRecentFiles"));
            elements.Add(new WtRegistryElement(USER, @"Software\ADOBE\Adobe Acrobat\5.0\AVGeneral\cRecentFiles"));
            elements.Add(new WtRegistryElement(USER, @"Software\Adobe\MediaBrowser\MRU"));

            // This path goes through createUsernameElements instead of being added directly as a
            // plain element.
            createUsernameElements(@"software\kazaa\search");

            elements.Add(new WtRegistryElement(USER, @"Software\Microsoft\Office\9.0\Common\Open Find\Microsoft Word\Settings\Open\File Name MRU"));
            elements.Add(new WtRegistryElement(USER, @"Software\Microsoft\Office\9.0\Common\Open Find\Microsoft Word\Settings\Save As\File Name MRU"));
            elements.Add(new WtRegistryElement(USER, @"Software\Microsoft\Office\9.0\Word\Data"));
            elements.Add(new WtRegistryElement(USER, @"Software\Microsoft\Office\9.0\Common\Open Find\Microsoft Excel\Settings\Open\File Name MRU"));
            elements.Add(new WtRegistryElement(USER, @"Software\Microsoft\Office\9.0\Common\Open Find\Microsoft Excel\Settings\Save As\File Name MRU"));
            elements.Add(new WtRegistryElement(USER, @"Software\Microsoft\Office\9.0\Excel\Recent Files"));
            elements.Add(new WtRegistryElement(USER, @"Software\Microsoft\Office\9.0\Common\Open Find\Microsoft FrontPage\Settings\Open File\File Name MRU"));
            elements.Add(new WtRegistryElement(USER, @"Software\Microsoft\Office\9.0\Common\Open Find\Microsoft FrontPage\Settings\Save As\File Name MRU"));
            elements.Add(new WtRegistryElement(USER, @"Software\Microsoft\FrontPage\Explorer\FrontPage Explorer\Recent File List"));
            elements.Add(new WtRegistryElement(USER, @"Software\Microsoft\FrontPage\Explorer\FrontPage Explorer\Recent Page List"));
            elements.Add(new WtRegistryElement(USER, @"Software\Microsoft\FrontPage\Explorer\FrontPage Explorer\Recent Web List"));
            elements.Add(new WtRegistryElement(USER, @"Software\Microsoft\FrontPage\Explorer\FrontPage Explorer\Recently Created Servers"));
            elements.Add(new WtRegistryElement(USER, @"Software\Microsoft\FrontPage\Editor\Recently Used URLs"));
            elements.Add(new WtRegistryElement(USER, @"Software\Microsoft\Office\9.0\Common\Open Find\Microsoft PowerPoint\Settings\Open\File Name MRU"));
            elements.Add(new WtRegistryElement(USER, @"Software\Microsoft\Office\9.0\Common\Open Find\Microsoft PowerPoint\Settings\Save As\File Name MRU"));
            elements.Add(new WtRegistryElement(USER, @"Software\Microsoft\Office\9.0\PowerPoint\Recent File List"));
            elements.Add(new WtRegistryElement(USER, @"Software\Microsoft\Office\9.0\Common\Open Find\Microsoft Access\Settings\Open\File Name MRU"));
            elements.Add(new WtRegistryElement(USER, @"Software\Microsoft\Office\9.0\Common\Open Find\Microsoft Access\Settings\File New Database\File Name MRU"));
            elements.Add(new WtRegistryElement(USER, @"Software\Microsoft\Office\9.0\Access\Settings"));
        }

    }
}
