/*
 * A one-way WPF converter that gives the plain checked or unchecked checkbox picture for a
 * DetoxTreeElement, based only on IsChecked. The bound object must be a DetoxTreeElement, because
 * the as-cast gives null otherwise and reading IsChecked then throws. ConvertBack always throws.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Controls;

namespace PridaRex.Controls
{
	[ValueConversion(typeof(DetoxTreeElement), typeof(String))]
	class DetoxImageCheckBoxConverter : IValueConverter
	{

		#region IValueConverter Members

		public object Convert(object o, Type type, object parameter, System.Globalization.CultureInfo culture)
		{
			DetoxTreeElement element = o as DetoxTreeElement;
			if (element.IsChecked == false)
			{
				return Constants._PictureCheckboxOff;
			}
			else
			{
				return Constants._PictureCheckboxOn;
			}
		}

		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			throw new NotSupportedException();
		}
		#endregion
	}
}
