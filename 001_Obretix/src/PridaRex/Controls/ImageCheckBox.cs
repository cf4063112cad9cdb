using System.Windows.Controls;

namespace PridaRex.Controls
{
	/// <summary>
	/// An image used as a checkbox: the handlers swap its images and keep the state here.
	/// </summary>
	public class ImageCheckBox : Image
	{
		public bool IsChecked { get; set; }

		public DetoxTypes DetoxType { get; set; }

		public SubOptionTypes SubOptionType { get; set; }
	}
}
