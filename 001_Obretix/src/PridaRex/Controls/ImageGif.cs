using System;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Threading;

namespace PridaRex.Controls
{
	/// <summary>
	/// Shows the frames of the GIF resource named by GifSource, one after another, from
	/// StartAnimation until StopAnimation; a Source set afterwards shows as in a plain Image.
	/// </summary>
	public class ImageGif : Image
	{
		private readonly DispatcherTimer _timer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(100) };
		private BitmapFrame[] _frames = new BitmapFrame[0];
		private int _frame;

		public ImageGif()
		{
			_timer.Tick += delegate
			{
				_frame = (_frame + 1) % _frames.Length;
				Source = _frames[_frame];
			};
		}

		/// <summary>
		/// The resource path from the application root, such as "/images/290.gif".
		/// </summary>
		public string GifSource { get; set; }

		public void StartAnimation()
		{
			var decoder = new GifBitmapDecoder(new Uri("pack://application:,,," + GifSource), BitmapCreateOptions.None, BitmapCacheOption.OnLoad);
			_frames = new BitmapFrame[decoder.Frames.Count];
			decoder.Frames.CopyTo(_frames, 0);
			_frame = 0;
			Source = _frames[0];
			if (_frames.Length > 1)
			{
				_timer.Start();
			}
		}

		public void StopAnimation()
		{
			_timer.Stop();
		}
	}
}
