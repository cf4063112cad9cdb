using System;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Drawing;
using System.Windows;
using System.Windows.Media;
using System.Windows.Interop;

namespace Obretix {
  /// <summary>
  /// Static helpers for hover effects and for loading images from pack URIs into the application's
  /// resources.
  /// </summary>
  public class WtVisualBehavior {
    public const string PackPath = "pack://application:,,,/";

    public static void MouseEnter(Button button) {
      button.Opacity = 0.85;
    }
    public static void MouseLeave(Button button) {
      button.Opacity = 1.0;
    }

    /// <summary>
    /// Resource paths are appended to PackPath, so pass them relative, such as
    /// "images/buynow_1.png".
    /// </summary>
    public static void SetImageBrushFromResource(System.Windows.Media.ImageBrush imageBrush, string resource) {
      Uri uri = new Uri(PackPath + resource);
      BitmapImage bitmapImage = new BitmapImage(uri);
      imageBrush.ImageSource = (ImageSource)bitmapImage;
    }
    public static void SetImageFromResource(System.Windows.Controls.Image image, string resource) {
      Uri uri = new Uri(PackPath + resource);
      BitmapImage bitmapImage = new BitmapImage(uri);
      image.Source = (ImageSource)bitmapImage;
    }
    public static ImageSource GetImageSourceFromResource(string resource) {
      Uri uri = new Uri(PackPath + resource);
      return new BitmapImage(uri);
    }
    /// <summary>
    /// Takes the source URI from the last occurrence of lastDifferentIndex to its end and compares
    /// that with resource. With "images/", a source ending in images/buynow_2.png yields
    /// "images/buynow_2.png".
    /// </summary>
    public static bool IsSameResource(System.Windows.Controls.Image image, string lastDifferentIndex, string resource) {
      string currentResource = image.Source.ToString();
      int lastIndex = currentResource.LastIndexOf(lastDifferentIndex);
      if (lastIndex < 0)
        return false;
      int length = currentResource.Length;
      currentResource = currentResource.Substring(lastIndex, length - lastIndex);
      if (currentResource.CompareTo(resource) == 0)
        return true;
      return false;
    }

    public static ImageSource ToImageSource(System.Drawing.Icon icon) {
      ImageSource imageSource = Imaging.CreateBitmapSourceFromHIcon(icon.Handle, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
      return imageSource;  
    }
    public static object GetIconByPath(string path) {
      using (System.Drawing.Icon icon = System.Drawing.Icon.ExtractAssociatedIcon(path))
        return WtVisualBehavior.ToImageSource(icon);
    }
  }
}
