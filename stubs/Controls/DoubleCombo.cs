// Stand-in for the framework's two-line combo box: each item shows a title and a grey line below.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DVDVideoSoft.Utils;

namespace DVDVideoSoft.Controls
{
    public class DoubleCombo : ComboBox
    {
        public Font Line1Font { get; set; }
        public Font Line2Font { get; set; }
        /// <summary>When set, every item is PreciseHeight pixels high.</summary>
        public bool DynamicItemHeight { get; set; }
        public int PreciseHeight
        {
            get { return ItemHeight; }
            set { ItemHeight = value; }
        }

        public void SetItems(IEnumerable<CustomListItem<CustomListItemRow>> items)
        {
            BeginUpdate();
            Items.Clear();
            foreach (CustomListItem<CustomListItemRow> item in items)
                Items.Add(item);
            EndUpdate();
        }

        protected override void OnMeasureItem(MeasureItemEventArgs e)
        {
            if (DynamicItemHeight)
                e.ItemHeight = PreciseHeight;
            else
                e.ItemHeight = (Line1Font ?? Font).Height + (Line2Font ?? Font).Height;
            base.OnMeasureItem(e);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0 && e.Index < Items.Count)
            {
                CustomListItemRow row = (Items[e.Index] as CustomListItem<CustomListItemRow>)?.Row;
                string line1 = row != null ? row.Line1 : Items[e.Index].ToString();
                string line2 = row?.Line2;
                Font font1 = Line1Font ?? Font;
                Font font2 = Line2Font ?? Font;
                bool selected = (e.State & DrawItemState.Selected) != 0;
                Color color2 = selected ? e.ForeColor : SystemColors.GrayText;
                Rectangle bounds = e.Bounds;
                TextRenderer.DrawText(e.Graphics, line1, font1, new Point(bounds.X + 2, bounds.Y + 1), e.ForeColor);
                if (!string.IsNullOrEmpty(line2))
                    TextRenderer.DrawText(e.Graphics, line2, font2, new Point(bounds.X + 2, bounds.Y + 1 + font1.Height), color2);
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }
}
