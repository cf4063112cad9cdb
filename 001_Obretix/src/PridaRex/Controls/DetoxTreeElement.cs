/*
 * A node of the detox tree that holds display text, its element, detox and sub-option types, a
 * check flag and a uint ID. Children is created once and is get-only; properties raise no change
 * notifications.
 */
using System.Collections.ObjectModel;

using Obretix;

namespace PridaRex.Controls
{
	public class DetoxTreeElement
	{
		public ObservableCollection<DetoxTreeElement> Children
		{
			get { return _children; }
		}

		private readonly ObservableCollection<DetoxTreeElement> _children = new ObservableCollection<DetoxTreeElement>();

		#region Properties

		public uint elementDataID { get; set; }

		public string Name { get; set; }
		public string Count { get; set; }
		public string Size { get; set; }

		public WinElementTypes WinElementType { get; set; }
		public DetoxTypes DetoxType { get; set; }
		public SubOptionTypes SubOptionType { get; set; }

		public bool IsChecked { get; set; }

		#endregion

		/// <summary>
		/// Returns Name, so text displays of the node show it, or null if Name was never set.
		/// </summary>
		public override string ToString()
		{
			return Name;
		}
	}
}
