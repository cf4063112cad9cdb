/*
 * A draggable prompt with a remind-later button and a buy button. Each button swaps among normal,
 * hover and click pictures as the pointer enters, leaves and presses it. Releasing either button
 * closes the window and then invokes SetStartEvent. The buy button also opens a fixed web page in
 * the default browser afterwards. The creator must assign SetStartEvent before a button is
 * released, since it is invoked without a null check.
 */
using System.Management;
using System.Windows;
using System.Windows.Input;
using Obretix;

namespace PridaRex
{
	/// <summary>
	/// Interaction logic for a WarningWindow.xaml
	/// </summary>
	public partial class WarningWindow : Window
	{
    #region Fields

    /// <summary>
    /// Web page opened by the buy button after the window closes.
    /// </summary>
    private const string BuyAddress = @"http://shop.example/order-w1/";

    /// <summary>
    /// Three pictures per button: idle, hover and pressed.
    /// </summary>
    private const string _PictureLater = @"images/later_1.png";
    private const string _PictureLaterHover = @"images/later_2.png";
    private const string _PictureLaterClick = @"images/later_3.png";
    private const string _PictureBuy = @"images/buynow_1.png";
    private const string _PictureBuyHover = @"images/buynow_2.png";
    private const string _PictureBuyClick = @"images/buynow_3.png";

    /// <summary>
    /// Callback supplied by the code that creates the window; it is invoked once on each button
    /// release.
    /// </summary>
    public SetStartDelegate SetStartEvent;

    #endregion Fields

    #region Constructors


  public WarningWindow()
    {
      InitializeComponent();
    }

    #endregion Constructors

    #region Methods



    #region mouse events

    #region background

    private void _ImageBackground_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
      DragMove();
    }

    #endregion background

    #region buttons

    private void _ImageRemindMeLater_MouseEnter(object sender, MouseEventArgs e)
    {
      _ImageRemindMeLater.SetImageFromResource(_PictureLaterHover);
    }

    private void _ImageRemindMeLater_MouseLeave(object sender, MouseEventArgs e)
    {
      _ImageRemindMeLater.SetImageFromResource(_PictureLater);
    }

    private void _ImageRemindMeLater_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
      _ImageRemindMeLater.SetImageFromResource(_PictureLaterClick);
    }

    /// <summary>
    /// The window closes first, so it is already gone when SetStartEvent runs.
    /// </summary>
    private void _ImageRemindMeLater_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
    {
      _ImageRemindMeLater.SetImageFromResource(_PictureLaterHover);
      this.Close();
      SetStartEvent.Invoke();
    }

    private void _ImageBuy_MouseEnter(object sender, MouseEventArgs e)
    {
      _ImageBuy.SetImageFromResource(_PictureBuyHover);
    }

    private void _ImageBuy_MouseLeave(object sender, MouseEventArgs e)
    {
      _ImageBuy.SetImageFromResource(_PictureBuy);
    }

    private void _ImageBuy_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
      _ImageBuy.SetImageFromResource(_PictureBuyClick);
    }

    /// <summary>
    /// The steps run in order: close the window, run the SetStartEvent callback, then open the
    /// purchase page through WtCommon.
    /// </summary>
    private void _ImageBuy_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
    {
      _ImageBuy.SetImageFromResource(_PictureBuyHover);
      this.Close();
      SetStartEvent.Invoke();

      WtCommon.OpenInternetPageInWindowsBrowser(BuyAddress);
    }

    #endregion buttons

    #endregion mouse events

    #endregion Methods
  }
}
