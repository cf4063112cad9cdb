using System.Collections;
using System.Collections.Generic;
using System.Linq;

using Aga.Controls.Tree;
using Obretix;

namespace PridaRex.Controls
{
	/// <summary>
	/// The result tree: Root.Children are the categories found, theirs the sub option groups, and
	/// theirs one leaf per ElementData. Category and group rows have WinElementType Unknown, count
	/// and size their leaves, and are ticked when at least one leaf is.
	/// </summary>
	public class DetoxTreeModel : ITreeModel
	{
		public DetoxTreeElement Root { get; private set; }

		public static DetoxTreeModel CreateModel(List<ElementData> elementDataList)
		{
			DetoxTreeModel model = new DetoxTreeModel { Root = new DetoxTreeElement() };

			// Categories and their sub options are ordered by enum value, not by their order in
			// elementDataList. An empty list gives a Root with no children.
			foreach (IGrouping<DetoxTypes, ElementData> category in elementDataList.GroupBy(data => data.DetoxType).OrderBy(group => group.Key))
			{
				// The dictionary indexer throws KeyNotFoundException for a category with no entry
				// in OptionsDictionary. The sub option lookup below does the same.
				DetoxTreeElement categoryElement = CreateGroup(category, category.Key, SubOptionTypes.Unknown, Settings.Instance.OptionsDictionary[category.Key].Name);

				foreach (IGrouping<SubOptionTypes, ElementData> subOption in category.GroupBy(data => data.SubOptionType).OrderBy(group => group.Key))
				{
					DetoxTreeElement subOptionElement = CreateGroup(subOption, category.Key, subOption.Key, Settings.Instance.SubOptionsDictionary[subOption.Key].Name);

					foreach (ElementData data in subOption)
					{
						subOptionElement.Children.Add(new DetoxTreeElement
						{
							elementDataID = data.ID,
							Name = data.WinElement.Path,
							Size = WtCommon.ConvertBytes(data.WinElement.Size),
							WinElementType = data.WinElement.WinElementType,
							DetoxType = data.DetoxType,
							SubOptionType = data.SubOptionType,
							IsChecked = data.IsChecked
						});
					}
					categoryElement.Children.Add(subOptionElement);
				}
				model.Root.Children.Add(categoryElement);
			}

			return model;
		}

		private static DetoxTreeElement CreateGroup(IEnumerable<ElementData> leaves, DetoxTypes detoxType, SubOptionTypes subOptionType, string name)
		{
			return new DetoxTreeElement
			{
				Name = name,
				Count = leaves.Count().ToString(),
				Size = WtCommon.ConvertBytes(leaves.Sum(data => data.WinElement.Size)),
				WinElementType = WinElementTypes.Unknown,
				DetoxType = detoxType,
				SubOptionType = subOptionType,
				IsChecked = leaves.Any(data => data.IsChecked)
			};
		}

		public IEnumerable GetChildren(object parent)
		{
			// A null parent stands for the top of the tree, so the first level shown is the
			// categories, not Root itself.
			return parent == null ? Root.Children : ((DetoxTreeElement)parent).Children;
		}

		public bool HasChildren(object parent)
		{
			return ((DetoxTreeElement)parent).Children.Count > 0;
		}
	}
}
