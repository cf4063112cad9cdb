namespace PridaRex.Controls
{
	/// <summary>
	/// One row of the options list: the sub option's name, its checkbox image and its icon.
	/// </summary>
	public class ListBoxElement
	{
		public string ContentText { get; set; }

		public string CheckBoxImage { get; set; }

		public string SourceImage { get; set; }
	}
}
