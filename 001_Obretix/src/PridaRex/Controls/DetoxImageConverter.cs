/*
 * A one-way WPF converter that picks the picture path for a DetoxTreeElement. Rows with
 * WinElementType Unknown get their category's element picture by DetoxType, or the sub-option icon
 * from Constants.GetImageBySubOptionType. File and directory rows use GetLanguageIcon for language
 * items and WtVisualBehavior.GetIconByPath otherwise, falling back to a generic icon if that
 * throws. Registry rows get _PictureRegIcon.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Controls;
using System.IO;

using Obretix;

namespace PridaRex.Controls
{
	[ValueConversion(typeof(DetoxTreeElement), typeof(String))]
    class DetoxImageConverter : IValueConverter
	{

		#region IValueConverter Members

		public object Convert(object o, Type type, object parameter, System.Globalization.CultureInfo culture)
		{
			DetoxTreeElement element = o as DetoxTreeElement;
			// Stays String.Empty when no case matches, such as a category row whose DetoxType is
			// outside the ten listed.
			object path = String.Empty;

			switch (element.WinElementType)
			{
				case WinElementTypes.Unknown:
					if (element.SubOptionType == SubOptionTypes.Unknown)
					{
						switch (element.DetoxType)
						{
							case DetoxTypes.History:
								path = Constants._PictureElementHistory;
								break;
							case DetoxTypes.Caches:
								path = Constants._PictureElementCaches;
								break;
							case DetoxTypes.Logs:
								path = Constants._PictureElementLogs;
								break;
							case DetoxTypes.TemporaryFiles:
								path = Constants._PictureElementTemporaryFiles;
								break;
							case DetoxTypes.Downloads:
								path = Constants._PictureElementDownloads;
								break;
							case DetoxTypes.Leftovers:
								path = Constants._PictureElementLeftovers;
								break;
							case DetoxTypes.Registry:
								path = Constants._PictureElementRegistry;
								break;
							case DetoxTypes.WindowsExplorer:
								path = Constants._PictureElementExplorer;
								break;
							case DetoxTypes.Trash:
								path = Constants._PictureElementTrash;
								break;
							case DetoxTypes.Languages:
								path = Constants._PictureElementLanguages;
								break;
						}
					}
					else
					{
						path = Constants.GetImageBySubOptionType(element.SubOptionType);
					}
					break;
				case WinElementTypes.File:
					try
					{
						if (element.DetoxType == DetoxTypes.Languages)
						{
							path = GetLanguageIcon(element.Name);
						}
						else
						{
							path = WtVisualBehavior.GetIconByPath(element.Name);
						}
					}
					catch 
					{
						path = Constants._PictureFileIcon;
					}
					break;
				case WinElementTypes.Registry:
					path = Constants._PictureRegIcon;
					break;
				case WinElementTypes.Directory:
					try
					{
						if (element.DetoxType == DetoxTypes.Languages)
						{
							path = GetLanguageIcon(element.Name);
						}
						else
						{
							path = WtVisualBehavior.GetIconByPath(element.Name);
						}
					}
					catch
					{
						path = Constants._PictureDirectoryIcon;
					}
					break;
			}


			return path;
		}

		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			throw new NotSupportedException();
		}
		#endregion

		/// <summary>
		/// Passes the result of WtLanguages.GetLanguageFromLanguagePath through ConvertToShort,
		/// then wraps it in folder, LangMask and JPGMask. A code of "en" would give
		/// "images/languages/lang-en.jpg".
		/// </summary>
		public object GetLanguageIcon(string path)
		{
			string languageCountryCode = WtLanguages.GetLanguageFromLanguagePath(path);
			languageCountryCode = WtLanguages.ConvertToShort(languageCountryCode);
			return Constants._ImagesFolderPath + Constants._LanguagesPath + Constants.LangMask + languageCountryCode + Constants.JPGMask;
		}
	}
}
