/*
 * A draggable settings dialog with two image-drawn checkboxes whose pictures are swapped by hand
 * to follow hover, press and checked state, backed by the stored values in Settings.Instance. The
 * constructor loads the stored values through RestoreData. Save writes the boxes back with
 * SaveData and hides. Cancel and Escape reload the stored values and then hide, so unsaved toggles
 * are dropped. Because the window hides instead of closing, the same instance is reused, which is
 * why every exit path leaves the boxes matching what is stored.
 */
using System.Windows;
using System.Windows.Input;
using PridaRex.Controls;
using Obretix;

namespace PridaRex
{
  /// <summary>
  /// Interaction logic for SettingsWindow.xaml
  /// </summary>
  public partial class SettingsWindow : Window
  {
    #region Constructors

    /// <summary>
    /// RestoreData must come after InitializeComponent, because it reads and sets the named
    /// checkboxes that InitializeComponent creates.
    /// </summary>
    public SettingsWindow()
    {
      InitializeComponent();

      RestoreData();
    }

    #endregion Constructors

    #region Methods

    /// <summary>
    /// Both checkboxes share the hover, leave and press handlers, which pick the ON or OFF picture
    /// from the box's current IsChecked.
    /// </summary>
    private void _ICB_MouseEnter(object sender, MouseEventArgs e)
    {
      ImageCheckBox control = (sender as ImageCheckBox);
      if (control.IsChecked)
      {
        control.SetImageFromResource(@"images/DMPC-checkbox-ON-hover.png");
      }
      else
      {
        control.SetImageFromResource(@"images/DMPC-checkbox-OFF-hover.png");
      }
    }

    private void _ICB_MouseLeave(object sender, MouseEventArgs e)
    {
      ImageCheckBox control = (sender as ImageCheckBox);
      if (control.IsChecked)
      {
        control.SetImageFromResource(@"images/DMPC-checkbox-ON.png");
      }
      else
      {
        control.SetImageFromResource(@"images/DMPC-checkbox-OFF.png");
      }
    }

    private void _ICB_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
      ImageCheckBox control = (sender as ImageCheckBox);
      if (control.IsChecked)
      {
        control.SetImageFromResource(@"images/DMPC-checkbox-ON-click.png");
      }
      else
      {
        control.SetImageFromResource(@"images/DMPC-checkbox-OFF-click.png");
      }
    }

    /// <summary>
    /// The toggle happens on button up, not on press. An unchecked box shows OFF-click while
    /// pressed, and on release it becomes checked and shows ON-hover, since the pointer is still
    /// over it.
    /// </summary>
    private void _ICBInternetBrowser_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
    {
      ImageCheckBox control = (sender as ImageCheckBox);
      control.IsChecked = !control.IsChecked;
      if (control.IsChecked)
      {
        control.SetImageFromResource(@"images/DMPC-checkbox-ON-hover.png");
      }
      else
      {
        control.SetImageFromResource(@"images/DMPC-checkbox-OFF-hover.png");
      }
    }


    /// <summary>
    /// Same toggle-then-hover-image steps as the browser box, applied to the recycle-bin box.
    /// </summary>
    private void _ICBRecycleBin_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
    {
      ImageCheckBox control = (sender as ImageCheckBox);
      control.IsChecked = !control.IsChecked;
      if (control.IsChecked)
      {
        control.SetImageFromResource(@"images/DMPC-checkbox-ON-hover.png");
      }
      else
      {
        control.SetImageFromResource(@"images/DMPC-checkbox-OFF-hover.png");
      }
    }



    /// <summary>
    /// Escape hides the window without saving, like Cancel. Hide keeps this instance instead of
    /// closing it, so the saved state is shown again first.
    /// </summary>
    private void _SettingsWindow_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.Key == Key.Escape)
      {
        RestoreData();
        Hide();
      }
    }

    /// <summary>
    /// Dragging anywhere on the background image moves the borderless window.
    /// </summary>
    private void _ImageBackground_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
      DragMove();
    }

    #region Buttons

    private void _ImageCancel_MouseEnter(object sender, MouseEventArgs e)
    {
      _ImageCancel.SetImageFromResource(@"images/DMPC-button-cancel-hover.png");
    }

    private void _ImageCancel_MouseLeave(object sender, MouseEventArgs e)
    {
      _ImageCancel.SetImageFromResource(@"images/DMPC-button-cancel.png");
    }

    private void _ImageCancel_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
      _ImageCancel.SetImageFromResource(@"images/DMPC-button-cancel-click.png");
    }

    /// <summary>
    /// Hides without calling SaveData, so checkbox changes are not stored and the saved state
    /// comes back.
    /// </summary>
    private void _ImageCancel_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
    {
      _ImageCancel.SetImageFromResource(@"images/DMPC-button-cancel-hover.png");
      RestoreData();
      Hide();
    }

    private void _ImageSave_MouseEnter(object sender, MouseEventArgs e)
    {
      _ImageSave.SetImageFromResource(@"images/DMPC-button-save-hover.png");
    }

    private void _ImageSave_MouseLeave(object sender, MouseEventArgs e)
    {
      _ImageSave.SetImageFromResource(@"images/DMPC-button-save.png");
    }

    private void _ImageSave_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
      _ImageSave.SetImageFromResource(@"images/DMPC-button-save-click.png");      
    }

    /// <summary>
    /// The stored data now matches the boxes, so unlike Cancel no RestoreData is needed before
    /// hiding.
    /// </summary>
    private void _ImageSave_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
    {
      _ImageSave.SetImageFromResource(@"images/DMPC-button-save-hover.png");
  
      SaveData();

      Hide();
    }

    #endregion


    /// <summary>
    /// The ServiceData local is filled field by field without construction, so both fields must be
    /// assigned before it is passed to SaveServiceData.
    /// </summary>
    private void SaveData()
    {
      ServiceData data;
      data.isNotifyInternetBrowser = _ICBInternetBrowser.IsChecked;
      data.isNotifyRecycleBin = _ICBRecycleBin.IsChecked;

      Settings.Instance.SaveServiceData(data);
    }

    /// <summary>
    /// Overwrites both boxes with the stored values, discarding any toggles made since the last
    /// save.
    /// </summary>
    private void RestoreData()
    {
      ServiceData data = Settings.Instance.GetServiceData();
      _ICBInternetBrowser.IsChecked = data.isNotifyInternetBrowser;
      _ICBRecycleBin.IsChecked = data.isNotifyRecycleBin;
      
      // Setting IsChecked does not change the picture, so the leave handler is called directly to
      // show the idle ON or OFF image. It ignores its event args, so null is passed.
      _ICB_MouseLeave(_ICBInternetBrowser, null);
      _ICB_MouseLeave(_ICBRecycleBin, null);
    }
    #endregion Methods
  }
}
