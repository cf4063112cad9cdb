/*
 * Static WPF visual helpers that set button hover opacity, load images from application resources
 * by pack URI, compare an Image's current source with a resource path, and convert System.Drawing
 * icons into WPF image sources. Resource paths are appended to PackPath, so they must be relative
 * to the application root.
 */
using System;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Drawing;
using System.Windows;
using System.Windows.Media;
using System.Windows.Interop;

namespace Obretix {
  public class WtVisualBehavior {
    public const string PackPath = "pack://application:,,,/";

    public static void MouseEnter(Button button) {
      // Hover lowers the opacity to 0.85, and MouseLeave restores it to full.
      button.Opacity = 0.85;
    }
    public static void MouseLeave(Button button) {
      button.Opacity = 1.0;
    }

    public static void SetImageBrushFromResource(System.Windows.Media.ImageBrush imageBrush, string resource) {
      // Each call builds a new BitmapImage. A path that does not form a valid URI makes the Uri
      // constructor throw UriFormatException.
      imageBrush.ImageSource = new BitmapImage(new Uri(PackPath + resource));
    }
    public static void SetImageFromResource(System.Windows.Controls.Image image, string resource) {
      image.Source = new BitmapImage(new Uri(PackPath + resource));
    }
    public static ImageSource GetImageSourceFromResource(string resource) {
      return new BitmapImage(new Uri(PackPath + resource));
    }
    /// <summary>
    /// Takes the source URI from the last occurrence of marker to its end and compares
    /// that with resource. With "images/", a source ending in images/buynow_2.png yields
    /// "images/buynow_2.png".
    /// </summary>
    public static bool IsSameResource(System.Windows.Controls.Image image, string marker, string resource) {
      // image.Source must be set, since ToString is called on it directly.
      string currentResource = image.Source.ToString();
      int lastIndex = currentResource.LastIndexOf(marker);
      if (lastIndex < 0)
        return false;
      int length = currentResource.Length;
      // The kept suffix starts with the marker itself, so resource must also begin with the marker
      // to match.
      currentResource = currentResource.Substring(lastIndex, length - lastIndex);
      if (currentResource.CompareTo(resource) == 0)
        return true;
      return false;
    }

    public static ImageSource ToImageSource(System.Drawing.Icon icon) {
      // Int32Rect.Empty converts the whole icon rather than a sub-rectangle.
      return Imaging.CreateBitmapSourceFromHIcon(icon.Handle, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
    }
    public static object GetIconByPath(string path) {
      // The using block disposes the icon once the bitmap source has been created from its handle.
      using (System.Drawing.Icon icon = System.Drawing.Icon.ExtractAssociatedIcon(path))
        return WtVisualBehavior.ToImageSource(icon);
    }
  }
}
