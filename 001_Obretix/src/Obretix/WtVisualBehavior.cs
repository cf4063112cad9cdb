using System;
namespace Obretix
{
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;
    using System.Windows;
    using System.Windows.Interop;

    public static class WtVisualBehavior
    {
        public const string PackPath = "pack://application:,,,/";
        public static void MouseEnter(Button button) {
            button.Opacity = 0.85;
        }

        public static void MouseLeave(Button button)
        {
            button.Opacity = 1;
        }

        public static void SetImageBrushFromResource(ImageBrush imageBrush, string resource) {
            imageBrush.ImageSource = new BitmapImage(new Uri(PackPath + resource));
        }

        public static void SetImageFromResource(this Image image, string resource)
        {
            image.Source = new BitmapImage(new Uri(PackPath + resource));
        }

        public static ImageSource GetImageSourceFromResource(string resource)
        {
            return new BitmapImage(new Uri(PackPath + resource));
        }

        public static bool IsSameResource(Image image, string marker, string resource) {
            string imageSource = image.Source.ToString();
            int indexBeginSubstring = imageSource.LastIndexOf(marker);
            if (indexBeginSubstring < 0)
            {
                return false;
            }
            int indexEndSubstring = imageSource.Length;
            imageSource = imageSource.Substring(indexBeginSubstring, indexEndSubstring - indexBeginSubstring);
            if (imageSource.CompareTo(resource) == 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        //http://stackoverflow.com/questions/1126701/icon-to-wpf-imagesource
        public static ImageSource ToImageSource(System.Drawing.Icon icon)
        {
            return Imaging.CreateBitmapSourceFromHIcon(icon.Handle, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
        }

        public static Object GetIconByPath(string path)
        {
            using (System.Drawing.Icon icon = System.Drawing.Icon.ExtractAssociatedIcon(path))
            {
                return ToImageSource(icon);
            }
        }
    }

}
