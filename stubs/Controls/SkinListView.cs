// Stand-in for the framework's skinned list view: a plain ListView that draws no skin.
using System.Windows.Forms;

namespace DVDVideoSoft.Controls
{
    public class SkinListView : ListView
    {
        /// <summary>Kept only; no background image is drawn.</summary>
        public bool DrawBackgroundImage { get; set; }

        public void Refresh(bool eraseBackground)
        {
            Invalidate(eraseBackground);
            Update();
        }
    }
}
