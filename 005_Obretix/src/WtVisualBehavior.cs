/*
 * Static helpers for WPF views: hover feedback for buttons through opacity, loading images from
 * this application's pack resources, checking an Image's current source against a resource name,
 * and turning a Windows icon, such as a file's associated icon, into an ImageSource.
 */
namespace Obretix
{
    using System;
    using System.Drawing;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;
    using System.Windows.Interop;

    public class WtVisualBehavior
    {
        /// <summary>
        /// 获取程序集下的资源路径
        /// </summary>
        public const string PackPath = "pack://application:,,,/";

        #region Control behavior

        /// <summary>
        /// Dims the button to 85% opacity on hover, and MouseLeave sets it back to full opacity, so
        /// the two must be wired as a pair.
        /// </summary>
        public static void MouseEnter(Button button)
        {
            button.Opacity = 0.85;
        }

        public static void MouseLeave(Button button)
        {
            button.Opacity = 1.0;
        }

        #endregion

        #region Control visual assign

        public static void SetImageBrushFromResource(ImageBrush imageBrush, string resource)
        {
            imageBrush.ImageSource = new BitmapImage(new Uri(PackPath + resource));
        }

        public static void SetImageFromResource(System.Windows.Controls.Image image, string resource)
        {
            image.Source = new BitmapImage(new Uri(PackPath + resource));
        }

        public static ImageSource GetImageSourceFromResource(string resource)
        {
            return new BitmapImage(new Uri(PackPath + resource));
        }

        public static bool IsSameResource(System.Windows.Controls.Image image, string marker, string resource)
        {
            // Source must already be set, since calling ToString on a null Source throws.
            string source = image.Source.ToString();
            // Compares only the tail from the last occurrence of marker to the end:
            // with a source ending "Img/play.png" and marker "play", the tail is "play.png".
            int markerIndex = source.LastIndexOf(marker);
            if (markerIndex < 0)
            {
                return false;
            }
            int length = source.Length;
            source = source.Substring(markerIndex, length - markerIndex);
            // The tail must equal resource exactly, extension included, so "play.png" matches but
            // "play" does not.
            if (source.CompareTo(resource) == 0)
            {
                return true;
            }
            return false;
        }

        #endregion

        #region Icon

        public static ImageSource ToImageSource(Icon icon)
        {
            // Converts the whole icon (empty rectangle) at its own size (empty size options) into
            // a WPF bitmap source.
            return Imaging.CreateBitmapSourceFromHIcon(
                    icon.Handle,
                    Int32Rect.Empty,
                    BitmapSizeOptions.FromEmptyOptions());
        }

        public static object GetIconByPath(string path)
        {
            using (Icon icon = Icon.ExtractAssociatedIcon(path))
            {
                return ToImageSource(icon);
            }
        }

        #endregion
    }
}
