using System.Windows.Controls;
using System.Windows;

//WT
using Obretix;

namespace PridaRex
{
    /// <summary>
    /// Represents an element in the Grid View
    /// </summary>
    public class ElementData
    {
        /// <summary>
        /// Lets an instance be built through property setters alone; until they are set, WinElement
        /// stays null and the other properties hold their defaults.
        /// </summary>
        public ElementData()
        {
            
        }

        public ElementData(uint id, WtWindowsElement winElement, DetoxTypes detoxType, SubOptionTypes subOptionType, bool isChecked)
        {
            ID = id;
            WinElement = winElement;
            DetoxType = detoxType;
            SubOptionType = subOptionType;
            IsChecked = isChecked;
        }
        /// <summary>
        /// Declared as uint, so an ID is never negative.
        /// </summary>
        public uint ID { get; set; }
        public WtWindowsElement WinElement { get; set; }
        public DetoxTypes DetoxType { get; set; }
        public SubOptionTypes SubOptionType { get; set; }
        public bool IsChecked { get; set; }



    }

    /// <summary>
    ///  Represents an option and is used in combos
    /// </summary>
    
    public struct Options
    {
        /// <summary>
        /// Options and SubOptions are structs: an item read from a collection is a copy, so setting
        /// IsChecked on it leaves the stored item unchanged.
        /// </summary>
        public string Name;
        public bool IsChecked;

        public Options(string name, bool isChecked)
        {
            Name = name;
            IsChecked = isChecked;
        }

    }

    /// <summary>
    /// Represents an sub option and is used in combos
    /// </summary>
    public struct SubOptions
    {
        public DetoxTypes DetoxType;
        public string Name;
        public bool IsChecked;
        public bool IsVisible;

        public SubOptions(DetoxTypes type, string name, bool isChecked, bool isVisible)
        {
            DetoxType = type;
            Name = name;
            IsChecked = isChecked;
            IsVisible = isVisible;
        }

    }

}
