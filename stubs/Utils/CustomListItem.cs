// Stand-in for the framework's list items: an object shown as the two lines of a row.
using System.Collections.Generic;

namespace DVDVideoSoft.Utils
{
    /// <summary>
    /// Wraps an object with a two-line row, shown by its first line; GuiLib makes rows from
    /// presets.
    /// </summary>
    public class CustomListItemRow
    {
        public string Line1 { get; set; }
        public string Line2 { get; set; }

        public override string ToString()
        {
            return Line1;
        }
    }

    public class CustomListItem<T>
    {
        public object Object { get; set; }
        public T Row { get; set; }

        public override string ToString()
        {
            return Row.ToString();
        }
    }

    public static class GuiLib
    {
        public static List<CustomListItem<CustomListItemRow>> CreateCustomItemsList(IEnumerable<Preset> presets)
        {
            List<CustomListItem<CustomListItemRow>> items = new List<CustomListItem<CustomListItemRow>>();
            foreach (Preset preset in presets)
                items.Add(new CustomListItem<CustomListItemRow> { Object = preset, Row = new CustomListItemRow { Line1 = preset.Name, Line2 = preset.Description } });
            return items;
        }
    }
}
