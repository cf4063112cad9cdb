/*
 * Lets the user pick which visible sub-options of one detox category are checked, and saves those
 * choices to the shared Settings. SetDetoxSubOptions sets the heading and list for a category.
 * CreateItems copies that category's visible entries into a working dictionary, and the check
 * boxes read and toggle only that copy. Save writes the copy back to Settings, raises
 * SetCheckedEvent and saves to file. Cancel and Escape hide the window without writing anything.
 */
#region Usings

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using PridaRex.Controls;
using Obretix;

#endregion

namespace PridaRex {

	/// <summary>
	/// Interakční logika pro OptionsWindow.xaml
	/// </summary>
	public partial class OptionsWindow {

		/// <summary>
		/// Category currently shown; set by SetDetoxSubOptions and returned by GetDetoxType.
		/// </summary>
		private DetoxTypes _detoxType;

		/// <summary>
		/// Working copy of the shown category's visible sub-options. Its order must match the list
		/// items, because check boxes are bound to entries by position through _counter.
		/// </summary>
		private Dictionary<SubOptionTypes, SubOptions> _subOptionsTemp;

		public OptionsWindow() {
			InitializeComponent();
			_subOptionsTemp = new Dictionary<SubOptionTypes, SubOptions>();
		}

		/// <summary>
		/// Must be called before each showing. Resetting _counter to -1 means the first check box
		/// initialized afterwards gets index 0.
		/// </summary>
		public void SetDetoxSubOptions(DetoxTypes detoxType) {
			_counter = -1;
			_detoxType = detoxType;

			// A type not listed here leaves the label unchanged, but the list is still rebuilt.
			switch (this._detoxType) {
				case DetoxTypes.History:
					_LabelDetox.Content = "Detox History";
					break;
				case DetoxTypes.Caches:
					_LabelDetox.Content = "Detox Caches";
					break;
				case DetoxTypes.Logs:
					_LabelDetox.Content = "Detox Logs";
					break;
				case DetoxTypes.TemporaryFiles:
					_LabelDetox.Content = "Detox Temporary Files";
					break;
				case DetoxTypes.Downloads:
					_LabelDetox.Content = "Detox Downloads";
					break;
				case DetoxTypes.Leftovers:
					_LabelDetox.Content = "Detox Leftovers";
					break;
				case DetoxTypes.Registry:
					_LabelDetox.Content = "Detox Registry";
					break;
				case DetoxTypes.WindowsExplorer:
					_LabelDetox.Content = "Detox Windows Explorer";
					break;
				case DetoxTypes.Trash:
					_LabelDetox.Content = "Detox Trash";
					break;
				case DetoxTypes.Languages:
					_LabelDetox.Content = "Detox Languages";
					break;
			}
			_ListBoxSuboptions.ItemsSource = CreateItems(this._detoxType);
		}

		/// <summary>
		/// Scans every Settings entry and keeps those whose DetoxType matches and IsVisible is
		/// true, in scan order. Each kept entry goes into _subOptionsTemp and becomes one
		/// ListBoxElement. For example, if 2 of 5 entries match and are visible, both the
		/// dictionary and the list get 2 items in the same order.
		/// </summary>
		private ArrayList CreateItems(DetoxTypes detoxType) {
			var arrayListReturn = new ArrayList();

			// Clearing first means a rebuilt list never keeps entries from the previous category.
			// Any changes left after Cancel are discarded here.
			_subOptionsTemp.Clear();

			for (int i = 0; i < Settings.Instance.SubOptionsDictionary.Count; i++) {
				if (Settings.Instance.SubOptionsDictionary.ElementAt(i).Value.DetoxType == detoxType) {

					if (Settings.Instance.SubOptionsDictionary.ElementAt(i).Value.IsVisible) {
						_subOptionsTemp.Add(Settings.Instance.SubOptionsDictionary.ElementAt(i).Key, Settings.Instance.SubOptionsDictionary.ElementAt(i).Value);
						ListBoxElement oElement = new ListBoxElement();

						oElement.ContentText = Settings.Instance.SubOptionsDictionary.ElementAt(i).Value.Name;

						// The starting image follows the stored IsChecked state. Later clicks
						// change the image through the check box handlers instead.
						if (Settings.Instance.SubOptionsDictionary.ElementAt(i).Value.IsChecked) {
							oElement.CheckBoxImage = "pack://application:,,,/images/DMPC-checkbox-ON.png";
						}
						else {
							oElement.CheckBoxImage = "pack://application:,,,/images/DMPC-checkbox-OFF.png";
						}
						oElement.SourceImage = Constants.GetImageBySubOptionType(Settings.Instance.SubOptionsDictionary.ElementAt(i).Key);

						arrayListReturn.Add(oElement);
					}
				}
			}
			return arrayListReturn;
		}

		/// <summary>
		/// isOneChecked becomes true if any shown sub-option is checked. That flag and the category
		/// are passed to SetCheckedEvent before the settings file is written. There must be at
		/// least one visible entry, because the category is read from element 0.
		/// </summary>
		private void SaveData() {
			var isOneChecked = false;
			for (var i = 0; i < _subOptionsTemp.Count; i++) {
				if (_subOptionsTemp.ElementAt(i).Value.IsChecked && !isOneChecked) {
					isOneChecked = true;
				}
				// Only keys from the shown category are overwritten. Entries of other categories,
				// and hidden ones, stay as they are.
				Settings.Instance.SubOptionsDictionary[_subOptionsTemp.ElementAt(i).Key] = _subOptionsTemp.ElementAt(i).Value;
			}
			SetCheckedEvent(_subOptionsTemp.ElementAt(0).Value.DetoxType, isOneChecked);
			Settings.Instance.SaveToFile();
		}

		/// <summary>
		/// An empty string enumerates no characters, so assigning it as ItemsSource empties the
		/// list.
		/// </summary>
		public void Clear() {
			_LabelDetox.Content = string.Empty;
			_ListBoxSuboptions.ItemsSource = string.Empty;
		}

		public DetoxTypes GetDetoxType() {
			return _detoxType;
		}

		/// <summary>
		/// Invoked by SaveData with the category and whether any of its sub-options is checked.
		/// </summary>
		public SetCheckedDelegate SetCheckedEvent;

		/// <summary>
		/// Lets the borderless window be dragged by its background image.
		/// </summary>
		private void _ImageBackground_MouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
			DragMove();
		}

		/// <summary>
		/// Escape behaves like Cancel: the working copy is never written to Settings.
		/// </summary>
		private void _OptionsWindow_KeyDown(object sender, KeyEventArgs e) {
			if (e.Key == Key.Escape) {
				Hide();
				Clear();
			}
		}

		#region Cancel Button

		private void _ImageCancel_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e) {
			WtVisualBehavior.SetImageFromResource(_ImageCancel, "images/DMPC-button-cancel-hover.png");
		}

		private void _ImageCancel_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e) {
			WtVisualBehavior.SetImageFromResource(_ImageCancel, "images/DMPC-button-cancel.png");
		}

		private void _ImageCancel_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e) {
			WtVisualBehavior.SetImageFromResource(_ImageCancel, "images/DMPC-button-cancel-click.png");
		}

		private void _ImageCancel_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e) {
			WtVisualBehavior.SetImageFromResource(_ImageCancel, "images/DMPC-button-cancel-hover.png");
			Hide();
			Clear();
		}

		#endregion

		#region Save Button

		private void _ImageSave_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e) {
			WtVisualBehavior.SetImageFromResource(_ImageSave, "images/DMPC-button-save-hover.png");
		}

		private void _ImageSave_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e) {
			WtVisualBehavior.SetImageFromResource(_ImageSave, "images/DMPC-button-save.png");
		}

		private void _ImageSave_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e) {
			WtVisualBehavior.SetImageFromResource(_ImageSave, "images/DMPC-button-save-click.png");
		}

		/// <summary>
		/// Saving happens before Hide and Clear, while _subOptionsTemp still holds the edited
		/// values.
		/// </summary>
		private void _ImageSave_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e) {
			WtVisualBehavior.SetImageFromResource(_ImageSave, "images/DMPC-button-save-hover.png");
			SaveData();
			Hide();
			Clear();
		}

		#endregion

		#region CheckBoxes

		/// <summary>
		/// The hover image depends on the check box's current state, so ON and OFF each have their
		/// own hover and click images.
		/// </summary>
		private void _ImageCheckBox_MouseEnter(object sender, MouseEventArgs e) {
			ImageCheckBox obj = sender as ImageCheckBox;
			if (obj.IsChecked) {
				WtVisualBehavior.SetImageFromResource(obj, "images/DMPC-checkbox-ON-hover.png");
			}
			else {
				WtVisualBehavior.SetImageFromResource(obj, "images/DMPC-checkbox-OFF-hover.png");
			}
		}

		private void _ImageCheckBox_MouseLeave(object sender, MouseEventArgs e) {
			ImageCheckBox obj = sender as ImageCheckBox;
			if (obj.IsChecked) {
				WtVisualBehavior.SetImageFromResource(obj, "images/DMPC-checkbox-ON.png");
			}
			else {
				WtVisualBehavior.SetImageFromResource(obj, "images/DMPC-checkbox-OFF.png");
			}
		}

		private void _ImageCheckBox_MouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
			ImageCheckBox obj = sender as ImageCheckBox;
			if (obj.IsChecked) {
				WtVisualBehavior.SetImageFromResource(obj, "images/DMPC-checkbox-ON-click.png");
			}
			else {
				WtVisualBehavior.SetImageFromResource(obj, "images/DMPC-checkbox-OFF-click.png");
			}
		}

		/// <summary>
		/// Toggles the state and stores a new SubOptions in the working copy. It keeps DetoxType,
		/// Name and IsVisible and flips only IsChecked. Settings is not touched until Save.
		/// </summary>
		private void _ImageCheckBox_MouseLeftButtonUp(object sender, MouseButtonEventArgs e) {
			ImageCheckBox obj = sender as ImageCheckBox;
			if (obj.IsChecked) {
				var oSubOptions = new SubOptions(_subOptionsTemp[obj.SubOptionType].DetoxType, _subOptionsTemp[obj.SubOptionType].Name, false, _subOptionsTemp[obj.SubOptionType].IsVisible);
				_subOptionsTemp[obj.SubOptionType] = oSubOptions;
				obj.IsChecked = false;
				WtVisualBehavior.SetImageFromResource(obj, "images/DMPC-checkbox-OFF-hover.png");
			}
			else {
				var oSubOptions = new SubOptions(_subOptionsTemp[obj.SubOptionType].DetoxType, _subOptionsTemp[obj.SubOptionType].Name, true, _subOptionsTemp[obj.SubOptionType].IsVisible);
				_subOptionsTemp[obj.SubOptionType] = oSubOptions;
				obj.IsChecked = true;
				WtVisualBehavior.SetImageFromResource(obj, "images/DMPC-checkbox-ON-hover.png");
			}
		}

		/// <summary>
		/// Static, so the count is shared by every OptionsWindow instance. It relies on check boxes
		/// being initialized once each, in list order, after SetDetoxSubOptions resets it.
		/// </summary>
		private static int _counter;

		/// <summary>
		/// Binds each new check box to the next working-copy entry by position. After the reset,
		/// the first box gets entry 0 and the second gets entry 1.
		/// </summary>
		private void _ImageCheckBox_Initialized(object sender, EventArgs e) {
			ImageCheckBox obj = sender as ImageCheckBox;
			_counter += 1;
			obj.IsChecked = _subOptionsTemp.ElementAt(_counter).Value.IsChecked;
			obj.DetoxType = _subOptionsTemp.ElementAt(_counter).Value.DetoxType;
			obj.SubOptionType = _subOptionsTemp.ElementAt(_counter).Key;
		}

		#endregion
	}
}
